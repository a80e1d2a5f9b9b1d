/*
 * Declares shared enums, delegate types, an interface and a constants class, spread over several
 * namespaces, with no executable logic. Most enums leave their values implicit, so each member's
 * number is its position in the list. Inserting, removing or reordering a member changes every
 * later value. Several enums come in pairs with 367303 and 367309 suffixes, matching members of
 * SelectIC. Some pairs line up value for value and others split apart partway, as traced below.
 * The delegates fix the callback signatures for status text, progress and bit-array updates.
 */
using System;
using System.Windows.Forms;


namespace Fennovel.BP.DataStruct
{
    #region "Flags Token"
    /// <summary>
    /// Implicit values: Normal is 0, OutRange 1, ValueChangeFail 2, so a default-initialised field
    /// reads as Normal.
    /// </summary>
    public enum FlashUpdateStatus
    {
        Normal,
        OutRange,
        ValueChangeFail
    }
    /// <summary>
    /// Reserved is 0 and Normal 1, so a default FlagBitState is Reserved, not Normal.
    /// </summary>
    internal enum FlagBitState
    {
        Reserved,
        Normal
    }
    /// <summary>
    /// Check is 1, Warn 2 and CheckandWarn 3, which equals Check | Warn, so HasFlag(Check) and
    /// HasFlag(Warn) are both true for CheckandWarn; NULL is 0, so HasFlag(NULL) is true for every
    /// value.
    /// </summary>
    [Flags]
    public enum FlashCheckOption
    {
        NULL,
        Check,
        Warn,
        CheckandWarn
    }
    /// <summary>
    /// Values are 0, 1, 2 and 4, each non-zero member a single bit, so members combine with |
    /// without overlap; for example Normal | Unsealed367303 is 5.
    /// </summary>
    [Flags]
    public enum ClassTypes
    {
        NULL,
        Normal,
        Sealed367303,
        /// <summary>
        /// The explicit 4 skips 3, which is the bit union Normal | Sealed367303.
        /// </summary>
        Unsealed367303 = 4
    }
    /// <summary>
    /// Values run from NULL 0 to Updated 3 in declaration order.
    /// </summary>
    public enum ClassStatus
    {
        NULL,
        Cleared,
        Selected,
        Updated
    }
    /// <summary>
    /// The BitArray is passed by ref, so a handler may assign a new BitArray and the caller's
    /// variable then refers to it.
    /// </summary>
    internal delegate void WRITEBitTData(ref System.Collections.BitArray bitarray);
    /// <summary>
    /// R is 0 and W 1; RW and RamRead are both 2 and so are the same value: a test against
    /// ACCESS.RW also matches RamRead, a switch cannot hold separate cases for both, and ToString
    /// on 2 yields only one of the two names.
    /// </summary>
    public enum ACCESS
    {
        R,
        W,
        RW = 2,
        RamRead = 2
    }
    /// <summary>
    /// Signed is 1, Unsigned 2 and Unsupported 4; All is 3, the union Signed | Unsigned only, so
    /// All.HasFlag(Unsupported) is false.
    /// </summary>
    [Flags()]
    public enum SignedFlag
    {
        Signed = 1,
        Unsigned = 2,
        Unsupported = 4,
        All = 3
    }

    #endregion

    #region "Form1-SBS"
    /// <summary>
    /// Flash参数类型枚举
    /// </summary>
    public enum Flash_367303
    {
        /// <summary>
        /// Implicit values run from NULL 0 to RTC36730X 22, so the order of these lines defines the
        /// codes.
        /// </summary>
        NULL,
        Int32,
        ANSII,
        Int8,
        Int16,
        UInt32,
        UANSII,
        UInt8,
        UInt16,
        Float,
        /// <summary>
        /// Both this enum and Flash_367309 have Float at 9 and their Temper member at 10, but from
        /// 11 on they split: 11 is PackGain367303 here and STRING there, and STRING is 15 here, so
        /// a number cast from one enum to the other names a different type past 10.
        /// </summary>
        Temper367303,
        PackGain367303,
        CCGain367303,
        CCDandband,
        Password,
        STRING,
        AFI,
        AFIEnd,
        ManufactureDate,
        TimesInputByte367303,
        TimesInputWord367303,
        Float367303,
        RTC36730X
    }

    /// <summary>
    /// Shares NULL through Float (0 to 9) with Flash_367303 and ends at RTC36730X 14, a name whose
    /// value is 22 in Flash_367303.
    /// </summary>
    public enum Flash_367309
    {
        NULL,
        Int32,
        ANSII,
        Int8,
        Int16,
        UInt32,
        UANSII,
        UInt8,
        UInt16,
        Float,
        Temper367309,
        STRING,
        ManufactureDate,
        Float367309,
        RTC36730X,
    }

    /// <summary>
    /// SBS参数类型枚举
    /// </summary>
    public enum SBS_367303
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// SBS_Control is 1 and SBS_RTC 9 both here and in SBS_367309, so the first ten codes agree
        /// between the two enums; the members that follow, SBS367303RamRead at 10 through
        /// SBS367303_Group47 at 20, exist only in this one.
        /// </summary>
        SBS_Control,
        SBS_ControlCMD,
        SBS_ControlCMD32,
        SBS_UInt16,
        SBS_Int16,
        SBS_Int32,
        SBS_UInt32,
        SBS_Temperature,
        SBS_RTC,
        SBS367303RamRead,
        SBS367303_GroupRa,
        SBS367303_Group12,
        SBS367303_Group20,
        SBS367303_Group23,
        SBS367303_Group30,
        SBS367303_Group37,
        SBS367303_Group38,
        SBS367303_Group39,
        SBS367303_Group46,
        SBS367303_Group47,

    }

    public enum SBS_367309
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        SBS_Control,
        SBS_ControlCMD,
        SBS_ControlCMD32,
        SBS_UInt16,
        SBS_Int16,
        SBS_Int32,
        SBS_UInt32,
        SBS_Temperature,
        SBS_RTC
    }

    #endregion

    #region "Form6-Calibration"
    /// <summary>
    /// Implicit codes run from NULL 0 to CaliRTC 23; the voltage members are not in numeric order,
    /// with CaliVOL4 to CaliVOL10 taking 13 to 19 and CaliVOL1 to CaliVOL3 taking 20 to 22.
    /// </summary>
    public enum CaliCMD
    {
        NULL,
        CaliCUR1,
        CaliCUR1Int16,
        CaliCUR2,
        CaliCUR2Int16,
        CaliZeroCur1,
        CaliZeroCur2,
        CaliVOLTotal,
        CaliCellVolt,
        CaliBOR,
        CaliTemp1,
        CaliTemp2,
        CaliTemp3,
        CaliVOL4,
        CaliVOL5,
        CaliVOL6,
        CaliVOL7,
        CaliVOL8,
        CaliVOL9,
        CaliVOL10,
        CaliVOL1,
        CaliVOL2,
        CaliVOL3,
        CaliRTC
    }
    #endregion

    #region "Enum ModeModbus Big2LittleEndian"
    /// <summary>
    /// Big is 0 and Little 1, so an uninitialised field of this type reads as Big.
    /// </summary>
    public enum BIGLITTLEEDEN { Big, Little };
    #endregion
    #region USB画面状态定义-USB Text
    internal enum FlashValueStatus { NULL, OK, Err }
    /// <summary>
    /// The BitArray is passed without ref, so a handler can change its bits but cannot replace the
    /// caller's array, unlike WRITEBitTData.
    /// </summary>
    internal delegate void SETBITARRAY(System.Collections.BitArray bitArray, string str);
    #endregion
}
namespace Fennovel.BP.DeviceFirmwareUpdate.SH367303
{
    #region "DFU-IAP"
    /// <summary>
    /// IAP编程命令枚举
    /// </summary>
    public enum IAPCMD367303
    {
        /// <summary>
        /// Null State.
        /// </summary>
        NULL,
        /// <summary>
        /// Enter IAP Mode.
        /// </summary>
        EnterIAP,
        /// <summary>
        /// Continues the implicit sequence after EnterIAP 1: Erase 2, Program 3, BlankCheck 4,
        /// Checksum 5, Read4Byte 6, ReadFlash 7, Reset 8.
        /// </summary>
        Erase, Program, BlankCheck, Checksum, Read4Byte, ReadFlash, Reset
    }
    #endregion
}

namespace Fennovel.BP.DeviceFirmwareUpdate
{
    #region "DFU"
    public enum FlashConEnum
    {
        Code,
        E2Rom
    }
    #endregion
}
namespace Fennovel.BP.USBCOM
{
    #region 组合命令类型 Hub
    /// <summary>
    /// Every member takes an int channel first and returns a bool; the getters hand back results
    /// through out or ref parameters, and the two buffer getters take an offset and a length into
    /// the caller's array.
    /// </summary>
    internal interface IHUB
    {
        /// <summary>
        /// 设置HUB通道CMD.
        /// </summary>
        /// <param name="channel">Channel number in HUB.</param>
        /// <param name="cmd">See Protrol enum.</param>
        /// <param name="isChosen"></param>
        /// <param name="bufferOffset"></param>
        bool SetHUB_SelectionList(int channel, uint cmd, bool isChosen, ushort bufferOffset);

        /// <summary>
        /// 设置HUB通道开或者关.
        /// </summary>
        /// <param name="channel">Start at 0</param>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        bool SetHUB_ChannelOnoff(int channel, bool isOpen);

        /// <summary>
        /// 设置HUB通道TWI模式协议使用的地址参数.
        /// </summary>
        /// <param name="channel">Start at 0</param>
        /// <param name="twiadr">Twi address.</param>
        /// <returns></returns>
        bool SetHUB_TWIADR(int channel, byte twiadr);

        /// <summary>
        /// 设置HUB通道通信模块.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="mod1"></param>
        /// <returns></returns>
        bool SetHUB_COMMode(int channel, Modbus.MODBUS mod1);

        /// <summary>
        /// 查询HUB通道通信状态.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        bool GetHUB_Status(int channel);

        /// <summary>
        /// 读取HUB通道选择器的CRC code.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="CRC1">Returns CRC value.</param>
        /// <returns></returns>
        bool GetHUB_SelectionCRC(int channel, out uint CRC1);

        /// <summary>
        /// Select选择器buffer
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="addr"></param>
        /// <param name="buf"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        bool GetHUB_SelectionBuffer(int channel, int addr, ref bool[] buf, int offset, int len);

        /// <summary>
        /// Buffer缓冲区实际采集的数据
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="addr"></param>
        /// <param name="buf"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        bool GetHUB_ChanBuffer(int channel, int addr, ref byte[] buf, int offset, int len);
    }
    #endregion
    namespace Modbus
    {
        #region "USB通讯-Modbus-枚举-HUB&MOD-类型"
        public enum MODBUS
        {
            /// <summary>
            /// NULL 0, HDQMODE 1, TWIMODE 2, UARTMODE 3; IHUB.SetHUB_COMMode takes one of these per
            /// channel.
            /// </summary>
            NULL, HDQMODE, TWIMODE, UARTMODE
        }
        public enum HUBType
        {
            NULL, SmartTools, MassTools, UARTPorts
        }
        #endregion
        namespace BulkCOM
        {
            #region "USB通讯-Bulk-命令类型"
            public enum BulkCMDType
            {
                /// <summary>
                /// Thirteen codes from ReadStatus 0 to WriteBufNoInc 12; the read members hold 3 to
                /// 8 and the write members 9 to 12.
                /// </summary>
                ReadStatus, ReadSpoolerBuf, SetModbus, ReadByte, ReadWord, ReadBufInc, ReadBufNoInc, ReadBufIncNoCMD, ReadBufNoIncNoCMD, WriteByte, WriteWord, WriteBufInc, WriteBufNoInc
            }
            namespace DeviceFirmwareUpdate
            {
                public enum BulkDFUCMD
                {
                    /// <summary>
                    /// NULL 0 through Done 6, in the order listed.
                    /// </summary>
                    NULL, ReadFWVer, ReadBootVer, FWErase, FWProgram, FWRead, Done
                }
            }
            #endregion
        }
    }
    namespace Protrol
    {
        #region 器件特定的命令枚举
        internal enum ProtR_367303
        {
            /// <summary>
            /// ProtR_367303 and ProtR_367309 list the same twelve members after NULL in the same
            /// order, so equal names carry equal values, from ReadSM 1 to ReadCalibreate 12.
            /// </summary>
            NULL, ReadSM, ReadControl, ReadConStatus, ReadWorkS, ReadCMD, Read32Byte, ReadMultiByte, WriteMultiReadMulti, ReadDFValue, ReadDFClass, ReadClass, ReadCalibreate
        }

        internal enum ProtR_367309
        {
            NULL, ReadSM, ReadControl, ReadConStatus, ReadWorkS, ReadCMD, Read32Byte, ReadMultiByte, WriteMultiReadMulti, ReadDFValue, ReadDFClass, ReadClass, ReadCalibreate
        }


        internal enum ProtW_367303
        {
            /// <summary>
            /// Same layout as ProtW_367309, from WriteSM 1 to WriteMultiByteNoCRC 10.
            /// </summary>
            NULL, WriteSM, WriteControl, WriteCMD, Write32Byte, WriteMultiByte, WriteDFValue, WriteDFClass, WriteClass, WriteCalibreate, WriteMultiByteNoCRC
        }

        internal enum ProtW_367309
        {
            NULL, WriteSM, WriteControl, WriteCMD, Write32Byte, WriteMultiByte, WriteDFValue, WriteDFClass, WriteClass, WriteCalibreate, WriteMultiByteNoCRC
        }
        #endregion
    }
}
namespace Fennovel.BP.GUI
{
    #region "TIMER-GUIDefine"
    internal delegate void SCANTASK();
    #endregion
}
namespace Fennovel.BP
{
    /// <summary>
    /// 界面切换枚举.
    /// </summary>
    public enum FormType
    {
        NULL, FormSBS, FormFlash, FormBackUp, FormCalibrate, FormPRO, FormAFE
    }
}
namespace Fennovel.BP
{
    /// <summary>
    /// Select IC Mode.
    /// </summary>
    public enum SelectIC
    { NULL, SH367303, SH367305, SH367306, SH367309, SH39F003, SH39F004, SH39F005 }
}

namespace Fennovel.BP
{
    #region "声明型打印委托"
    public delegate void SBSTASK_SETSTR(string str);
    public delegate void SETSTATUS(string str);
    public delegate void GETSTATUS(string str);
    public delegate void SETUSBSTATUS(int ChannelIndex, string str);
    /// <summary>
    /// The index and length are fixed as long here, while ProgressBarNotify&lt;T&gt; takes both as
    /// its type argument T.
    /// </summary>
    public delegate void PROGRESSBAR_SETVALUE(long Index, long len);
    public delegate void UPDATEWINFORMGUI();
    public delegate void ProgressBarNotify<T>(T Index, T Len);


    public enum LANGUAGE
    {
        ENGLISH_US,
        CHINESE_SIMPLIFIED
    }
    /// <summary>
    /// Unlike the void string callbacks above, a LabelTextNotify handler returns a bool to its
    /// caller.
    /// </summary>
    public delegate bool LabelTextNotify(string str);
    #endregion
    /// <summary>
    /// 通讯线路选择
    /// </summary>
    public enum COMMLINE
    {
        SINGLE,
        DOUBLE
    }
    /// <summary>
    /// 状态栏显示文字
    /// </summary>
    internal static class StatusBar_Info
    {
        /// <summary>
        /// Being const, these strings are copied into the code that uses them at compile time, so a
        /// changed text takes effect only after that code is rebuilt.
        /// </summary>
        public const string USB_CONNECTED = "USB Connected";
        public const string USB_DISCONNECTED = "USB Disconnected";
        public const string USB_CONNECTED_SMBUS_ERROR = "Target Board Not Responding";
    }

    #region "USB读写命令枚举"
    public enum USBR_367303
    {
        /// <summary>
        /// USBR_367303 and USBR_367309 declare identical member lists, so a name has the same value
        /// in both; for example ReadFlashValue is 10.
        /// </summary>
        NULL, ReadSM, ReadControl, RWConsAtom, ReadByte, ReadMultiByte, ReadMultiByteNoInc, ReadInt32, WriteMultiReadMulti, ReadFlashClass, ReadFlashValue, ReadRam32Byte, ReadBackUp
    }

    public enum USBR_367309
    {
        NULL, ReadSM, ReadControl, RWConsAtom, ReadByte, ReadMultiByte, ReadMultiByteNoInc, ReadInt32, WriteMultiReadMulti, ReadFlashClass, ReadFlashValue, ReadRam32Byte, ReadBackUp
    }

    public enum USBW_367303
    {
        /// <summary>
        /// Identical to USBW_367309; WriteMultiByte is 4 and WriteFlashValue 10.
        /// </summary>
        NULL, WriteSM, WriteControl, WriteByte, WriteMultiByte, WriteMultiByteNoCRC, WriteMultiByteNoCheckSum, WriteMultiByteNoInc, WriteMultiByteSep, WriteFlashClass, WriteFlashValue
    }

    public enum USBW_367309
    {
        NULL, WriteSM, WriteControl, WriteByte, WriteMultiByte, WriteMultiByteNoCRC, WriteMultiByteNoCheckSum, WriteMultiByteNoInc, WriteMultiByteSep, WriteFlashClass, WriteFlashValue
    }
    #endregion
}
