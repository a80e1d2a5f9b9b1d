/*
 * Builds the per-channel data model for an SH367309 device. The constructor registers ten USB
 * reader/writer pairs with the communicator and defines two 16-bit flag groups. It then fills two
 * bindable lists of live SBS readings and several lists of flash parameters, hands calibratable
 * readings to the calibration registry, and stores the instance in a shared dictionary keyed by
 * channel. Order matters: the flag groups must be added before the SBS items that look them up.
 * The static channel indexes are assigned before their lists are built, and calibration
 * registration runs only after the SBS lists exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Device-specific subclass of Data: all of its state is set up in the constructor, and the
    /// only other member is the helper that resets the control-command dictionary.
    /// </summary>
    class DataStruct_SH367309:Data
    {
        /// <summary>
        /// The channel index goes to the base constructor and is reused for flag groups, SBS and
        /// flash setup, and the dictData key. A second construction for an already registered
        /// channel still builds every list but does not replace the stored instance.
        /// </summary>
        public DataStruct_SH367309(int channelIndex):base(channelIndex)
        {
            // Runs before anything else, so dictCMD is a fresh empty dictionary by the time the
            // communicator and lists are created.
            ControlCMDInitial();
            // Ten USB pairs are handed over in a fixed order. Pairs built from a single argument
            // carry only a reader, while the rest pair a reader with a writer. The five multi-byte
            // pairs share ReadMultiByte and differ only in the write routine.
            Communicator.Create(
                    USB.Create(USBR_367309.RWConsAtom),
                    USB.Create(USBR_367309.ReadByte,USBW_367309.WriteByte),
                    USB.Create(USBR_367309.ReadSM,USBW_367309.WriteSM),
                    USB.Create(USBR_367309.ReadMultiByte,USBW_367309.WriteMultiByte),
                    USB.Create(USBR_367309.ReadMultiByte,USBW_367309.WriteMultiByteSep),
                    USB.Create(USBR_367309.ReadMultiByte,USBW_367309.WriteMultiByteNoCRC),
                    USB.Create(USBR_367309.ReadMultiByte,USBW_367309.WriteMultiByteNoCheckSum),
                    USB.Create(USBR_367309.ReadMultiByte,USBW_367309.WriteMultiByteNoInc),
                    USB.Create(USBR_367309.ReadBackUp),
                    USB.Create(USBR_367309.ReadFlashClass,USBW_367309.WriteFlashClass));
            #region FlagBitInter
            // Maps each bit of the 16-bit Pack Status word to a label, listed from bit 15 down to
            // bit 0. Entries labelled "—" have no name, and each of the 16 bit positions appears
            // exactly once.
            List<FlagBitStruct>packStatus=new List<FlagBitStruct>()
            {
                FlagBitStruct.Create(15, "—"),
                FlagBitStruct.Create(14, "—"),
                FlagBitStruct.Create(13, "—"),
                FlagBitStruct.Create(12, "CAL"),
                FlagBitStruct.Create(11, "BLEOPEN"),
                FlagBitStruct.Create(10, "VDQ"),
                FlagBitStruct.Create(9, "FD"),
                FlagBitStruct.Create(8, "FC"),
                FlagBitStruct.Create(7, "CHGING"),
                FlagBitStruct.Create(6, "DSGING"),
                FlagBitStruct.Create(5, "—"),
                FlagBitStruct.Create(4, "—"),
                FlagBitStruct.Create(3, "L0V"),
                FlagBitStruct.Create(2, "PCHG_FET"),
                FlagBitStruct.Create(1, "CHG_FET"),
                FlagBitStruct.Create(0, "DSG_FET") };
            // Same layout for the Battery Status word. Bits 0 to 6 and 8 to 11 carry names, while
            // bit 7 and bits 12 to 15 are unnamed.
            List<FlagBitStruct> batteryStatus=new List<FlagBitStruct>()
            {
                FlagBitStruct.Create(15, "—"),
                FlagBitStruct.Create(14, "—"),
                FlagBitStruct.Create(13, "—"),
                FlagBitStruct.Create(12, "—"),
                FlagBitStruct.Create(11, "OTD"),
                FlagBitStruct.Create(10, "UTD"),
                FlagBitStruct.Create(9, "OTC"),
                FlagBitStruct.Create(8, "UTC"),
                FlagBitStruct.Create(7, "—"),
                FlagBitStruct.Create(6, "PF"),
                FlagBitStruct.Create(5, "SC"),
                FlagBitStruct.Create(4, "OCC"),
                FlagBitStruct.Create(3, "OCD2"),
                FlagBitStruct.Create(2, "OCD1"),
                FlagBitStruct.Create(1, "UV"),
                FlagBitStruct.Create(0, "OV") };
            // Called before the two Add calls below, which register the groups under this channel.
            FlagBitGroup.Init();
            // The FlagBitGroupEnum ids are looked up again by GetFlagBitGroup for the
            // Pack Status and Battery Status items. Sorting by
            // bitIndex makes the stored order ascending, whatever order the literal lists use.
            FlagBitGroup.Add(channelIndex, (uint)FlagBitGroupEnum.PackStatus, "PACK Status", packStatus.OrderBy(x => x.bitIndex).ToList());
            FlagBitGroup.Add(channelIndex, (uint)FlagBitGroupEnum.BatteryStatus, "Battery Status", batteryStatus.OrderBy(x => x.bitIndex).ToList());
            #endregion
            #region SBSSetBitArray
            // CurrentIndex is a static member, so it holds whichever channel was constructed most
            // recently. It is assigned here before the SBS items are built.
            SBSDataListItem.CurrentIndex = channelIndex;
            // Each list wraps one setter callback taking an int and a string, and is attached to
            // matching items below. actsVoltage is shared by all sixteen cell-voltage items and by
            // Total Voltage, so all of them feed the same setter.
            List<Action<int ,string >>actsCur1=new List<Action<int, string>>(){SBSDataStruct.SetCurrent};
            List<Action<int,string>>actsVoltage=new List<Action<int, string>>(){SBSDataStruct.SetVoltage};
            List<Action<int ,string >>actsExtTemp1=new List<Action<int, string>>(){SBSDataStruct.SetTemper1};
            List<Action<int ,string >>actsExtTemp2=new List<Action<int, string>>(){SBSDataStruct.SetTemper2};
            List<Action<int ,string >>actsExtTemp3=new List<Action<int,string>>(){SBSDataStruct.SetTemper3};
            List<Action<int ,string >>actsSBSSOC=new List<Action<int,string>>(){SBSDataStruct.SetSBSSOC};
            List<Action<int, string>> actsSBSBatteryStatus=new List<Action<int, string>>(){SBSDataStruct.SetSBSBatteryStatus};
            #endregion
            // Initialised for this channel before any SBSDataStruct.Create call in the lists that
            // follow.
            SBSDataStruct.Init(channelIndex);
            // First page of live readings: cells 1 to 15 at command codes 0x01 to 0x0f. Each is an
            // unsigned 16-bit value read through ReadSM, shown in decimal ("D"), read-only, with
            // no bit array and no calibration command.
            SBS0 = new BindingList<SBSDataListItem>()
            {
                SBSDataListItem.Create("Cell1 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x01, "D", ACCESS.R, actsVoltage, "Cell1Voltage    ")),
                SBSDataListItem.Create("Cell2 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x02, "D", ACCESS.R, actsVoltage, "Cell2Voltage    ")),
                SBSDataListItem.Create("Cell3 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x03, "D", ACCESS.R, actsVoltage, "Cell3Voltage    ")),
                SBSDataListItem.Create("Cell4 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x04, "D", ACCESS.R, actsVoltage, "Cell4Voltage    ")),
                SBSDataListItem.Create("Cell5 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x05, "D", ACCESS.R, actsVoltage, "Cell5Voltage    ")),
                SBSDataListItem.Create("Cell6 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x06, "D", ACCESS.R, actsVoltage, "Cell6Voltage    ")),
                SBSDataListItem.Create("Cell7 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x07, "D", ACCESS.R, actsVoltage, "Cell7Voltage    ")),
                SBSDataListItem.Create("Cell8 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x08, "D", ACCESS.R, actsVoltage, "Cell8Voltage    ")),
                SBSDataListItem.Create("Cell9 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x09, "D", ACCESS.R, actsVoltage, "Cell9Voltage    ")),
                SBSDataListItem.Create("Cell10 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0a, "D", ACCESS.R, actsVoltage, "Cell10Voltage    ")),
                SBSDataListItem.Create("Cell11 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0b, "D", ACCESS.R, actsVoltage, "Cell11Voltage    ")),
                SBSDataListItem.Create("Cell12 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0c, "D", ACCESS.R, actsVoltage, "Cell12Voltage    ")),
                SBSDataListItem.Create("Cell13 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0d, "D", ACCESS.R, actsVoltage, "Cell13Voltage    ")),
                SBSDataListItem.Create("Cell14 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0e, "D", ACCESS.R, actsVoltage, "Cell14Voltage    ")),
                SBSDataListItem.Create("Cell15 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x0f, "D", ACCESS.R, actsVoltage, "Cell15Voltage    "))
            };
            // Second page, continuing the codes from 0x10 through 0x1c and then ManufactureAccess
            // at 0x30. Total Voltage and CADC Current are 32-bit values read with ReadInt32, and
            // the temperatures use the "0.0" format. Pack Status and Battery Status are shown as
            // X4 hex and get a SETBITARRAY from the flag groups added above. GetFlagBitGroup
            // therefore depends on those Add calls having already run for this channel. Several
            // entries use shorter Create overloads that omit the label, reader, access mode or
            // callback list. ManufactureAccess is the only item built with a writer (WriteControl)
            // and ACCESS.RW.
            SBS1 = new BindingList<SBSDataListItem>()
            {
                SBSDataListItem.Create("Cell16 Voltage", "", "mV", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x10, "D", ACCESS.R, actsVoltage, "Cell16Voltage    ")),
                SBSDataListItem.Create("Total Voltage", "", "mV", USB.Create(USBR_367309.ReadInt32), null, CaliCMD.CaliVOLTotal, SBSDataStruct.Create(SBS_367309.SBS_UInt32, 0x11, "D", ACCESS.R, actsVoltage, "TotalVoltage    ")),
                SBSDataListItem.Create("CADC Current", "", "mA", USB.Create(USBR_367309.ReadInt32), null, CaliCMD.CaliCUR1, SBSDataStruct.Create(SBS_367309.SBS_Int32, 0x12, "D", ACCESS.R, actsCur1, "CADCCur    ")),
                SBSDataListItem.Create("External Tempe1", "", "℃", USB.Create(USBR_367309.ReadSM), null, CaliCMD.CaliTemp1, SBSDataStruct.Create(SBS_367309.SBS_Temperature, 0x13, "0.0", ACCESS.R, actsExtTemp1, "ExtTemp1    ")),
                SBSDataListItem.Create("External Tempe2", "", "℃", USB.Create(USBR_367309.ReadSM), null, CaliCMD.CaliTemp2, SBSDataStruct.Create(SBS_367309.SBS_Temperature, 0x14, "0.0", ACCESS.R, actsExtTemp2, "ExtTemp2    ")),
                SBSDataListItem.Create("External Tempe3", "", "℃",USB.Create(USBR_367309.ReadSM), null, CaliCMD.CaliTemp3, SBSDataStruct.Create(SBS_367309.SBS_Temperature, 0x15, "0.0", ACCESS.R, actsExtTemp3, "ExtTemp3    ")),
                SBSDataListItem.Create("FullChargeCapacity", "mAh", USB.Create(USBR_367309.ReadInt32), SBSDataStruct.Create(SBS_367309.SBS_UInt32, 0x16, "D", "FullChgCap    ")),
                SBSDataListItem.Create("RemainingCapacity", "mAh", USB.Create(USBR_367309.ReadInt32), SBSDataStruct.Create(SBS_367309.SBS_UInt32, 0x17, "D", "RemCap    ")),
                SBSDataListItem.Create("RSOC", "", "%", USB.Create(USBR_367309.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x18, "D", ACCESS.R, actsSBSSOC, "SOC    ")),
                SBSDataListItem.Create("Cycle Count", "-", USB.Create(USBR_367309.ReadSM), SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x19, "D", "CCount    ")),
                SBSDataListItem.Create("Pack Status", "", "hex", USB.Create(USBR_367309.ReadSM), new SETBITARRAY(FlagBitGroup.GetFlagBitGroup(channelIndex, (uint)FlagBitGroupEnum.PackStatus).setBitArray), CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x1a, "X4", "PackStatus    ")),
                SBSDataListItem.Create("Battery Status", "", "hex", USB.Create(USBR_367309.ReadSM), new SETBITARRAY(FlagBitGroup.GetFlagBitGroup(channelIndex, (uint)FlagBitGroupEnum.BatteryStatus).setBitArray), CaliCMD.NULL, SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x1b, "X4", ACCESS.R, actsSBSBatteryStatus, "BatteryStatus    ")),
                SBSDataListItem.Create("Pack Config", "-",SBSDataStruct.Create(SBS_367309.SBS_UInt16, 0x1c, "X4", "Pack Config    ")),
                SBSDataListItem.Create("ManufactureAccess", "hex", USB.Create(USBR_367309.ReadControl, USBW_367309.WriteControl), SBSDataStruct.Create(SBS_367309.SBS_Control, 0x30, "X4", ACCESS.RW, "ManufactureAccess    "))
            };
            #region Flash_367309
            // Static like the SBS index, so it is set to this channel before the flash lists are
            // created.
            FlashDataListItem.CurrentChanIndex = channelIndex;
            // Addresses advance by the size of the previous field. UInt16 fields step by 2 from
            // 0x0000 to 0x0014, and the three UInt32 fields step by 4. For example, Design
            // Capacity at 0x0016 takes 4 bytes, so Full Charge Capacity follows at 0x001a. After
            // Cycle Threshold at 0x001e, Cycle Count lands at 0x0022. Each entry carries a minimum
            // and maximum as long values matching its type's width.
            FlashPage1_0 = new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("Pack Configuration", "Hex", FlashDataStruct.Create(Flash_367309.UInt16, 0x0000, "X4", ACCESS.R,0x0000L, 0xffffL), "电池包配置", 4, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 10%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0002, "D", 0x0000L, 0xffffL), "10%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 20%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0004, "D", 0x0000L, 0xffffL), "20%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 30%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0006, "D", 0x0000L, 0xffffL), "30%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 40%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0008, "D", 0x0000L, 0xffffL), "40%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 50%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x000a, "D", 0x0000L, 0xffffL), "50%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 60%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x000c, "D", 0x0000L, 0xffffL), "60%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 70%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x000e, "D", 0x0000L, 0xffffL), "70%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 80%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0010, "D", 0x0000L, 0xffffL),"80%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 90%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0012, "D", 0x0000L, 0xffffL), "90%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Voltage of Capacity 100%", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0014, "D", 0x0000L, 0xffffL), "100%容量电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Design Capacity", "mAh", FlashDataStruct.Create(Flash_367309.UInt32, 0x0016, "D", 0x00000000L, 0xffffffffL), "设计容量", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Full Charge Capacity", "mAh", FlashDataStruct.Create(Flash_367309.UInt32, 0x001a, "D", 0x00000000L, 0xffffffffL), "满充容量", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Cycle Threshold", "-", FlashDataStruct.Create(Flash_367309.UInt32, 0x001e, "D", 0x00000000L, 0xffffffffL), "循环次数更新阈值", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Cycle Count", "-", FlashDataStruct.Create(Flash_367309.UInt16, 0x0022, "D", 0x0000L, 0xffffL), "循环次数", 4, ClassTypes.Normal),
                FlashDataListItem.Create("Near FCC", "mAh", FlashDataStruct.Create(Flash_367309.UInt16, 0x0024, "D", 0x0000L, 0xffffL), "满充容量差值", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Learn Low Temperature", "℃", FlashDataStruct.Create(Flash_367309.Temper367309, 0x0026, "0.0", 0x0000L, 0xffffL), "禁止容量学习温度", 5, ClassTypes.Normal),
            };
            // Continues at 0x0028 with an Int16. Four single-byte UInt8 fields follow at 0x002a to
            // 0x002d, then an Int16 at 0x002e, which makes RTCBackupDelay start at 0x0030. Block
            // 0x0100 starts with two Float367309 versions and a byte ID at 0x0104. The string
            // fields sit 12 addresses apart. Manufacturer Name at 0x0105 plus 12 gives the date at
            // 0x0111. The 4-byte date ends where Serial Number starts at 0x0115, and that 2-byte
            // serial is followed by Device Name at 0x0117. Adding 12 gives Device Chemistry at
            // 0x0123, and another 12 gives the chemistry ID at 0x012f.
            FlashPage1_1 = new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("DfitterCur", "mA", FlashDataStruct.Create(Flash_367309.Int16, 0x0028, "D", -0x7fffL, 0x7fffL), "零电流允许偏差", 6, ClassTypes.Normal),
                FlashDataListItem.Create("PowerDownDelay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x002a, "D", 0x00L, 0xffL),  "低功耗延时", 3, ClassTypes.Normal),
                FlashDataListItem.Create("IdleDelay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x002b, "D", 0x00L, 0xffL),  "静置功耗延时", 3, ClassTypes.Normal),
                FlashDataListItem.Create("CommOffDelay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x002c, "D", 0x00L, 0xffL),  "低功耗延时(无上位机)", 3, ClassTypes.Normal),
                FlashDataListItem.Create("ChargeBackupDelay", "Min", FlashDataStruct.Create(Flash_367309.UInt8, 0x002d, "D", 0x00L, 0xffL),  "有效充电时长", 3, ClassTypes.Normal),
                FlashDataListItem.Create("ChargeBackupCurrent", "mA", FlashDataStruct.Create(Flash_367309.Int16, 0x002e, "D", -0x7fffL, 0x7fffL), "充电结束电流(数据备份)", 6, ClassTypes.Normal),
                FlashDataListItem.Create("RTCBackupDelay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x0030, "D", 0x00L, 0xffL),  "RTC数据备份延时", 3, ClassTypes.Normal),
                FlashDataListItem.Create("Software Version", "-", FlashDataStruct.Create(Flash_367309.Float367309,  0x0100, "0.00", 0x000L,  0x0999L),  "软件版本", 4, ClassTypes.Normal),
                FlashDataListItem.Create("Hardware Version", "-", FlashDataStruct.Create(Flash_367309.Float367309,  0x0102, "0.00", 0x000L,  0x0999L),  "硬件版本", 4, ClassTypes.Normal),
                FlashDataListItem.Create("Identify Device", "Hex", FlashDataStruct.Create(Flash_367309.UInt8,  0x0104, "X2", 0x00L, 0xffL),  "设备ID", 2, ClassTypes.Normal),
                FlashDataListItem.Create("Manufacturer Name", "String", FlashDataStruct.Create(Flash_367309.STRING,  0x0105, "D", 0x0000L,  0x186a0L),  "制造商名称", 12, ClassTypes.Normal),
                FlashDataListItem.Create("Manufacture Date", "Date", FlashDataStruct.Create(Flash_367309.ManufactureDate, 0x0111, "D", 0x0000L, 0xffffffffL), "制造日期", 10, ClassTypes.Normal),
                FlashDataListItem.Create("Serial Number", "Hex", FlashDataStruct.Create(Flash_367309.UInt16, 0x0115, "X4", 0x0000L, 0x0ffffL), "序列号", 4, ClassTypes.Normal),
                FlashDataListItem.Create("Device Name", "String", FlashDataStruct.Create(Flash_367309.STRING, 0x0117, "D", 0x0000L,  0x186a0L),  "设备名称", 12, ClassTypes.Normal),
                FlashDataListItem.Create("Device Chemistry", "String", FlashDataStruct.Create(Flash_367309.STRING, 0x0123, "D", 0x0000L,  0x003e8L),  "电芯材料", 12, ClassTypes.Normal),
                FlashDataListItem.Create("Battery Chemistry ID", "Hex", FlashDataStruct.Create(Flash_367309.UInt16, 0x012f, "X4", 0x0000L, 0x0ffffL), "电池化学ID", 4, ClassTypes.Normal)
            };
            // Fields in the 0x0200 block, packed as UInt16 (2 bytes), Int16 (2 bytes), then UInt8.
            FlashPage2_0 = new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("Charge End Voltage", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0200, "D", 0x0000L, 0xffffL),  "充电截止电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Charge End Current", "mA", FlashDataStruct.Create(Flash_367309.Int16, 0x0202, "D", -0x7fffL, 0x7fffL), "充电截止电流", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Charge End Delay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x0204, "D", 0x00L, 0xffL),  "充电截止延时", 3, ClassTypes.Normal)
            };
            // Fields in the 0x0800 block, laid out with the same size-based stepping: two UInt16
            // fields, one Int16, then one UInt8.
            FlashPage2_1=new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("Balance Voltage", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0800, "D", 0x0000L, 0xffffL), "平衡开启电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Balance Voltage Difference", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0802, "D", 0x0000L, 0xffffL),  "平衡开启压差", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Balance Open Current", "mA", FlashDataStruct.Create(Flash_367309.Int16, 0x0804, "D", -0x7fffL, 0x7fffL),  "平衡开启电流", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Balance Open Delay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x0806, "D", 0x00L, 0xffL),  "平衡开启延时", 3, ClassTypes.Normal)
            };
            // Fields in the 0x0300 block: a UInt16 at 0x0300 followed by a UInt8 at 0x0302.
            FlashPage3_0 = new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("Discharge End Voltage", "mV", FlashDataStruct.Create(Flash_367309.UInt16, 0x0300, "D", 0x0000L, 0xffffL), "放电截止电压", 5, ClassTypes.Normal),
                FlashDataListItem.Create("Discharge End Delay", "Sec", FlashDataStruct.Create(Flash_367309.UInt8, 0x0302, "D", 0x00L, 0xffL),  "放电截止延时", 3, ClassTypes.Normal)
            };
            // Assigned an empty list rather than left unset, so the property holds a list with no
            // items.
            FlashPage3_1=new BindingList<FlashDataListItem>();
            // Gain and zero values from 0x0b00. The signed fields use a range of -0x7fff to
            // 0x7fff, i.e. -32767 to 32767.
            FlashPage4_0 =new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("VPack Gain", "-", FlashDataStruct.Create(Flash_367309.UInt16, 0x0b00, "D", 0x0000L, 0xffffL), "总电压增益", 5, ClassTypes.Normal),
                FlashDataListItem.Create("CADC Gain", "-", FlashDataStruct.Create(Flash_367309.Int16, 0x0b02, "D", -0x7fffL, 0x7fffL), "电流增益", 6, ClassTypes.Normal),
                FlashDataListItem.Create("CADC Zero", "-", FlashDataStruct.Create(Flash_367309.Int16, 0x0b04, "D", -0x7fffL, 0x7fffL), "电流偏移量", 6, ClassTypes.Normal)
            };
            // Continues the 0x0b00 block where FlashPage4_0 stopped: 0x0b04 plus 2 gives the first
            // offset at 0x0b06, with each later offset 2 bytes on.
            FlashPage4_1=new BindingList<FlashDataListItem>()
            {
                FlashDataListItem.Create("Tempe1 Offset", "-", FlashDataStruct.Create(Flash_367309.Int16, 0x0b06, "D", -0x7fffL, 0x7fffL), "外部温度1偏移量", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Tempe2 Offset", "-", FlashDataStruct.Create(Flash_367309.Int16, 0x0b08, "D", -0x7fffL, 0x7fffL), "外部温度2偏移量", 6, ClassTypes.Normal),
                FlashDataListItem.Create("Tempe3 Offset", "-", FlashDataStruct.Create(Flash_367309.Int16, 0x0b0a, "D", -0x7fffL, 0x7fffL), "外部温度3偏移量", 6, ClassTypes.Normal)
            };
            // Both pages, like FlashPage3_1, are assigned empty lists.
            FlashPageAFI =new BindingList<FlashDataListItem>();
            FlashPageUFI=new BindingList<FlashDataListItem>();
             #endregion

            #region Create
            // Runs after all flash lists are filled and selects the SH367309 variant.
            FlashClass.Create(SelectIC.SH367309);
            // Takes the inherited ChannelIndex property rather than the constructor's channelIndex
            // parameter.
            Calibration367309.Create(ChannelIndex);

            // Registers every enumerated SBS item whose caliCMD is not NULL, keyed by that
            // command. ToList takes a snapshot before ForEach runs. Of the items above built with
            // an explicit calibration command, the non-NULL ones are Total Voltage, CADC Current
            // and the three external temperatures.
            EnumSBSList().Where(sbs => sbs.caliCMD != CaliCMD.NULL).
                ToList().ForEach(x => { Calibration.AddSBSItem(x.caliCMD, x); });
            // This item is not placed in SBS0 or SBS1. It exists only to be registered for
            // zero-current calibration, using code 0xff, a signed 16-bit type and ReadSM.
            var zeroCurrent = SBSDataListItem.Create("ZeroCurrent", "", "mA", USB.Create(USBR_367309.ReadSM), null, CaliCMD.CaliZeroCur1, SBSDataStruct.Create(SBS_367309.SBS_Int16, 0xff, "D", "ZeroCurrent1    "));
            // Also calibration-only and read with ReadMultiByte as an SBS_RTC type. Its command
            // value 0x0c is the same number used by Cell12 Voltage in SBS0, but the two items
            // differ in reader and struct type.
            var rtc = SBSDataListItem.Create("RTC", "", "mA", USB.Create(USBR_367309.ReadMultiByte), null, CaliCMD.CaliRTC, SBSDataStruct.Create(SBS_367309.SBS_RTC, 0x0c, "D", "RTC    "));
            // Both extra items are added after the loop, under their own calibration commands
            // CaliZeroCur1 and CaliRTC.
            Calibration.AddSBSItem(zeroCurrent.caliCMD, zeroCurrent);
            Calibration.AddSBSItem(rtc.caliCMD, rtc);
            // dictData is created on first use, so it exists before the key check below.
            if (dictData == null)
            {
                dictData = new Dictionary<int, Data>();
            }
            // Only the first instance constructed for a channel is stored. A later instance for
            // the same channel is not registered, and the earlier entry stays in place.
            if (!dictData.Keys.Contains(channelIndex))
            {
                dictData.Add(channelIndex, this);
            }
            #endregion
        }
        /// <summary>
        /// Gives dictCMD a new empty dictionary from ushort codes to strings. This class adds no
        /// entries to it, and the constructor calls this before the communicator is created.
        /// </summary>
        private void ControlCMDInitial()
        {
            
            dictCMD = new Dictionary<ushort, string>();
        }
    }
}
