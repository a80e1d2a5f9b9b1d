/*
 * Sets up a channel for the SH367309 chip in the same way, with a shorter command set: one current
 * path, three temperatures, total voltage, no per-cell voltages and no CaliCellVolt entry.
 */
namespace Fennovel.BP.DataStruct
{
    internal class Calibration367309 : Calibration
    {
        private Calibration367309(int index):base(index)
        {

        }

        public static void Create(int index)
        {
            new Calibration367309(index);
            // Set before AddCaliCMD, which dispatches through dict[CurrentChannel].
            CurrentChannel = index;
            AddCaliCMD(index, CaliCMD.CaliBOR, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliZeroCur1, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliCUR1, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliVOLTotal, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliTemp3, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliTemp2, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliTemp1, SelectIC.SH367309);
            AddCaliCMD(index, CaliCMD.CaliRTC, SelectIC.SH367309);
        }
    }
}
