/*
 * Sets up a channel for the SH367303 chip. Create registers the channel entry, makes it current
 * and adds one USB-backed command object for each listed calibration command. These include two
 * current paths in two forms, zero-current, total voltage, a combined cell-voltage command, two
 * temperatures and ten per-cell voltages. Since Create leaves CurrentChannel at this index, later
 * static Calibration calls target this channel.
 */
namespace Fennovel.BP.DataStruct
{
    internal class Calibration367303 : Calibration
    {
        /// <summary>
        /// Only Create can build this. The base constructor does the registration, and the new
        /// object stays reachable through dict only if it was the first for that index.
        /// </summary>
        private Calibration367303(int index):base(index)
        {

        }

        public static void Create(int index)
        {
            new Calibration367303(index);
            // Must come before AddCaliCMD, which finds its instance through dict[CurrentChannel].
            // This index has just been registered.
            CurrentChannel = index;
            AddCaliCMD(index, CaliCMD.CaliBOR, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliZeroCur1, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliZeroCur2, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliCUR1Int16, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliCUR2Int16, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliCUR1, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliCUR2, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOLTotal, SelectIC.SH367303);
            // This entry's USB link carries the combined write made by DoCellVoltCalibrate.
            AddCaliCMD(index, CaliCMD.CaliCellVolt, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliTemp2, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliTemp1, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL1, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL2, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL3, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL4, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL5, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL6, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL7, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL8, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL9, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliVOL10, SelectIC.SH367303);
            AddCaliCMD(index, CaliCMD.CaliRTC, SelectIC.SH367303);
        }
    }
}
