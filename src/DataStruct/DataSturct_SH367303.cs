/*
 * Builds, for one channel, every table of device data the program uses for the SH367303: the USB
 * reader/writer pairs, the status-bit groups, the live SBS items, the flash parameter pages and
 * the calibration entries. The constructor runs these steps in a fixed order. The control-command
 * table comes first, then the handlers given to Communicator, then the bit groups. Next come the
 * SBS lists, whose Pack Status and Battery Status items fetch those groups, then the flash pages,
 * and last the calibration registration, which filters the finished SBS items by calibration
 * command. SBSDataListItem.CurrentIndex and FlashDataListItem.CurrentChanIndex are set through
 * their type names before the items are created, so they hold the channel of the most recent
 * construction. The finished object is stored in dictData under its channel index, and the first
 * object stored for a channel is kept.
 */
using System.ComponentModel;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// A Data subclass whose work is all done in its constructor. It fills members it does not
    /// declare (SBS0, SBS1, the FlashPage lists, dictCMD, Control0, dictData), so they come from
    /// Data. Apart from the private helper that builds the control-command table, it adds no
    /// behaviour of its own.
    /// </summary>
    internal class DataSturct_SH367303 : Data
    {
        /// <summary>
        /// The channel index keys every per-channel registration that follows: the flag groups, the
        /// SBS and flash item state, the calibration data and the dictData entry. The base
        /// constructor runs before this body, so the inherited state exists before any table is
        /// built. The index is not checked here. If a second object is built for a channel already
        /// in dictData, the final step keeps the earlier object.
        /// </summary>
        public DataSturct_SH367303(int channelIndex)
            : base(channelIndex)
        {
            // Builds dictCMD and Control0 as new objects, replacing whatever those members held
            // before; it uses nothing that is set up later in this constructor.
            ControlCMDInitial();

            #region USB Initial
            // Passes Communicator ten USB handler entries in one call. Each USB.Create takes a
            // read delegate from USBR_367303 and, where one is given, the matching write delegate
            // from USBW_367303. Entries four to eight all read with ReadMultiByte and differ only
            // in the writer: WriteMultiByte, WriteMultiByteSep, WriteMultiByteNoCRC,
            // WriteMultiByteNoCheckSum and WriteMultiByteNoInc. RWConsAtom and ReadBackUp are
            // given without a writer. The SBS items below create their own USB entries from the
            // same USBR_367303 readers.
            Communicator.Create(
                        USB.Create(USBR_367303.RWConsAtom),
                        USB.Create(USBR_367303.ReadByte, USBW_367303.WriteByte),
                        USB.Create(USBR_367303.ReadSM, USBW_367303.WriteSM),
                        USB.Create(USBR_367303.ReadMultiByte, USBW_367303.WriteMultiByte),
                        USB.Create(USBR_367303.ReadMultiByte, USBW_367303.WriteMultiByteSep),
                        USB.Create(USBR_367303.ReadMultiByte, USBW_367303.WriteMultiByteNoCRC),
                        USB.Create(USBR_367303.ReadMultiByte, USBW_367303.WriteMultiByteNoCheckSum),
                        USB.Create(USBR_367303.ReadMultiByte, USBW_367303.WriteMultiByteNoInc),
                        USB.Create(USBR_367303.ReadBackUp),
                        USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass)
                                );
            #endregion

            #region Bit-Flag-List

            #region PackStatus

            // Sixteen entries, one for each bit of a 16-bit word, written from bit 15 down to bit
            // 0. They are sorted by bit index before registration, so the written order has no
            // effect. Bits 7 and 11 to 14 use the two-argument Create with a dash as the name. The
            // other tables use the Reserved form with empty strings for bits like these.
            var PackStatus = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "CAL" ),
                FlagBitStruct.Create(14, "—"   ),
                FlagBitStruct.Create(13, "—"   ),
                FlagBitStruct.Create(12, "—"   ),
                FlagBitStruct.Create(11, "—"   ),
                FlagBitStruct.Create(10, "VDQ" ),
                FlagBitStruct.Create( 9, "FD"  ),
                FlagBitStruct.Create( 8, "FC"  ),
                FlagBitStruct.Create( 7, "—"   ),
                FlagBitStruct.Create( 6, "FAST_DSG" ),
                FlagBitStruct.Create( 5, "MID_DSG"  ),
                FlagBitStruct.Create( 4, "SLOW_DSG" ),
                FlagBitStruct.Create( 3, "DSGING"),
                FlagBitStruct.Create( 2, "CHGING"),
                FlagBitStruct.Create( 1, "DSGMOS"),
                FlagBitStruct.Create( 0, "CHGMOS")
            };

            #endregion

            #region BatteryStatus

            var BatteryStatus = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "OTC"      ),
                FlagBitStruct.Create(14, "OTD"      ),
                FlagBitStruct.Create(13, "BATHI"    ),
                FlagBitStruct.Create(12, "BATLOW"   ),
                FlagBitStruct.Create(11, "CHG_INH"  ),
                FlagBitStruct.Create(10, "CHGSUSP"  ),
                FlagBitStruct.Create( 9, "FC"       ),
                FlagBitStruct.Create( 8, "CHG"      ),
                FlagBitStruct.Create( 7, "OCVTAKEN" ),
                FlagBitStruct.Create( 6, "ISD"      ),
                FlagBitStruct.Create( 5, "TDD"      ),
                FlagBitStruct.Create( 4, "IMAX"     ),
                FlagBitStruct.Create( 3, "",    "",    FlagBitState.Reserved),
                FlagBitStruct.Create( 2, "SOC1"     ),
                FlagBitStruct.Create( 1, "SOCF"     ),
                FlagBitStruct.Create( 0, "DSG"      )
            };

            #endregion

            #region PackConfiguration

            var PackConfiguration = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "",         "",    FlagBitState.Reserved), // 预留
                FlagBitStruct.Create(14, "",         "",    FlagBitState.Reserved), // 预留
                FlagBitStruct.Create(13, "",         "",    FlagBitState.Reserved), // 预留
                FlagBitStruct.Create(12, "",         "",    FlagBitState.Reserved), // 预留
                FlagBitStruct.Create(11, "",         "",    FlagBitState.Reserved), // 预留
                FlagBitStruct.Create(10, "EnOCRC"    ),      // 充电过流自恢复
                FlagBitStruct.Create( 9, "DSGEnd"    ),      // 放电截止
                FlagBitStruct.Create( 8, "CHGEnd"    ),      // 充电截止
                FlagBitStruct.Create( 7, "OV_EN"     ),      // 过压保护,1置1有效
                FlagBitStruct.Create( 6, "SC_EN"     ),      // 短路、过流、过流2保护,1置1有效
                FlagBitStruct.Create( 5, "TempNum"   ),      // 温度保护
                FlagBitStruct.Create( 4, "LEDNum1"   ),      // 电量指示灯
                                                                // b4,b3: 00 1个电量指示灯
                                                                // b4,b3: 01 2个电量指示灯
                                                                // b4,b3: 10 3个电量指示灯
                                                                // b4,b3: 11 4个电量指示灯
                FlagBitStruct.Create( 3, "LEDNum0"   ),
                FlagBitStruct.Create( 2, "CellNum3"  ),  
                FlagBitStruct.Create( 1, "CellNum2"  ), 
                FlagBitStruct.Create( 0, "CellNum1"  )
            };

            #endregion

            #region PackConfigFun

            var PackConfigFun = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(7, "FuseEN"    ),      //Fuse 功能,1开启,0关闭
                FlagBitStruct.Create(6, "",         "",    FlagBitState.Reserved),   //预留
                FlagBitStruct.Create(5, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(4, "BTPEN"     ),      //备份模式,1开启,0关闭
                FlagBitStruct.Create(3, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(2, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(1, "ISDEN"     ),      //内部关断
                FlagBitStruct.Create(0, "TDDEN"     )       //低功耗,1开放,0关闭
            };

            #endregion

            #region PackConfigExt

            var PackConfigExt = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(7, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(6, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(5, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(4, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(3, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(2, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(1, "",         "",    FlagBitState.Reserved),    //预留
                FlagBitStruct.Create(0, "Jeita"     )      // 1: 开启JEITA
                                                            // 0: 关闭JEITA
            };

            #endregion

            #region ManufacturingStatus

            var ManufacturingStatus = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create(14, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create(13, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create(12, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create(11, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create(10, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create( 9, "",         "",    FlagBitState.Reserved),  //预留   
                FlagBitStruct.Create( 8, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create( 7, "",         "",    FlagBitState.Reserved),  //预留
                FlagBitStruct.Create( 6, "TDD_INT"     ),     //低功耗中断标志
                FlagBitStruct.Create( 5, "ISD_INT"     ),     //内部关断中断标志
                FlagBitStruct.Create( 4, "BATHI_INT"   ),     //电池满电中断标志
                FlagBitStruct.Create( 3, "BATLOW_INT"  ),     //电池欠压中断标志
                FlagBitStruct.Create( 2, "OTC_INT"     ),     //充电高温中断标志
                FlagBitStruct.Create( 1, "OTD_INT"     ),     //放电高温中断标志
                FlagBitStruct.Create( 0, "SOC1"        )      //电量指示灯开启，清零中断标志
            };

            #endregion

            #region ProtectionState

            // Sixteen entries for bits 15 to 0. Bits 0 to 3 and 8 to 14 carry the fault names
            // noted beside them. Bits 4 to 7 and 15 use the two-argument Create with a dash as the
            // name. This table is sorted and registered in the flag-filling step below.
            var ProtectionState = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "—"      ),
                FlagBitStruct.Create(14, "CTO"    ),        //芯片过温保护
                FlagBitStruct.Create(13, "AFE_SC" ),        //AFE检测到外部短路
                FlagBitStruct.Create(12, "AFE_OV" ),        //AFE检测到充电电压过高
                FlagBitStruct.Create(11, "UTD"    ),        //放电低温
                FlagBitStruct.Create(10, "UTC"    ),        //充电低温
                FlagBitStruct.Create( 9, "OTD"    ),        //放电高温
                FlagBitStruct.Create( 8, "OTC"    ),        //充电高温
                FlagBitStruct.Create( 7, "—"      ),        //预留
                FlagBitStruct.Create( 6, "—"      ),        //预留
                FlagBitStruct.Create( 5, "—"      ),        //预留
                FlagBitStruct.Create( 4, "—"      ),        //预留     
                FlagBitStruct.Create( 3, "OCD"    ),        //放电过流      
                FlagBitStruct.Create( 2, "OCC"    ),        //充电过流      
                FlagBitStruct.Create( 1, "UV"     ),        //欠压  
                FlagBitStruct.Create( 0, "OV"     )         //过压   
            };

            #endregion

            #region opStatus

            var opStatus = new System.Collections.Generic.List<FlagBitStruct>() 
            {
                FlagBitStruct.Create(15, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(14, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(13, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(12, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(11, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(10, "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(9,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(8,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(7,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(6,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(5,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(4,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(3,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(2,  "", "",FlagBitState.Reserved   ),    // reserved
                FlagBitStruct.Create(1, "USER1"),
                FlagBitStruct.Create(0, "USER0" )
            };

            #endregion

            #region Bit-Flag-Filling

            // Init is called ahead of both Add calls. The SBS Pack Status and Battery Status items
            // read back what these Adds register, so Init and the two Adds must stay ahead of the
            // SBS lists.
            FlagBitGroup.Init();
            // OrderBy on bitIndex turns the 15-to-0 source order into 0-to-15, and ToList copies
            // the result into a new list. Each bit from 0 to 15 appears exactly once, so every
            // entry lands at the position equal to its bit: CHGMOS (bit 0) at position 0 and CAL
            // (bit 15) at position 15. The same uint-cast enum value is passed to GetFlagBitGroup
            // later to fetch this group.
            FlagBitGroup.Add(channelIndex, (uint)FlagBitGroupEnum.PackStatus, "PACK Status", PackStatus.OrderBy(x => x.bitIndex).ToList());
            // The group stored here under the BatteryStatus key, with the label "Battery Status",
            // is the one the Battery Status item in SBS1 fetches with the same key and channel. It
            // is sorted by bit index in the same way as the Pack Status group.
            FlagBitGroup.Add(channelIndex, (uint)FlagBitGroupEnum.BatteryStatus, "Battery Status", ProtectionState.OrderBy(x => x.bitIndex).ToList());
            #endregion

            #endregion

            #region SBS-DataList

            // CurrentIndex is set through the type name, so it is one value shared by every
            // SBSDataListItem rather than a per-item field. It is assigned before the first
            // SBSDataListItem.Create and keeps this channel's value until another construction
            // sets it.
            SBSDataListItem.CurrentIndex = channelIndex;

            // Each of these one-element lists wraps a single SBSDataStruct method that takes an
            // int and a string, and is passed to SBSDataStruct.Create as the item's setter list.
            // SetCurrent goes only to the CADC Current item in SBS1.
            var SetCurrent = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetCurrent
            };

            // The same list instance is passed to all eleven voltage items in SBS0, Cell1 to
            // Cell10 and Total Voltage.
            var SetVoltage = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetVoltage
            };

            // Used only by External Tempe1. External Tempe2 has its own SetTemper2 list, and the
            // two IC temperature items in SBS1 are created without any setter list.
            var SetTemper1 = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetTemper1
            };

            var SetTemper2 = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetTemper2
            };

            // Goes only to the RSOC item. That item is created with CaliCMD.NULL, so it is left
            // out of the calibration registration at the end even though it has a setter.
            var SetSOC = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetSBSSOC
            };

            // Used by the Battery Status item, the one status item created with ACCESS.R and a
            // setter list. Pack Status uses an SBSDataStruct.Create overload without either, but
            // both get a SETBITARRAY built from their registered flag group. Both show their value
            // with the "X4" format, so a raw value of 0x0105 reads "0105".
            var SetSBSBatteryStatus = new System.Collections.Generic.List<System.Action<int, string>>()
            {
                SBSDataStruct.SetSBSBatteryStatus
            };

            // Called after the setter lists exist and before any SBSDataStruct.Create. SBS0 then
            // receives thirteen items, all read through ReadSM, each with its own calibration
            // command and "D" or "0.0" formatting ("0.0" shows 25 as "25.0"). SBS1 receives the
            // eleven remaining items. The byte passed to each SBSDataStruct.Create runs from 1 to
            // 24 across the two lists with no gap or repeat. In SBS1, the IC temperatures and Pack
            // Config get no USB handler, and ManufactureAccess is the only ACCESS.RW item, with
            // the ReadControl/WriteControl pair.
            SBSDataStruct.Init(channelIndex);   //reset data struct

            /*                BindingList<SBSDataListItem> SBS0                  */

            SBS0 = new BindingList<SBSDataListItem>
            {
        /* 0*/  SBSDataListItem.Create("Cell1 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL1, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)1,  "D", ACCESS.R,  SetVoltage,  "Cell1Voltage    ")),
        /* 1*/  SBSDataListItem.Create("Cell2 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL2, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)2,  "D", ACCESS.R,  SetVoltage,  "Cell2Voltage    ")),
        /* 2*/  SBSDataListItem.Create("Cell3 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL3, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)3,  "D", ACCESS.R,  SetVoltage,  "Cell3Voltage    ")),
        /* 3*/  SBSDataListItem.Create("Cell4 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL4, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)4,  "D", ACCESS.R,  SetVoltage,  "Cell4Voltage    ")),
        /* 4*/  SBSDataListItem.Create("Cell5 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL5, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)5,  "D", ACCESS.R,  SetVoltage,  "Cell5Voltage    ")),
        /* 5*/  SBSDataListItem.Create("Cell6 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL6, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)6,  "D", ACCESS.R,  SetVoltage,  "Cell6Voltage    ")),
        /* 6*/  SBSDataListItem.Create("Cell7 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL7, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)7,  "D", ACCESS.R,  SetVoltage,  "Cell7Voltage    ")),
        /* 7*/  SBSDataListItem.Create("Cell8 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL8, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)8,  "D", ACCESS.R,  SetVoltage,  "Cell8Voltage    ")),
        /* 8*/  SBSDataListItem.Create("Cell9 Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL9, SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)9,  "D", ACCESS.R,  SetVoltage,  "Cell9Voltage    ")),
        /* 9*/  SBSDataListItem.Create("Cell10 Voltage","", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOL10,SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)10, "D", ACCESS.R,  SetVoltage,  "Cell10Voltage    ")),
        /*10*/  SBSDataListItem.Create("Total Voltage", "", "mV",       USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliVOLTotal,SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)11, "D", ACCESS.R,  SetVoltage,  "TotalVoltage    ")),
        /*11*/  SBSDataListItem.Create("External Tempe1", "", "℃",     USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliTemp1,SBSDataStruct.Create( SBS_367303.SBS_Temperature, (byte)12, "0.0", ACCESS.R,  SetTemper1, "ExtTemp1    ")),
        /*12*/  SBSDataListItem.Create("External Tempe2", "", "℃",     USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.CaliTemp2,SBSDataStruct.Create( SBS_367303.SBS_Temperature, (byte)13, "0.0", ACCESS.R,  SetTemper2, "ExtTemp2    "))
            };

            /*                BindingList<SBSDataListItem> SBS1                  */

            SBS1 = new BindingList<SBSDataListItem>
            {
        /* 0*/  SBSDataListItem.Create("IC Tempe1", "℃", SBSDataStruct.Create( SBS_367303.SBS_Temperature, (byte)14, "0.0", "ICTemp1    ")),
        /* 1*/  SBSDataListItem.Create("IC Tempe2", "℃", SBSDataStruct.Create( SBS_367303.SBS_Temperature, (byte)15, "0.0", "ICTemp2    ")),
        /* 2*/  SBSDataListItem.Create("CADC Current", "", "mA",        USB.Create(USBR_367303.ReadInt32),                          null, CaliCMD.CaliCUR1, SBSDataStruct.Create( SBS_367303.SBS_Int32, (byte)16, "D", ACCESS.R,  SetCurrent,  "CADCCur    ")),
        /* 3*/  SBSDataListItem.Create("FullChargeCapacity",  "mAh",    USB.Create(USBR_367303.ReadInt32),                                          SBSDataStruct.Create( SBS_367303.SBS_UInt32, (byte)17, "D", "FullChgCap    ")),
        /* 4*/  SBSDataListItem.Create("RemainingCapacity",   "mAh",    USB.Create(USBR_367303.ReadInt32),                                          SBSDataStruct.Create( SBS_367303.SBS_UInt32, (byte)18, "D", "RemCap    ")),
        /* 5*/  SBSDataListItem.Create("RSOC",                "", "%",  USB.Create(USBR_367303.ReadSM),                             null, CaliCMD.NULL,     SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)19, "D", ACCESS.R,  SetSOC,      "SOC    ")),
        /* 6*/  SBSDataListItem.Create("Cycle Count",          "-",     USB.Create(USBR_367303.ReadSM),                                            SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)20, "D", "CCount    ")),
        /* 7*/  SBSDataListItem.Create("Pack Status",       "", "hex",  USB.Create(USBR_367303.ReadSM), new SETBITARRAY(FlagBitGroup.GetFlagBitGroup(channelIndex, (uint)FlagBitGroupEnum.PackStatus).setBitArray), 
                                                                                                                                                    CaliCMD.NULL,     SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)21, "X4","PackStatus    ")),
        /* 8*/  SBSDataListItem.Create("Battery Status",    "", "hex",  USB.Create(USBR_367303.ReadSM), new SETBITARRAY(FlagBitGroup.GetFlagBitGroup(channelIndex, (uint)FlagBitGroupEnum.BatteryStatus).setBitArray), 
                                                                                                                                                    CaliCMD.NULL,     SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)22, "X4",ACCESS.R, SetSBSBatteryStatus,"BatteryStatus    ")),
                                    
        /* 9*/  SBSDataListItem.Create("Pack Config",       "-",                                                                                                  SBSDataStruct.Create( SBS_367303.SBS_UInt16, (byte)23, "X4","Pack Config    ")),
        /*10*/  SBSDataListItem.Create("ManufactureAccess", "hex",     USB.Create(USBR_367303.ReadControl,    USBW_367303.WriteControl),                     SBSDataStruct.Create( SBS_367303.SBS_Control,(byte)24, "X4", ACCESS.RW,  "ManufactureAccess    "))
            };

            #endregion

            #region Flash-DataList

            // CurrentChanIndex, like CurrentIndex for the SBS items, is set through the type name.
            // It is assigned before the first FlashDataListItem.Create and keeps this channel's
            // value until a later construction sets it.
            FlashDataListItem.CurrentChanIndex = channelIndex;

            // FlashDataStruct.Create takes the data type, the flash address, the display format,
            // an optional ACCESS value, then the lowest and highest allowed values as longs. Only
            // AFE Protect Config and Pack Configuration pass ACCESS.R. Addresses are packed by
            // data size: the UInt8 at 2560 is followed by a UInt16 at 2561. The ten UInt16 voltage
            // points at 2 to 20 are followed by three UInt32 items at 22, 26 and 30, each four
            // bytes after the one before. Resizing a field therefore means moving every address
            // after it.
            FlashPage1_0 = new  BindingList<FlashDataListItem>
            {
    /* 0*/  FlashDataListItem.Create("AFE Protect Config",               "Hex", FlashDataStruct.Create(Flash_367303.UInt8,        2560, "X2",ACCESS.R,    0L, 0xFF) ,         "前端保护设置"              ,2 ,ClassTypes.Normal ),
    /* 1*/  FlashDataListItem.Create("AFE Over Voltage",                 "mV",  FlashDataStruct.Create(Flash_367303.UInt16,       2561, "D", 0L, 0xFFFF) ,                                "前端过压保护电压"          ,4 ,ClassTypes.Normal ), 
    /* 2*/  FlashDataListItem.Create("Pack Configuration",               "Hex", FlashDataStruct.Create(Flash_367303.UInt16,          0, "X4",ACCESS.R,    0L, 0xFFFF) ,           "电池包配置"                ,4 ,ClassTypes.Normal ), 

    /* 3*/  FlashDataListItem.Create("Voltage of Capacity 10%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          2,  "D",  0L, 0xFFFF) ,                               "10%容量电压"               ,5 ,ClassTypes.Normal ), 
    /* 4*/  FlashDataListItem.Create("Voltage of Capacity 20%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          4,  "D",  0L, 0xFFFF) ,                               "20%容量电压"               ,5 ,ClassTypes.Normal ),  
    /* 5*/  FlashDataListItem.Create("Voltage of Capacity 30%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          6,  "D",  0L, 0xFFFF) ,                               "30%容量电压"               ,5 ,ClassTypes.Normal ), 
    /* 6*/  FlashDataListItem.Create("Voltage of Capacity 40%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          8,  "D",  0L, 0xFFFF) ,                               "40%容量电压"               ,5 ,ClassTypes.Normal ), 
    /* 7*/  FlashDataListItem.Create("Voltage of Capacity 50%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          10, "D",  0L, 0xFFFF) ,                               "50%容量电压"               ,5 ,ClassTypes.Normal ), 
    /* 8*/  FlashDataListItem.Create("Voltage of Capacity 60%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          12, "D",  0L, 0xFFFF) ,                               "60%容量电压"               ,5 ,ClassTypes.Normal ), 
    /* 9*/  FlashDataListItem.Create("Voltage of Capacity 70%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          14, "D",  0L, 0xFFFF) ,                               "70%容量电压"               ,5 ,ClassTypes.Normal ),
    /*10*/  FlashDataListItem.Create("Voltage of Capacity 80%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          16, "D",  0L, 0xFFFF) ,                               "80%容量电压"               ,5 ,ClassTypes.Normal ),
    /*11*/  FlashDataListItem.Create("Voltage of Capacity 90%",          "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          18, "D",  0L, 0xFFFF) ,                               "90%容量电压"               ,5 ,ClassTypes.Normal ),
    /*12*/  FlashDataListItem.Create("Voltage of Capacity 100%",         "mV",  FlashDataStruct.Create(Flash_367303.UInt16,          20, "D",  0L, 0xFFFF) ,                               "100%容量电压"              ,5 ,ClassTypes.Normal ),
    /*13*/  FlashDataListItem.Create("Design Capacity",                  "mAh", FlashDataStruct.Create(Flash_367303.UInt32,          22, "D",  0L, 0xFFFFFFFF) ,                           "设计容量"                  ,6 ,ClassTypes.Normal ),
    /*14*/  FlashDataListItem.Create("Full Charge Capacity",             "mAh", FlashDataStruct.Create(Flash_367303.UInt32,          26, "D",  0L, 0xFFFFFFFF) ,                           "满充容量"                  ,6 ,ClassTypes.Normal ),
    /*15*/  FlashDataListItem.Create("Cycle Threshold",                  "-",   FlashDataStruct.Create(Flash_367303.UInt32,          30, "D",  0L, 0xFFFFFFFF) ,                           "循环次数更新阈值"          ,6 ,ClassTypes.Normal ),
            };

            // Continues the page-one layout at 34, where the UInt32 at 30 ends. UInt8 fields take
            // one byte (42, 43) and Int16 fields take two (40, 44). A second run starts at 256.
            // After the UInt8 device ID at 260 come 12-byte strings and a 4-byte date:
            // Manufacturer Name at 261 plus 12 gives 273 for Manufacture Date, and 273 plus 4
            // gives 277 for Serial Number. The signed Int16 entries are limited to -32767 to
            // 32767.
            FlashPage1_1 = new BindingList<FlashDataListItem>
            {
    /*16*/  FlashDataListItem.Create("Cycle Count",                      "-",   FlashDataStruct.Create(Flash_367303.UInt16,          34, "D",  0L, 0xFFFF) ,                               "循环次数"                  ,4 ,ClassTypes.Normal ), 
    /*17*/  FlashDataListItem.Create("Learn Low Temperature",            "℃" , FlashDataStruct.Create(Flash_367303.Temper367303,   36, "0.0",0L, 0xFFFF) ,                             "禁止容量学习温度"          ,5 ,ClassTypes.Normal ),  
    /*18*/  FlashDataListItem.Create("Near FCC",                         "mAh", FlashDataStruct.Create(Flash_367303.UInt16,          38, "D",  0L, 0xFFFF) ,                               "满充容量差值"              ,5 ,ClassTypes.Normal ), 
    /*19*/  FlashDataListItem.Create("DfitterCur",                       "mA",  FlashDataStruct.Create(Flash_367303.Int16 ,          40, "D",  -32767L, 32767L) ,                          "零电流允许偏差"            ,6 ,ClassTypes.Normal ), 
    /*20*/  FlashDataListItem.Create("PowerDownDelay",                   "Sec", FlashDataStruct.Create(Flash_367303.UInt8 ,          42, "D",  0L, 0xFF) ,                                 "低功耗延时"                ,3 ,ClassTypes.Normal ),
    /*21*/  FlashDataListItem.Create("ChargeBackupDelay",                "Min", FlashDataStruct.Create(Flash_367309.UInt8 ,          43, "D",  0L, 0xFF) ,                                 "有效充电时长"              ,3 ,ClassTypes.Normal ),
    /*22*/  FlashDataListItem.Create("ChargeBackupCurrent",              "mA",  FlashDataStruct.Create(Flash_367309.Int16 ,          44, "D",  -32767L, 32767L) ,                          "充电结束电流(数据备份)"    ,6 ,ClassTypes.Normal ),
    /*23*/  FlashDataListItem.Create("RTCBackupDelay",                   "Sec", FlashDataStruct.Create(Flash_367309.UInt8 ,          46, "D",  0L, 0xFF) ,                                 "RTC数据备份延时"           ,3 ,ClassTypes.Normal ),



    /*24*/  FlashDataListItem.Create("Software Version",                 "-",   FlashDataStruct.Create(Flash_367303.Float367303,    256, "0.00", 0L, 2457L) ,                             "软件版本"                  ,4 ,ClassTypes.Normal ),
    /*25*/  FlashDataListItem.Create("Hardware Version",                 "-",   FlashDataStruct.Create(Flash_367303.Float367303,    258, "0.00", 0L, 2457L) ,                             "硬件版本"                  ,4 ,ClassTypes.Normal ),
    /*26*/  FlashDataListItem.Create("Identify Device",                  "Hex", FlashDataStruct.Create(Flash_367303.UInt8 ,          260, "X2", 0L, 0xFF) ,                                "设备ID"                    ,2 ,ClassTypes.Normal ),
    /*27*/  FlashDataListItem.Create("Manufacturer Name",                "String",FlashDataStruct.Create(Flash_367303.STRING ,       261,  "D",  0L, 100000L)  ,                          "制造商名称"                ,12,ClassTypes.Normal ),
    /*28*/  FlashDataListItem.Create("Manufacture Date",                 "Date",FlashDataStruct.Create(Flash_367303.ManufactureDate, 273, "D", 0L, 0xFFFFFFFF) ,                           "制造日期"                  ,10 ,ClassTypes.Normal ),
    /*29*/  FlashDataListItem.Create("Serial Number",                    "Hex", FlashDataStruct.Create(Flash_367303.UInt16,          277, "X4", 0L, 0xFFFF) ,                                "序列号"                    ,4 ,ClassTypes.Normal ),
    /*30*/  FlashDataListItem.Create("Device Name",                      "String",  FlashDataStruct.Create(Flash_367303.STRING,      279,  "D",  0L, 100000L)  ,                          "设备名称"                              ,12,ClassTypes.Normal ),
    /*31*/  FlashDataListItem.Create("Device Chemistry",                 "String",  FlashDataStruct.Create(Flash_367303.STRING,      291,  "D",  0L, 1000L)  ,                            "电芯材料"                              ,12,ClassTypes.Normal ),
    /*32*/  FlashDataListItem.Create("Battery Chemistry ID",             "Hex", FlashDataStruct.Create(Flash_367303.UInt16,          303, "X4", 0L, 0xFFFF) ,                                "电池化学ID"                ,4 ,ClassTypes.Normal ), 
            };

            // Page two starts at 512 and mixes field sizes with no padding. The Int32 at 523 takes
            // four bytes, so the next UInt8 sits at 527 and the one after it at 528. The last two
            // entries jump to a separate run at 2048. Over Voltage Release is limited to 31200,
            // while Over Voltage allows the full 0 to 0xFFFF.
            FlashPage2_0 = new BindingList<FlashDataListItem>
            {
    /*33*/  FlashDataListItem.Create("Over Voltage",                      "mV",   FlashDataStruct.Create(Flash_367303.UInt16,      512, "D", 0L,0xFFFF) ,                                    "过压保护电压"                ,5 ,ClassTypes.Normal ),  
    /*34*/  FlashDataListItem.Create("Over Voltage Release",              "mV",   FlashDataStruct.Create(Flash_367303.UInt16,      514, "D", 0L,31200L) ,                                    "过压保护恢复电压"            ,5 ,ClassTypes.Normal ), 
    /*35*/  FlashDataListItem.Create("Over Voltage Delay",                "500mS",FlashDataStruct.Create(Flash_367303.UInt8,       516, "D", 0L,0xFF) ,                                      "过压保护延时"                ,3 ,ClassTypes.Normal ), 
    /*36*/  FlashDataListItem.Create("Over Voltage Release Delay",        "500mS",FlashDataStruct.Create(Flash_367303.UInt8,       517, "D", 0L,0xFF) ,                                      "过压保护恢复延时"            ,3 ,ClassTypes.Normal ),
    /*37*/  FlashDataListItem.Create("Charge End Voltage",                "mV",   FlashDataStruct.Create(Flash_367303.UInt16,      518, "D", 0L,0xFFFF) ,                                    "充电截止电压"                ,5 ,ClassTypes.Normal ), 
    /*38*/  FlashDataListItem.Create("Charge End Current",                "mA",   FlashDataStruct.Create(Flash_367303.Int16,       520, "D", -32767L, 32767L) ,                              "充电截止电流"                ,6 ,ClassTypes.Normal ), 
    /*39*/  FlashDataListItem.Create("Charge End Delay",                  "Sec",  FlashDataStruct.Create(Flash_367303.UInt8,       522, "D", 0L,0xFF) ,                                      "充电截止延时"                ,3 ,ClassTypes.Normal ), 
    /*40*/  FlashDataListItem.Create("Charge Over Current",               "mA",   FlashDataStruct.Create(Flash_367303.Int32,       523, "D", -999999L,999999L) ,                             "充电过流保护电流"            ,6 ,ClassTypes.Normal ), 
    /*41*/  FlashDataListItem.Create("Charge Over Current Delay",         "500mS",FlashDataStruct.Create(Flash_367303.UInt8,       527, "D", 0L,0xFF) ,                                      "充电过流保护延时"            ,3 ,ClassTypes.Normal ), 
    /*42*/  FlashDataListItem.Create("Chg Over Curr Release Delay",       "Sec",  FlashDataStruct.Create(Flash_367303.UInt8,       528, "D", 0L,0xFF) ,                                      "充电过流自恢复延时"          ,3 ,ClassTypes.Normal ),
    /*43*/  FlashDataListItem.Create("Balance Voltage",                   "mV",   FlashDataStruct.Create(Flash_367303.UInt16,      2048, "D", 0L, 0xFFFF) ,                                  "平衡开启电压"                ,5 ,ClassTypes.Normal ), 
    /*44*/  FlashDataListItem.Create("Balance Voltage Difference",        "mV",   FlashDataStruct.Create(Flash_367303.UInt16,      2050, "D", 0L, 0xFFFF) ,                                  "平衡开启压差"                ,5 ,ClassTypes.Normal ),
            };

            // The balance entries continue at 2052 and 2054, after the two at 2048 and 2050. The
            // temperature thresholds at 1536 to 1542 use Temper367303 with the "0.0" format, so
            // they show one decimal place, and their limits are 0 to 0xFFFF. The UInt8 delays
            // follow at 1544 and 1545.
            FlashPage2_1 = new BindingList<FlashDataListItem>
            {
    /*45*/  FlashDataListItem.Create("Balance Open Current",              "mA",   FlashDataStruct.Create(Flash_367303.Int16,       2052, "D",    -32767L, 32767L) ,                         "平衡开启电流"                ,6 ,ClassTypes.Normal ), 
    /*46*/  FlashDataListItem.Create("Balance Open Delay",                "500mS",FlashDataStruct.Create(Flash_367303.UInt8,       2054, "D", 0L,0xFF) ,                                      "平衡开启延时"                ,3 ,ClassTypes.Normal ), 
    /*47*/  FlashDataListItem.Create("Charge Over Temperature",           "℃",   FlashDataStruct.Create(Flash_367303.Temper367303, 1536,"0.0",0L, 0xFFFF) ,                                  "充电高温保护温度"            ,5 ,ClassTypes.Normal ),  
    /*48*/  FlashDataListItem.Create("Charge Over Temp Release",          "℃",    FlashDataStruct.Create(Flash_367303.Temper367303, 1538,"0.0",0L, 0xFFFF) ,                                  "充电高温恢复温度"            ,5 ,ClassTypes.Normal ), 
    /*49*/  FlashDataListItem.Create("Charge Under Temperature",          "℃",    FlashDataStruct.Create(Flash_367303.Temper367303, 1540,"0.0",0L, 0xFFFF) ,                                  "充电低温保护温度"            ,5 ,ClassTypes.Normal ), 
    /*50*/  FlashDataListItem.Create("Charge Under Temp Release",         "℃",    FlashDataStruct.Create(Flash_367303.Temper367303, 1542,"0.0",0L, 0xFFFF) ,                                  "充电低温恢复温度"            ,5 ,ClassTypes.Normal ), 
    /*51*/  FlashDataListItem.Create("Temperature Protect Delay",         "Sec",  FlashDataStruct.Create(Flash_367303.UInt8,       1544, "D", 0L,0xFF) ,                                     "温度保护延时"                ,3 ,ClassTypes.Normal ),
    /*52*/  FlashDataListItem.Create("Temperature Protect Release Delay", "Sec",  FlashDataStruct.Create(Flash_367303.UInt8,       1545, "D", 0L,0xFF) ,                                     "温度保护恢复延时"            ,3 ,ClassTypes.Normal ),
            };

            // Page three starts at 768. The two Int32 over-current entries at 777 and 782 take
            // four bytes each, so the UInt8 delays after them sit at 781 and 786 rather than 779
            // and 784.
            FlashPage3_0 = new BindingList<FlashDataListItem>
            {
    /*53*/  FlashDataListItem.Create("Under Voltage",                     "mV",   FlashDataStruct.Create(Flash_367303.UInt16,       768, "D", 0L,0xFFFF) ,                                   "欠压保护电压"                ,5 ,ClassTypes.Normal ),  
    /*54*/  FlashDataListItem.Create("Under Voltage Release",             "mV",   FlashDataStruct.Create(Flash_367303.UInt16,       770, "D", 0L,31200L) ,                                   "欠压保护恢复电压"            ,5 ,ClassTypes.Normal ), 
    /*55*/  FlashDataListItem.Create("Under Voltage Delay",               "500mS",FlashDataStruct.Create(Flash_367303.UInt8,        772, "D", 0L,0xFF) ,                                     "欠压保护延时"                ,3 ,ClassTypes.Normal ), 
    /*56*/  FlashDataListItem.Create("Under Voltage Release Delay",       "500mS",FlashDataStruct.Create(Flash_367303.UInt8,        773, "D", 0L,0xFF) ,                                     "欠压保护恢复延时"            ,3 ,ClassTypes.Normal ),
    /*57*/  FlashDataListItem.Create("Discharge End Voltage",             "mV",   FlashDataStruct.Create(Flash_367303.UInt16,       774, "D", 0L,0xFFFF) ,                                   "放电截止电压"                ,5 ,ClassTypes.Normal ), 
    /*58*/  FlashDataListItem.Create("Discharge End Delay",               "Sec",  FlashDataStruct.Create(Flash_367303.UInt8,        776, "D", 0L,0xFF) ,                                     "放电截止延时"                ,3 ,ClassTypes.Normal ), 
    /*59*/  FlashDataListItem.Create("Discharge Over Current",            "mA",   FlashDataStruct.Create(Flash_367303.Int32,        777, "D", -999999L, 999999L) ,                           "放电过流保护电流"            ,7 ,ClassTypes.Normal ), 
    /*60*/  FlashDataListItem.Create("Discharge Over Curren Delay",       "500mS",FlashDataStruct.Create(Flash_367303.UInt8,        781, "D", 0L,0xFF) ,                                     "放电过流保护延时"            ,3 ,ClassTypes.Normal ), 
    /*61*/  FlashDataListItem.Create("Discharge Over Curren2",            "mA",   FlashDataStruct.Create(Flash_367303.Int32,        782, "D", -999999L,999999L) ,                            "放电过流二级保护"            ,7 ,ClassTypes.Normal ), 
    /*62*/  FlashDataListItem.Create("Discharge Over Curren2 Delay",      "125mS",FlashDataStruct.Create(Flash_367303.UInt8,        786, "D", 0L,0xFF) ,                                     "放电过流二级保护延时"        ,3 ,ClassTypes.Normal ),
    /*63*/  FlashDataListItem.Create("Detect Load Delay",                 "125mS",FlashDataStruct.Create(Flash_367303.UInt8,        787, "D", 0L,0xFF) ,                                     "负载检测延时"                ,3 ,ClassTypes.Normal ),
            };

            // The PWM frequency and the two speed ratios use the TimesInput types. They are the
            // only entries in the numbered pages with a lower limit above zero: 500 to 8000 for
            // the word at 1280, and 30 to 100 for the bytes at 1282 and 1283. The discharge
            // temperature run at 1792 has the same shape as the charge run at 1536, two bytes per
            // threshold.
            FlashPage3_1 = new BindingList<FlashDataListItem>
            {
    /*64*/  FlashDataListItem.Create("Discharge PWM Frequency",           "Hz",   FlashDataStruct.Create(Flash_367303.TimesInputWord367303,  1280, "D", 500L, 8000L) ,                      "放电PWM频率"                 ,4 ,ClassTypes.Normal ), 
    /*65*/  FlashDataListItem.Create("Slow Discharge Speed Ratio",        "%",    FlashDataStruct.Create(Flash_367303.TimesInputByte367303,  1282, "D", 30L,100L) ,                          "低速放电占空比"              ,3 ,ClassTypes.Normal ),  
    /*66*/  FlashDataListItem.Create("Fast Discharge Speed Ratio",         "%",    FlashDataStruct.Create(Flash_367303.TimesInputByte367303,  1283, "D", 30L,100L) ,                          "高速放电占空比"              ,3 ,ClassTypes.Normal ), 
    /*67*/  FlashDataListItem.Create("Discharge Over Temperature",        "℃",   FlashDataStruct.Create(Flash_367303.Temper367303,         1792,"0.0",0L, 0xFFFF) ,                         "放电高温保护温度"            ,5 ,ClassTypes.Normal ), 
    /*68*/  FlashDataListItem.Create("Discharge Over Temp Release",       "℃",    FlashDataStruct.Create(Flash_367303.Temper367303,         1794,"0.0",0L, 0xFFFF) ,                         "放电高温恢复温度"            ,5 ,ClassTypes.Normal ), 
    /*69*/  FlashDataListItem.Create("Discharge Under Temperature",       "℃",    FlashDataStruct.Create(Flash_367303.Temper367303,         1796,"0.0",0L, 0xFFFF) ,                         "放电低温保护温度"            ,5 ,ClassTypes.Normal ), 
    /*70*/  FlashDataListItem.Create("Discharge Under Temp Release",      "℃",    FlashDataStruct.Create(Flash_367303.Temper367303,         1798, "0.0",0L, 0xFFFF) ,                        "放电低温恢复温度"            ,5 ,ClassTypes.Normal ),
            };

            // Calibration constants at 2816, 2818 and 2820. VPack Gain is unsigned, and the two
            // CADC values are signed Int16 limited to -32767 to 32767.
            FlashPage4_0 = new BindingList<FlashDataListItem>
            {
    /*71*/  FlashDataListItem.Create("VPack Gain",                         "-",   FlashDataStruct.Create(Flash_367303.UInt16,         2816, "D", 0L, 0xFFFF) ,                                   "总电压增益"                  ,5 ,ClassTypes.Normal ),  
    /*72*/  FlashDataListItem.Create("CADC Gain",                          "-",   FlashDataStruct.Create(Flash_367303.Int16,          2818, "D", -32767L, 32767L) ,                              "电流增益"                    ,6 ,ClassTypes.Normal ), 
    /*73*/  FlashDataListItem.Create("CADC Zero",                          "-",   FlashDataStruct.Create(Flash_367303.Int16,          2820, "D", -32767L, 32767L) ,                              "电流偏移量"                  ,6 ,ClassTypes.Normal ), 
            };

            // The two temperature offsets follow straight on at 2822 and 2824, making a run of
            // five two-byte words starting at 2816 across this page and the one before.
            FlashPage4_1 = new BindingList<FlashDataListItem>
            {
    /*74*/  FlashDataListItem.Create("Tempe1 Offset",                      "-",   FlashDataStruct.Create(Flash_367303.Int16,          2822, "D", -32767L, 32767L) ,                              "外部温度1偏移量"             ,6 ,ClassTypes.Normal ), 
    /*75*/  FlashDataListItem.Create("Tempe2 Offset",                      "-",   FlashDataStruct.Create(Flash_367303.Int16,          2824, "D", -32767L, 32767L) ,                              "外部温度2偏移量"             ,6 ,ClassTypes.Normal ), 
            };

            // Created empty and filled by the loops below, so its items are added in rising
            // address order across the five 0x100-spaced blocks.
            FlashPageAFI = new BindingList<FlashDataListItem>()
            {   
            };

            // AFICount numbers the generated names and is never reset between loops. The first
            // block gets AlgorithmData0 to AlgorithmData23, the second AlgorithmData24 to
            // AlgorithmData47, and so on.
            int AFICount;
            // Declared outside the loops because the value i has after the last loop is used again
            // for the address of the closing AFIEnd entry.
            int i;
            AFICount = 0;
            // i steps by 4 from 0 while it is below 96. This gives 24 four-byte entries at 0x7B00,
            // 0x7B04 and so on up to 0x7B5C, covering the first 96 bytes of the block.
            for (i = 0; i < 96; i += 4)
            {
                // Every AFI entry has the AFI type, the "X" format with no fixed width, limits of
                // 0 to 0xffffffff (which fit in the long bounds) and ClassTypes.Sealed367303. The
                // UFI list below uses Unsealed367303 instead.
                FlashPageAFI.Add( FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFI,   0x7B00 + i, "X", 0L, 0xffffffff),  ClassTypes.Sealed367303) );
                // Incremented once for each item added, so it reaches 24 after this block and 96
                // after the fourth.
                AFICount++;
            }
            // Same 24-entry pattern for the block at 0x7C00, giving AlgorithmData24 to
            // AlgorithmData47 at 0x7C00 to 0x7C5C.
            for (i = 0; i < 96; i += 4)
            {
                FlashPageAFI.Add( FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFI,   0x7C00 + i, "X", 0L, 0xffffffff),  ClassTypes.Sealed367303) );
                AFICount++;
            }
            // Same pattern at 0x7D00, giving AlgorithmData48 to AlgorithmData71.
            for (i = 0; i < 96; i += 4)
            {
                FlashPageAFI.Add( FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFI,   0x7D00 + i, "X", 0L, 0xffffffff),  ClassTypes.Sealed367303) );
                AFICount++;
            }
            // Same pattern at 0x7E00, giving AlgorithmData72 to AlgorithmData95.
            for (i = 0; i < 96; i += 4)
            {
                FlashPageAFI.Add( FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFI,   0x7E00 + i, "X", 0L, 0xffffffff),  ClassTypes.Sealed367303) );
                AFICount++;
            }
            // The last block holds fewer words. i runs 0, 4 and so on up to 24, giving seven
            // entries at 0x7F00 to 0x7F18 named AlgorithmData96 to AlgorithmData102. The loop
            // exits with i equal to 28.
            for (i = 0; i < 28; i += 4)
            {
                FlashPageAFI.Add( FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFI,   0x7F00 + i, "X", 0L, 0xffffffff),  ClassTypes.Sealed367303) );
                AFICount++;
            }
            // Placed after the loop and reusing i, so its address is 0x7F00 + 28 = 0x7F1C, the
            // word right after the last loop entry. Changing the last loop's bound moves this
            // entry as well. It is the only AFIEnd entry and is named AlgorithmData103, so the
            // list holds 104 items in all.
            FlashPageAFI.Add(FlashDataListItem.Create("AlgorithmData" + AFICount.ToString(), "", FlashDataStruct.Create(Flash_367303.AFIEnd, 0x7F00 + i, "X", 0L, 0xffffffff), ClassTypes.Sealed367303));

            // UFI parameters keyed by absolute address in several runs. Chem ID sits at 0x5300,
            // followed by forty UInt16 OCV A words up to 0x5350 and forty Int16 OCV B words at
            // 0x5400 to 0x544E. A flag word followed by fifteen R_a words starts at 0x5800 and
            // again at 0x5900. Rb_Hi sits at 0x5500 and Rb_Lo at 0x6C00. Two mixed-size runs start
            // at 0x5200 and 0x5000. In the mixed runs addresses advance by field size with no
            // alignment, so the UInt8 at 0x5204 is followed by a UInt16 at 0x5205.
            FlashPageUFI = new BindingList<FlashDataListItem>
            {
            /* 0*/ FlashDataListItem.Create("Chem ID"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5300, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 1*/ FlashDataListItem.Create("OCV A 0"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5302, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 2*/ FlashDataListItem.Create("OCV A 1"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5304, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 3*/ FlashDataListItem.Create("OCV A 2"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5306, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 4*/ FlashDataListItem.Create("OCV A 3"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5308, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 5*/ FlashDataListItem.Create("OCV A 4"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x530A, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 6*/ FlashDataListItem.Create("OCV A 5"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x530C, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 7*/ FlashDataListItem.Create("OCV A 6"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x530E, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 8*/ FlashDataListItem.Create("OCV A 7"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5310, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /* 9*/ FlashDataListItem.Create("OCV A 8"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5312, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*10*/ FlashDataListItem.Create("OCV A 9"               ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5314, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*11*/ FlashDataListItem.Create("OCV A 10"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5316, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*12*/ FlashDataListItem.Create("OCV A 11"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5318, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*13*/ FlashDataListItem.Create("OCV A 12"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x531A, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*14*/ FlashDataListItem.Create("OCV A 13"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x531C, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*15*/ FlashDataListItem.Create("OCV A 14"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x531E, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*16*/ FlashDataListItem.Create("OCV A 15"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5320, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*17*/ FlashDataListItem.Create("OCV A 16"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5322, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*18*/ FlashDataListItem.Create("OCV A 17"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5324, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*19*/ FlashDataListItem.Create("OCV A 18"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5326, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*20*/ FlashDataListItem.Create("OCV A 19"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5328, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*21*/ FlashDataListItem.Create("OCV A 20"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x532A, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*22*/ FlashDataListItem.Create("OCV A 21"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x532C, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*23*/ FlashDataListItem.Create("OCV A 22"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x532E, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*24*/ FlashDataListItem.Create("OCV A 23"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5330, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*25*/ FlashDataListItem.Create("OCV A 24"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5332, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*26*/ FlashDataListItem.Create("OCV A 25"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5334, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*27*/ FlashDataListItem.Create("OCV A 26"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5336, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*28*/ FlashDataListItem.Create("OCV A 27"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5338, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*29*/ FlashDataListItem.Create("OCV A 28"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x533A, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*30*/ FlashDataListItem.Create("OCV A 29"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x533C, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*31*/ FlashDataListItem.Create("OCV A 30"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x533E, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*32*/ FlashDataListItem.Create("OCV A 31"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5340, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*33*/ FlashDataListItem.Create("OCV A 32"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5342, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*34*/ FlashDataListItem.Create("OCV A 33"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5344, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*35*/ FlashDataListItem.Create("OCV A 34"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5346, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*36*/ FlashDataListItem.Create("OCV A 35"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5348, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*37*/ FlashDataListItem.Create("OCV A 36"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x534A, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*38*/ FlashDataListItem.Create("OCV A 37"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x534C, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*39*/ FlashDataListItem.Create("OCV A 38"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x534E, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*40*/ FlashDataListItem.Create("OCV A 39"              ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5350, "X4", 0L, 0xffff),  ClassTypes.Unsealed367303),
            /*41*/ FlashDataListItem.Create("OCV B 0"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5400,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*42*/ FlashDataListItem.Create("OCV B 1"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5402,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*43*/ FlashDataListItem.Create("OCV B 2"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5404,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*44*/ FlashDataListItem.Create("OCV B 3"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5406,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*45*/ FlashDataListItem.Create("OCV B 4"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5408,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*46*/ FlashDataListItem.Create("OCV B 5"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x540A,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*47*/ FlashDataListItem.Create("OCV B 6"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x540C,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*48*/ FlashDataListItem.Create("OCV B 7"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x540E,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*49*/ FlashDataListItem.Create("OCV B 8"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5410,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*50*/ FlashDataListItem.Create("OCV B 9"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5412,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*51*/ FlashDataListItem.Create("OCV B 10"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5414,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*52*/ FlashDataListItem.Create("OCV B 11"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5416,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*53*/ FlashDataListItem.Create("OCV B 12"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5418,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*54*/ FlashDataListItem.Create("OCV B 13"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x541A,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*55*/ FlashDataListItem.Create("OCV B 14"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x541C,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*56*/ FlashDataListItem.Create("OCV B 15"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x541E,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*57*/ FlashDataListItem.Create("OCV B 16"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5420,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*58*/ FlashDataListItem.Create("OCV B 17"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5422,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*59*/ FlashDataListItem.Create("OCV B 18"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5424,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*60*/ FlashDataListItem.Create("OCV B 19"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5426,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*61*/ FlashDataListItem.Create("OCV B 20"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5428,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*62*/ FlashDataListItem.Create("OCV B 21"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x542A,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*63*/ FlashDataListItem.Create("OCV B 22"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x542C,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*64*/ FlashDataListItem.Create("OCV B 23"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x542E,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*65*/ FlashDataListItem.Create("OCV B 24"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5430,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*66*/ FlashDataListItem.Create("OCV B 25"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5432,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*67*/ FlashDataListItem.Create("OCV B 26"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5434,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*68*/ FlashDataListItem.Create("OCV B 27"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5436,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*69*/ FlashDataListItem.Create("OCV B 28"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5438,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*70*/ FlashDataListItem.Create("OCV B 29"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x543A,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*71*/ FlashDataListItem.Create("OCV B 30"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x543C,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*72*/ FlashDataListItem.Create("OCV B 31"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x543E,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*73*/ FlashDataListItem.Create("OCV B 32"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5440,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*74*/ FlashDataListItem.Create("OCV B 33"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5442,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*75*/ FlashDataListItem.Create("OCV B 34"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5444,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*76*/ FlashDataListItem.Create("OCV B 35"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5446,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*77*/ FlashDataListItem.Create("OCV B 36"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5448,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*78*/ FlashDataListItem.Create("OCV B 37"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x544A,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*79*/ FlashDataListItem.Create("OCV B 38"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x544C,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*80*/ FlashDataListItem.Create("OCV B 39"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x544E,"X4",-32768L, 32767),ClassTypes.Unsealed367303),
            /*81*/ FlashDataListItem.Create("Cell0 R_a flag"        ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5800,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*82*/ FlashDataListItem.Create("Cell0 R_a 0"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5802,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*83*/ FlashDataListItem.Create("Cell0 R_a 1"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5804,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*84*/ FlashDataListItem.Create("Cell0 R_a 2"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5806,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*85*/ FlashDataListItem.Create("Cell0 R_a 3"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5808,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*86*/ FlashDataListItem.Create("Cell0 R_a 4"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x580A,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*87*/ FlashDataListItem.Create("Cell0 R_a 5"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x580C,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*88*/ FlashDataListItem.Create("Cell0 R_a 6"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x580E,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*89*/ FlashDataListItem.Create("Cell0 R_a 7"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5810,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*90*/ FlashDataListItem.Create("Cell0 R_a 8"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5812,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*91*/ FlashDataListItem.Create("Cell0 R_a 9"           ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5814,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*92*/ FlashDataListItem.Create("Cell0 R_a 10"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5816,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*93*/ FlashDataListItem.Create("Cell0 R_a 11"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5818,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*94*/ FlashDataListItem.Create("Cell0 R_a 12"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x581A,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*95*/ FlashDataListItem.Create("Cell0 R_a 13"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x581C,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*96*/ FlashDataListItem.Create("Cell0 R_a 14"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x581E,"D", 0, 32767),   ClassTypes.Unsealed367303),
            
            /*97*/ FlashDataListItem.Create("xCell0 R_a flag"       ,"hex", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5900,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*98*/ FlashDataListItem.Create("xCell0 R_a 0"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5902,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*99*/ FlashDataListItem.Create("xCell0 R_a 1"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5904,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*100*/ FlashDataListItem.Create("xCell0 R_a 2"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5906,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*101*/ FlashDataListItem.Create("xCell0 R_a 3"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5908,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*102*/ FlashDataListItem.Create("xCell0 R_a 4"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x590A,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*103*/ FlashDataListItem.Create("xCell0 R_a 5"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x590C,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*104*/ FlashDataListItem.Create("xCell0 R_a 6"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x590E,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*105*/ FlashDataListItem.Create("xCell0 R_a 7"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5910,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*106*/ FlashDataListItem.Create("xCell0 R_a 8"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5912,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*107*/ FlashDataListItem.Create("xCell0 R_a 9"          ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5914,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*108*/ FlashDataListItem.Create("xCell0 R_a 10"         ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5916,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*109*/ FlashDataListItem.Create("xCell0 R_a 11"         ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x5918,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*110*/ FlashDataListItem.Create("xCell0 R_a 12"         ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x591A,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*111*/ FlashDataListItem.Create("xCell0 R_a 13"         ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x591C,"D", 0, 32767),   ClassTypes.Unsealed367303),
            /*112*/ FlashDataListItem.Create("xCell0 R_a 14"         ,"2^-10",FlashDataStruct.Create(Flash_367303.Int16 , 0x591E,"D", 0, 32767),   ClassTypes.Unsealed367303),
                    
            /*113*/ FlashDataListItem.Create("Rb_Hi 0"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5500,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*114*/ FlashDataListItem.Create("Rb_Hi 1"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5502,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*115*/ FlashDataListItem.Create("Rb_Hi 2"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5504,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*116*/ FlashDataListItem.Create("Rb_Hi 3"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5506,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*117*/ FlashDataListItem.Create("Rb_Hi 4"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5508,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*118*/ FlashDataListItem.Create("Rb_Hi 5"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x550A,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*119*/ FlashDataListItem.Create("Rb_Hi 6"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x550C,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*120*/ FlashDataListItem.Create("Rb_Hi 7"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x550E,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*121*/ FlashDataListItem.Create("Rb_Hi 8"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5510,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*122*/ FlashDataListItem.Create("Rb_Hi 9"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5512,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*123*/ FlashDataListItem.Create("Rb_Hi 10"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5514,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*124*/ FlashDataListItem.Create("Rb_Hi 11"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5516,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*125*/ FlashDataListItem.Create("Rb_Hi 12"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x5518,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*126*/ FlashDataListItem.Create("Rb_Hi 13"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x551A,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*127*/ FlashDataListItem.Create("Rb_Hi 14"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x551C,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*128*/ FlashDataListItem.Create("Rb_Lo 0"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C00,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*129*/ FlashDataListItem.Create("Rb_Lo 1"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C02,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*130*/ FlashDataListItem.Create("Rb_Lo 2"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C04,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*131*/ FlashDataListItem.Create("Rb_Lo 3"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C06,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*132*/ FlashDataListItem.Create("Rb_Lo 4"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C08,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*133*/ FlashDataListItem.Create("Rb_Lo 5"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C0A,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*134*/ FlashDataListItem.Create("Rb_Lo 6"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C0C,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*135*/ FlashDataListItem.Create("Rb_Lo 7"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C0E,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*136*/ FlashDataListItem.Create("Rb_Lo 8"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C10,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*137*/ FlashDataListItem.Create("Rb_Lo 9"               ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C12,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*138*/ FlashDataListItem.Create("Rb_Lo 10"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C14,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*139*/ FlashDataListItem.Create("Rb_Lo 11"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C16,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*140*/ FlashDataListItem.Create("Rb_Lo 12"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C18,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*141*/ FlashDataListItem.Create("Rb_Lo 13"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C1A,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            /*142*/ FlashDataListItem.Create("Rb_Lo 14"              ,"hex", FlashDataStruct.Create(Flash_367303.Int16  , 0x6C1C,"X4",-32768,32767),  ClassTypes.Unsealed367303),
            
            /*143*/ FlashDataListItem.Create("GaugeSwitch"           ,"mAh", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5200,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*144*/ FlashDataListItem.Create("GaugeSwitch2"          ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5202,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*145*/ FlashDataListItem.Create("Update Status"         ,"hex", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5204,"X2",0,255),         ClassTypes.Unsealed367303),
            /*146*/ FlashDataListItem.Create("V at Chg Term"         ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5205,"D", 0,5000),        ClassTypes.Unsealed367303),
            /*147*/ FlashDataListItem.Create("Avg I Last Run"        ,"mA",  FlashDataStruct.Create(Flash_367303.Int16  , 0x5207,"D",-32768,32767),   ClassTypes.Unsealed367303),
            /*148*/ FlashDataListItem.Create("Avg P Last Run"        ,"mA",  FlashDataStruct.Create(Flash_367303.Int16  , 0x5209,"D",-32768,32767),   ClassTypes.Unsealed367303),
            /*149*/ FlashDataListItem.Create("Delta Voltage"         ,"mV",  FlashDataStruct.Create(Flash_367303.Int16  , 0x520B,"D",-32768,32767),   ClassTypes.Unsealed367303),
            /*150*/ FlashDataListItem.Create("DODatEOC Delta T"      ,"0.1degC",FlashDataStruct.Create(Flash_367303.Int16, 0x520D,"D", 0,1000),      ClassTypes.Unsealed367303),
            /*151*/ FlashDataListItem.Create("T Rise"                ,"num", FlashDataStruct.Create(Flash_367303.Int16  , 0x520F,"D", 0,32767),       ClassTypes.Unsealed367303),
            /*152*/ FlashDataListItem.Create("T Time Constant"       ,"num", FlashDataStruct.Create(Flash_367303.Int16  , 0x5211,"D", 0,32767),       ClassTypes.Unsealed367303),
            /*153*/ FlashDataListItem.Create("Max IR Correct"        ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5213,"D", 0,1000),        ClassTypes.Unsealed367303),

            /*154*/ FlashDataListItem.Create("Load Select"           ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5000,"D", 0,255),         ClassTypes.Unsealed367303),
            /*155*/ FlashDataListItem.Create("Reserved_80_1"         ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5001,"D", 0,255),         ClassTypes.Unsealed367303),
            /*156*/ FlashDataListItem.Create("CellCount"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5002,"D", 0,255),         ClassTypes.Unsealed367303),
            /*157*/ FlashDataListItem.Create("CurrentFilter"         ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5003,"D", 0,255),         ClassTypes.Unsealed367303),
            /*158*/ FlashDataListItem.Create("RaVolDrop"             ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5004,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*159*/ FlashDataListItem.Create("RaCalTimer"            ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5006,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*160*/ FlashDataListItem.Create("RESB2G"                ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5008,"D", 0,255),         ClassTypes.Unsealed367303),
            /*161*/ FlashDataListItem.Create("RESG2P"                ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x500A,"D", 0,255),         ClassTypes.Unsealed367303),
            /*162*/ FlashDataListItem.Create("QmaxMaxValue"          ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x500C,"D", 0,255),         ClassTypes.Unsealed367303),
            /*163*/ FlashDataListItem.Create("RelaxOCVUpdate"        ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x500D,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*164*/ FlashDataListItem.Create("RelaxRCUpdate"         ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x500F,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*165*/ FlashDataListItem.Create("ReservedVoltage"       ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5011,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*166*/ FlashDataListItem.Create("RCFilterConstant"      ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5013,"D", 0,255),         ClassTypes.Unsealed367303),
            /*167*/ FlashDataListItem.Create("RCFilterSOCDrop"       ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5014,"D", 0,255),         ClassTypes.Unsealed367303),
            /*168*/ FlashDataListItem.Create("Max Res Factor"        ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5015,"D", 0,255),         ClassTypes.Unsealed367303),
            /*169*/ FlashDataListItem.Create("Min Res Factor"        ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5016,"D", 0,255),         ClassTypes.Unsealed367303),
            /*170*/ FlashDataListItem.Create("MaxAllowedCurrent"     ,"num", FlashDataStruct.Create(Flash_367303.Int16  , 0x5017,"D", 0,32767),       ClassTypes.Unsealed367303),
            /*171*/ FlashDataListItem.Create("Ra Filter"             ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5019,"D", 0,1000),        ClassTypes.Unsealed367303),
            /*172*/ FlashDataListItem.Create("RelaxDODUpdate"        ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x501B,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*173*/ FlashDataListItem.Create("RelaxOCVForce"         ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x501D,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*174*/ FlashDataListItem.Create("RelaxDeltaV"           ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x501F,"D", 0,255),         ClassTypes.Unsealed367303),
            /*175*/ FlashDataListItem.Create("QmaxOCVHigh"           ,"num", FlashDataStruct.Create(Flash_367303.Int16   ,0x5020,"D", 0,32767),       ClassTypes.Unsealed367303),
            /*176*/ FlashDataListItem.Create("QmaxOCVLow"            ,"num", FlashDataStruct.Create(Flash_367303.Int16   ,0x5022,"D", 0,32767),       ClassTypes.Unsealed367303),
            /*177*/ FlashDataListItem.Create("QmaxTempHigh"          ,"0.1C",FlashDataStruct.Create(Flash_367303.Int16   ,0x5024,"D",-32768,32767),   ClassTypes.Unsealed367303),
            /*178*/ FlashDataListItem.Create("QmaxTempLow"           ,"0.1C",FlashDataStruct.Create(Flash_367303.Int16   ,0x5026,"D",-32768,32767),   ClassTypes.Unsealed367303),
            /*179*/ FlashDataListItem.Create("RelaxOCVDelay"         ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5028,"D", 0,255),         ClassTypes.Unsealed367303),
            /*180*/ FlashDataListItem.Create("RCFilterFraction"      ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5029,"D", 0,255),         ClassTypes.Unsealed367303),
            /*181*/ FlashDataListItem.Create("FCCFilterConstant"     ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x502A,"D", 0,255),         ClassTypes.Unsealed367303),
            /*182*/ FlashDataListItem.Create("ResForget1"            ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x502B,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*183*/ FlashDataListItem.Create("QMaxMinQ2"             ,"%",   FlashDataStruct.Create(Flash_367303.UInt8  , 0x502D,"D", 0,255),         ClassTypes.Unsealed367303),
            /*184*/ FlashDataListItem.Create("QMaxMinQ1"             ,"%",   FlashDataStruct.Create(Flash_367303.UInt8  , 0x502E,"D", 0,255),         ClassTypes.Unsealed367303),
            /*185*/ FlashDataListItem.Create("ResForget2"            ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x502F,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*186*/ FlashDataListItem.Create("QmaxFilter"            ,"%",   FlashDataStruct.Create(Flash_367303.UInt8  , 0x5031,"D", 0,255),         ClassTypes.Unsealed367303),
            /*187*/ FlashDataListItem.Create("MaxCurrentDuration"    ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5032,"D", 0,255),         ClassTypes.Unsealed367303),
            /*188*/ FlashDataListItem.Create("MaxCurrentInterStep"   ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5033,"D", 0,255),         ClassTypes.Unsealed367303),
            /*189*/ FlashDataListItem.Create("Res Relax Time"        ,"Sec", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5035,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*190*/ FlashDataListItem.Create("DODEOCLimit"           ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5037,"D", 0,255),         ClassTypes.Unsealed367303),
            /*191*/ FlashDataListItem.Create("FCCAdjustThreshold"    ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5038,"D", 0,255),         ClassTypes.Unsealed367303),
            /*192*/ FlashDataListItem.Create("User Rate-mA"          ,"mA",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5039,"D", 2000,9000),     ClassTypes.Unsealed367303),
            /*193*/ FlashDataListItem.Create("User Rate-mW"          ,"mW",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x503B,"D", 3000,14000),    ClassTypes.Unsealed367303),
            /*194*/ FlashDataListItem.Create("Fuzzy2Max"             ,"mAh", FlashDataStruct.Create(Flash_367303.UInt8  , 0x503D,"D", 0,255),         ClassTypes.Unsealed367303),
            /*195*/ FlashDataListItem.Create("Fuzzy2Min"             ,"mWh", FlashDataStruct.Create(Flash_367303.UInt8  , 0x503E,"D", 0,255),         ClassTypes.Unsealed367303),
            /*196*/ FlashDataListItem.Create("Reserved_80_7"         ,"mWh", FlashDataStruct.Create(Flash_367303.UInt16 , 0x503F,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*197*/ FlashDataListItem.Create("RelaxAdjustDeltaSOC"    ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5041,"D", 0,255),         ClassTypes.Unsealed367303),
            /*198*/ FlashDataListItem.Create("RelaxAdjustStepSOC"    ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5042,"D", 0,255),         ClassTypes.Unsealed367303),
            /*199*/ FlashDataListItem.Create("Max Scale Back Grid"   ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5043,"D", 0,15),          ClassTypes.Unsealed367303),
            /*200*/ FlashDataListItem.Create("MaxResRatio"           ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5044,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*201*/ FlashDataListItem.Create("MinResRatio"           ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5046,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*202*/ FlashDataListItem.Create("Max Sim Rate"          ,"C/rate",FlashDataStruct.Create(Flash_367303.UInt8 , 0x5048,"D", 0,255),        ClassTypes.Unsealed367303),
            /*203*/ FlashDataListItem.Create("Min Sim Rate"          ,"C/rate",FlashDataStruct.Create(Flash_367303.UInt8 , 0x5049,"D", 0,255),        ClassTypes.Unsealed367303),
            /*204*/ FlashDataListItem.Create("Ra Max Delta"          ,"mOhm", FlashDataStruct.Create(Flash_367303.UInt16 , 0x504A,"D", 0,65535),      ClassTypes.Unsealed367303),
            /*205*/ FlashDataListItem.Create("Qmax Max Delta"        ,"%",   FlashDataStruct.Create(Flash_367303.UInt8  , 0x504C,"D", 0,100),         ClassTypes.Unsealed367303),
            /*206*/ FlashDataListItem.Create("GaugeSelectEn"         ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x504D,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*207*/ FlashDataListItem.Create("DeltaEDVSOC"           ,"%",   FlashDataStruct.Create(Flash_367303.UInt8  , 0x504F,"D", 0,255),         ClassTypes.Unsealed367303),
            /*208*/ FlashDataListItem.Create("DeltaEDVVol"           ,"mV",  FlashDataStruct.Create(Flash_367303.UInt16 , 0x5050,"D", 0,65535),       ClassTypes.Unsealed367303),
            /*209*/ FlashDataListItem.Create("RCFilterRatio"         ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5052,"D", 0,255),         ClassTypes.Unsealed367303),
            /*210*/ FlashDataListItem.Create("RFDeltaSOC1"           ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5053,"D", 0,255),         ClassTypes.Unsealed367303),
            /*211*/ FlashDataListItem.Create("RFDeltaSOC2"           ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5054,"D", 0,255),         ClassTypes.Unsealed367303),
            /*212*/ FlashDataListItem.Create("FuzzyConfig"           ,"num", FlashDataStruct.Create(Flash_367303.UInt16 , 0x5055,"X4",0,65535),       ClassTypes.Unsealed367303),
            /*213*/ FlashDataListItem.Create("CCThreshold_Gauge"     ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5057,"D", 0,255),         ClassTypes.Unsealed367303),
            /*214*/ FlashDataListItem.Create("CCThreshold_Qmax"      ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5058,"D", 0,255),         ClassTypes.Unsealed367303),
            /*215*/ FlashDataListItem.Create("CCThreshold_Ra"        ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x5059,"D", 0,255),         ClassTypes.Unsealed367303),
            /*216*/ FlashDataListItem.Create("Unknown60"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505A,"X2",0,255),         ClassTypes.Unsealed367303),
            /*217*/ FlashDataListItem.Create("Unknown61"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505B,"X2",0,255),         ClassTypes.Unsealed367303),
            /*218*/ FlashDataListItem.Create("Unknown62"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505C,"X2",0,255),         ClassTypes.Unsealed367303),
            /*219*/ FlashDataListItem.Create("Unknown63"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505D,"X2",0,255),         ClassTypes.Unsealed367303),
            /*220*/ FlashDataListItem.Create("Unknown64"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505E,"X2",0,255),         ClassTypes.Unsealed367303),
            /*221*/ FlashDataListItem.Create("Unknown65"             ,"num", FlashDataStruct.Create(Flash_367303.UInt8  , 0x505F,"X2",0,255),         ClassTypes.Unsealed367303),
            };

            // Receives the chip selector rather than the channel, and is called only after every
            // flash page list above has been assigned.
            FlashClass.Create(SelectIC.SH367303);
            // Passes ChannelIndex, the inherited member, rather than the constructor parameter
            // channelIndex. It is called before any calibration item is added below.
            Calibration367303.Create(ChannelIndex);

            // Keeps the SBS items from EnumSBSList whose caliCMD is not CaliCMD.NULL. From the
            // lists above, that takes in the ten cell voltages, Total Voltage, both external
            // temperatures and CADC Current, and leaves out RSOC, Pack Status and Battery Status.
            // ToList is needed first because ForEach is a List method.
            EnumSBSList().Where(sbs => sbs.caliCMD != CaliCMD.NULL).ToList()
                        .ForEach(x =>
                        {
                            // Each item is registered under its own calibration command, for
                            // example Cell1 Voltage under CaliVOL1. The commands in the two lists
                            // are all different, so no two items share a command.
                            Calibration.AddSBSItem(x.caliCMD, x);
                        });
            #endregion

            #region 此处特殊定义校准参数，根据协议实现方式而定
            // ZeroCurrent1 exists only as a calibration entry. It is in neither SBS0 nor SBS1,
            // uses byte 255 rather than one of the 1 to 24 used by the lists, and reads through
            // ReadSM as an SBS_Int16 value.
            SBSDataListItem ZeroCurrent1 = SBSDataListItem.Create("ZeroCurrent1", "", "mA", USB.Create(USBR_367303.ReadSM), null, CaliCMD.CaliZeroCur1, SBSDataStruct.Create(SBS_367303.SBS_Int16, (byte)255, "D", "ZeroCurrent1    "));
            // RTC reads through ReadMultiByte with the SBS_RTC type. Like ZeroCurrent1 it is in no
            // SBS list, so it reaches the calibration data only through the two calls below.
            SBSDataListItem RTC         = SBSDataListItem.Create("RTC", "", "mA", USB.Create(USBR_367303.ReadMultiByte), null, CaliCMD.CaliRTC, SBSDataStruct.Create(SBS_367303.SBS_RTC, (byte)12, "D", "RTC    "));
            // Added after the filtered registration above, so CaliZeroCur1 and CaliRTC join the
            // commands registered from the SBS lists.
            Calibration.AddSBSItem(ZeroCurrent1.caliCMD, ZeroCurrent1);
            Calibration.AddSBSItem(RTC.caliCMD, RTC);
            #endregion

            // dictData is created only when it is still null. A later construction finds it
            // already there and adds to the same dictionary.
            if (dictData == null)
            {
                dictData = new System.Collections.Generic.Dictionary<int, Data>();
            }

            // Registration is skipped when the channel key is already present. The first Data
            // object stored for a channel stays, and a later one built for the same channel is not
            // added. Without this check, Dictionary.Add would throw ArgumentException on the
            // repeated key.
            if (!dictData.Keys.Contains(channelIndex))
                dictData.Add(channelIndex, this);
        }

        /// <summary>
        /// Fills dictCMD with nineteen control codes and their display names, then copies them into
        /// Control0 as one ControlCMDList per code. Both members are replaced rather than added to,
        /// so each call leaves exactly these nineteen entries.
        /// </summary>
        private void ControlCMDInitial()
        {
            // A new dictionary on every call keeps the Add calls below from throwing on keys left
            // over from an earlier call.
            dictCMD = new System.Collections.Generic.Dictionary<ushort, string>();

            // Keys are ushort control codes. Codes 0x0000 to 0x0005 are consecutive, 0x0006 is not
            // in the table, and the rest run on up to 0x0074. Adding a code that is already
            // present makes Dictionary.Add throw ArgumentException.
            dictCMD.Add(0x0000, "ControlStatus");
            dictCMD.Add(0x0001, "Device Type");
            dictCMD.Add(0x0002, "SW Version");
            dictCMD.Add(0x0003, "HW Version");
            dictCMD.Add(0x0004, "DF Checksum");
            dictCMD.Add(0x0005, "POR Count");
            dictCMD.Add(0x0007, "Control Prev Input");
            // 0x0010 to 0x0016 are seven set and clear commands. Each clear code comes straight
            // after its set code, except Set Fullsleep, which has no clear partner in this table.
            dictCMD.Add(0x0010, "Set Fullsleep");
            dictCMD.Add(0x0011, "Set Hibernate");
            dictCMD.Add(0x0012, "Clr Hibernate");
            dictCMD.Add(0x0013, "Set Shutdown");
            dictCMD.Add(0x0014, "Clr Shutdown");
            dictCMD.Add(0x0015, "Set HDQINT");
            dictCMD.Add(0x0016, "Clr HDQINT");
            // Like every entry here, 0x0020 and 0x0021 only store display text; building this
            // table sends nothing to the device.
            dictCMD.Add(0x0020, "Seal Device");
            dictCMD.Add(0x0021, "Gauge Enable");
            dictCMD.Add(0x0041, "Device Reset");
            dictCMD.Add(0x0073, "E2ROM State");
            dictCMD.Add(0x0074, "RAM State");

            // Created once the dictionary is complete, so it can be filled in a single pass.
            Control0 = new System.Collections.Generic.List<ControlCMDList>();

            // Walks dictCMD.Keys and looks each name up again by key. Control0 therefore follows
            // the dictionary's enumeration order, not an explicit sort by code.
            foreach(ushort key in dictCMD.Keys)
            {
                // Each ControlCMDList pairs a code with its name, for example 0x0041 with "Device
                // Reset".
                Control0.Add(new ControlCMDList(key, dictCMD[key]));
            }
        }
    }
}
