/*
 * Base type for SBS register entries: each carries a command byte, display format, access mode,
 * value and raw byte buffer. Create builds a template through the private constructor, then the
 * SBS_367303 or SBS_367309 switch wraps it in the matching subclass, which copies its fields.
 * Templates take a running hub offset and the current channel index from static counters, so
 * Init(index) has to run before a channel's entries are created. Init also adds one slot per
 * channel to static string and number lists, which the setters, getters and SetStaticVariables
 * index by ChannelIndex. Decoded text flows from GetStringFromBuffer to the registered callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// SBS协议结构关系母体（虚构）  2012.11.2
    /// </summary>
    class SBSDataStruct : BasicTuple
    {
        protected const int XDATAClass59 = 706;

        protected const int XDATAClass66 = 720;

        protected const int XDATAClass80 = 608;

        protected const int XDATAClass82 = 386;

        protected const int XDATAClass83 = 1056;

        protected const int XDATAClass84 = 1138;

        protected const int XDATAClass85 = 800;

        protected const int XDATAClass88 = 768;

        protected const int XDATAClass89 = 1024;

        protected const int XDATAClass100 = 928;

        protected const int XDATAClass101 = 960;

        protected const int XDATAClass102 = 1232;

        protected const int XDATAClass103 = 992;

        protected const int XDATAClass108 = 832;

        protected const int Block20Addr = 384;

        protected const int Block23Addr = 480;

        protected const int Block30Addr = 704;

        protected const int Block37Addr = 928;

        protected const int Block38Addr = 960;

        protected const int Block39Addr = 992;

        protected const int Block46Addr = 1216;

        protected const int Block47Addr = 1248;
        /// <summary>
        /// GetHUBCommand widens this byte. The control-command subclasses OR in 0x01000000.
        /// </summary>
        public readonly byte Command;
        public readonly string Formatter;

        public readonly ACCESS n_Access;
        /// <summary>
        /// The runtime type of the decoded value depends on the subclass (UInt16 or UInt32).
        /// SetStaticVariables unboxes it by command, so the boxed type must match that cast.
        /// </summary>
        protected object nValue;

        protected readonly object n_MinValue;
        protected readonly object n_MaxValue;

        public readonly string s_LogName;
        /// <summary>
        /// Offset of this entry in the channel's layout, taken from nextHubOffset, which then grows
        /// by GetBufferLength. The template is a plain SBSDataStruct, so the step is 2 per entry.
        /// After Init, three entries get 0, 2 and 4, even if a later one becomes a 4-byte type.
        /// </summary>
        public readonly int HubOffset;
        private static int nextHubOffset;
        /// <summary>
        /// Raw register bytes, read by the subclasses most significant byte first.
        /// </summary>
        protected byte[] buffer;

        public readonly int ChannelIndex;
        /// <summary>
        /// Set by Init and copied into each new template's ChannelIndex.
        /// </summary>
        private static int CurrentChanIndex;

        /// <summary>
        /// Callbacks given (ChannelIndex, decoded text) after each decode, such as SetCurrent or
        /// SetVoltage.
        /// </summary>
        protected List<Action<int, string>> actionSetValue;

        /// <summary>
        /// One text slot per channel, indexed by ChannelIndex. Init appends an empty string to each
        /// list.
        /// </summary>
        static List<string> str_Current;
        static List<string> str_Voltage;
        static List<string> str_Temperature1;
        static List<string> str_Temperature2;
        static List<string> str_Temperature3;
        static List<string> str_SBSSOC;
        static List<string> str_SBSBatteryStatus;

        /// <summary>
        /// The lists are created only once. Later Init calls only append slots.
        /// </summary>
        static bool staticInitFlag = false;

        /// <summary>
        /// Per-channel numbers, one slot per Init call, each starting at 0.
        /// </summary>
        protected static List<int> FilteredFCC;
        protected static List<int> FilteredRC;
        protected static List<int> RemainingCapacity;//新增6月4
        protected static List<int> FullChargeCapacity;

        protected static List<int> FilteredFCE;
        protected static List<int> FilteredRE;
        protected static List<int> RemainingEnergy;//新增6月4
        protected static List<int> FullChargeEnergy;
        protected static List<UInt16> WorkStatus;
        protected static List<UInt16> Flags;
        protected static List<UInt16> ControlStatus;
        protected static List<UInt16> ShutdownFlag;
        protected static List<UInt16> BTPFlag;
        protected static List<UInt32> BatteryStatus;
        protected static List<UInt16> CycleCount;
        protected static List<UInt16> RaCyCnt;
        protected static List<UInt16> SELog;
        protected static List<UInt16> LifeTimeEn;
        protected static List<UInt16> LTTimer;
        protected static List<int> Voltage;
        protected static List<int> Current;
        protected static List<double> Temperature;


        ///空构造体
        public SBSDataStruct()
        {
            Command = 0;
            n_Access = ACCESS.R;
            nValue = null;
            n_MinValue = null;
            n_MaxValue = null;
            this.s_LogName = "";
            buffer = null;
        }

        /// <summary>
        /// Chains to the empty constructor, then copies every field. The buffer array and callback
        /// list are shared by reference with data1.
        /// </summary>
        public SBSDataStruct(SBSDataStruct data1)
            : this()
        {
            Command = data1.Command;
            Formatter = data1.Formatter;
            n_Access = data1.n_Access;
            nValue = data1.nValue;
            n_MaxValue = data1.n_MaxValue;
            n_MinValue = data1.n_MinValue;
            s_LogName = data1.s_LogName;
            buffer = data1.buffer;

            HubOffset = data1.HubOffset;
            ChannelIndex = data1.ChannelIndex;
            actionSetValue = data1.actionSetValue;
        }


        /// <summary>
        /// Only this constructor advances nextHubOffset and reads CurrentChanIndex. The copy
        /// constructor carries those values over instead.
        /// </summary>
        private SBSDataStruct(byte nCommand, string sFmt, ACCESS nAccess, object nMinValue, object nMaxValue, List<Action<int, string>> action, string sLogName)
        {
            Command = nCommand;
            Formatter = sFmt;
            n_Access = nAccess;
            nValue = null;
            n_MinValue = nMinValue;
            n_MaxValue = nMaxValue;
            this.s_LogName = sLogName;

            HubOffset = nextHubOffset;
            nextHubOffset += GetBufferLength();
            ChannelIndex = CurrentChanIndex;
            actionSetValue = action;
        }


        /// <summary>
        /// The shorter overloads default to no callbacks and, in the shortest one, to read-only
        /// access. Min and max values are always null here.
        /// </summary>
        public static SBSDataStruct Create(SBS_367303 type, byte nCommand, String sFmt, ACCESS nAccess, List<Action<int, string>> action, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, nAccess, null, null, action, LogName));
        }

        public static SBSDataStruct Create(SBS_367303 type, byte nCommand, String sFmt, ACCESS nAccess, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, nAccess, null, null, null, LogName));
        }

        public static SBSDataStruct Create(SBS_367303 type, byte nCommand, string sFmt, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, ACCESS.R, null, null, null, LogName));
        }

        public static SBSDataStruct Create(SBS_367309 type, byte nCommand, String sFmt, ACCESS nAccess, List<Action<int, string>> action, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, nAccess, null, null, action, LogName));
        }

        public static SBSDataStruct Create(SBS_367309 type, byte nCommand, String sFmt, ACCESS nAccess, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, nAccess, null, null, null, LogName));
        }

        public static SBSDataStruct Create(SBS_367309 type, byte nCommand, string sFmt, string LogName)
        {
            return Create(type, new SBSDataStruct(nCommand, sFmt, ACCESS.R, null, null, null, LogName));
        }

        /// <summary>
        /// NULL ignores data1 and returns an empty entry with Command 0 and read access. Building
        /// data1 has still advanced the hub offset. An unknown code throws.
        /// </summary>
        public static SBSDataStruct Create(SBS_367303 type, SBSDataStruct data1)
        {
            switch (type)
            {
                case SBS_367303.NULL:
                    return new SBSDataStruct();
                case SBS_367303.SBS_Control:
                    return new SBS_Control367303(data1);
                case SBS_367303.SBS_Int16:
                    return new SBS_Int16(data1);
                case SBS_367303.SBS_Int32:
                    return new SBS_Int32(data1);
                case SBS_367303.SBS_UInt16:
                    return new SBS_UInt16(data1);
                case SBS_367303.SBS_UInt32:
                    return new SBS_UInt32(data1);
                case SBS_367303.SBS_ControlCMD:
                    return new SBS_ControlCMD(data1);
                case SBS_367303.SBS_ControlCMD32:
                    return new SBS_ControlCMD32(data1);
                case SBS_367303.SBS_Temperature:
                    return new SBS_Temperature(data1);
                case SBS_367303.SBS_RTC:
                    return new SBS_RTC(data1);

                case SBS_367303.SBS367303RamRead:
                    return new SBS367303RamRead(data1);
                case SBS_367303.SBS367303_GroupRa:
                    return new SBS367303Group_Ra(data1);
                case SBS_367303.SBS367303_Group12:
                    return new SBS367303Group_TrueSBS(data1);
                case SBS_367303.SBS367303_Group20:
                    return new SBS367303Group_GaugeConfig(data1);
                case SBS_367303.SBS367303_Group23:
                    return new SBS367303Group_Jeita(data1);
                case SBS_367303.SBS367303_Group30:
                    return new SBS367303Group_BlackBox(data1);
                case SBS_367303.SBS367303_Group37:
                    return new SBS367303Group_QmaxFlag(data1);
                case SBS_367303.SBS367303_Group38:
                    return new SBS367303Group_DODGrid(data1);
                case SBS_367303.SBS367303_Group39:
                    return new SB367303Group_Tout(data1);
                case SBS_367303.SBS367303_Group46:
                    return new SBS367303Group_CoulombOffset(data1);
                case SBS_367303.SBS367303_Group47:
                    return new SBS367303Group_Estart(data1);
                default:
                    throw new Exception("Wrong SBS-Type Code!");
            }
        }

        /// <summary>
        /// Maps only the ten basic types; any other code throws.
        /// </summary>
        public static SBSDataStruct Create(SBS_367309 type, SBSDataStruct data1)
        {
            switch (type)
            {
                case SBS_367309.NULL:
                    return new SBSDataStruct();
                case SBS_367309.SBS_Control:
                    return new SBS_Control367309(data1);
                case SBS_367309.SBS_Int16:
                    return new SBS_Int16(data1);
                case SBS_367309.SBS_Int32:
                    return new SBS_Int32(data1);
                case SBS_367309.SBS_UInt16:
                    return new SBS_UInt16(data1);
                case SBS_367309.SBS_UInt32:
                    return new SBS_UInt32(data1);
                case SBS_367309.SBS_ControlCMD:
                    return new SBS_ControlCMD(data1);
                case SBS_367309.SBS_ControlCMD32:
                    return new SBS_ControlCMD32(data1);
                case SBS_367309.SBS_Temperature:
                    return new SBS_Temperature(data1);
                case SBS_367309.SBS_RTC:
                    return new SBS_RTC(data1);
                default:
                    throw new Exception("Wrong SBS-Type Code!");
            }
        }

        protected override byte GetCommand()
        {
            return this.Command;
        }

        /// <summary>
        /// For example, command 0x0B gives 0x0000000B, which is what SetStaticVariables matches.
        /// </summary>
        public virtual UInt32 GetHUBCommand()
        {
            return (UInt32)(this.Command);
        }

        public virtual UInt16 GetBufferLength()
        {
            return 2;
        }

        protected override ACCESS GetAccess()
        {
            return this.n_Access;
        }

        protected override object GetValue()
        {
            return nValue;
        }

        protected override void SetValue(object value)
        {
            nValue = value;
        }

        public void SetBuffer(ref byte[] buffer)
        {
            this.buffer = buffer;
        }

        /// <summary>
        /// The bytes are reversed because BitArray puts bit 0 at the low bit of its first byte. For
        /// buffer {0x12,0x34} the reversed {0x34,0x12} makes bits 0 to 15 match the value 0x1234.
        /// </summary>
        public override BitArray GetValueBitwise()
        {
            return new BitArray(buffer.Reverse().ToArray());
        }

        public override string GetStringFromBuffer(byte[] buf)
        {
            // The buffer is cleared first and then filled from buf. For a 4-byte buffer and buf
            // {AA,BB}, it becomes {AA,BB,00,00}. Extra input bytes are dropped.
            Array.Clear(buffer, 0, buffer.Length);
            Array.Copy(buf, buffer, Math.Min(buf.Length, buffer.Length));

            //转字符串
            var str = GetStringFromValue();

            //更新静态变量
            if (actionSetValue != null)
            {
                actionSetValue.ForEach(fun => {
                    fun(ChannelIndex, str);
                });
            }
            
            return str;
        }


        public virtual SignedFlag GetSignedFlag()
        {
            return SignedFlag.Unsigned;
        }

        /// <summary>
        /// nValue is reset to n_MinValue only if it held a value. Every Create path sets n_MinValue
        /// to null, so it ends up null.
        /// </summary>
        public override void ClrRam()
        {
            if (nValue != null)
                nValue = this.n_MinValue;
            Array.Clear(buffer, 0, buffer.Length);
        }



        /// <summary>
        /// init for hubrd
        /// </summary>
        public static void Init(int index)
        {
            nextHubOffset = 0;

            CurrentChanIndex = index;
            InitStaticVariable();

            if(str_Current == null)
                str_Current = new List<string>();
            str_Current.Add("");

            if (str_Voltage == null)
                str_Voltage = new List<string>();
            str_Voltage.Add("");

            if (str_Temperature1 == null)
                str_Temperature1 = new List<string>();
            str_Temperature1.Add("");

            if (str_Temperature2 == null)
                str_Temperature2 = new List<string>();
            str_Temperature2.Add("");

            if (str_Temperature3 == null)
                str_Temperature3 = new List<string>();
            str_Temperature3.Add("");

            if (str_SBSSOC == null)
                str_SBSSOC = new List<string>();
            str_SBSSOC.Add("");

            if (str_SBSBatteryStatus == null)
                str_SBSBatteryStatus = new List<string>();
            str_SBSBatteryStatus.Add("");
        }

        /// <summary>
        /// The setters have no null check. They throw if Init has not created the list or has not
        /// yet added the slot for index.
        /// </summary>
        public static void SetCurrent(int index, string str)
        {
            str_Current[index] = str;
        }
        public static void SetVoltage(int index, string str)
        {
            str_Voltage[index] = str;
        }
        public static void SetTemper1(int index, string str)
        {
            str_Temperature1[index] = str;
        }
        public static void SetTemper2(int index, string str)
        {
            str_Temperature2[index] = str;
        }
        public static void SetTemper3(int index, string str)
        {
            str_Temperature3[index] = str;
        }

        public static void SetSBSSOC(int index, string str)
        {
            str_SBSSOC[index] = str;
        }

        public static void SetSBSBatteryStatus(int index, string str)
        {
            str_SBSBatteryStatus[index] = str;
        }

        /// <summary>
        /// The getters return "" only if Init never ran. An index without a slot still throws.
        /// </summary>
        public static string GetVoltage(int index)
        {
            if (str_Voltage != null)
                return str_Voltage[index];
            else
                return "";
        }
        public static string GetCurrent(int index)
        {
            if (str_Current != null)
                return str_Current[index];
            else
                return "";
        }
        public static string GetTemper1(int index)
        {
            if (str_Temperature1 != null)
                return str_Temperature1[index];
            else
                return "";
        }
        public static string GetTemper2(int index)
        {
            if (str_Temperature2 != null)
                return str_Temperature2[index];
            else
                return "";
        }
        public static string GetTemper3(int index)
        {
            if (str_Temperature3 != null)
                return str_Temperature3[index];
            else
                return "";
        }

        public static string GetSBSSOC(int index)
        {
            if (str_SBSSOC != null)
                return str_SBSSOC[index];
            else
                return "";
        }

        public static string GetSBSBatteryStatus(int index)
        {
            if (str_SBSBatteryStatus != null)
                return str_SBSBatteryStatus[index];
            else
                return "";
        }

        /// <summary>
        /// Copies nValue into the channel's slot when the hub command matches a case. Unboxing
        /// needs the exact boxed type. For 0x0010 and 0x0012 nValue must be a boxed int, or an
        /// InvalidCastException is thrown. Command 0x11 and unlisted commands change nothing.
        /// </summary>
        public void SetStaticVariables()
        {
            switch (GetHUBCommand())
            {
                case 0x000B:
                    Voltage[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x0012:
                    FilteredRC[this.ChannelIndex] = (int)nValue;
                    break;
                case 0x0010:
                    Current[this.ChannelIndex] = (int)nValue;
                    break;
                // Values with 0x01000000 come from SBS_ControlCMD or SBS_ControlCMD32. For
                // example, command 0x06 gives 0x01000006, which selects WorkStatus.
                case 0x01000000:
                    ControlStatus[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x01000006:
                    WorkStatus[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x01000017:
                    BatteryStatus[this.ChannelIndex] = (UInt32)nValue;
                    break;
                case 0x01000071:
                    LifeTimeEn[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x01000090:
                    SELog[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x010000C5:
                    ShutdownFlag[this.ChannelIndex] = (UInt16)nValue;
                    break;
                case 0x00000011:
                    break;
            }
            return;
        }


        /// <summary>
        /// 初始化静态变量
        /// </summary>
        private static void InitStaticVariable()
        {
            // The lists are built only on the first call. Every call then appends one zero per
            // list for the new channel.
            if (!staticInitFlag)
            {
                FilteredRC = new List<int>();
                FilteredFCC = new List<int>();
                RemainingCapacity = new List<int>();
                FullChargeCapacity = new List<int>();

                FilteredRE = new List<int>();
                FilteredFCE = new List<int>();
                RemainingEnergy = new List<int>();
                FullChargeEnergy = new List<int>();

                WorkStatus = new List<ushort>();
                BatteryStatus = new List<uint>();
                Flags = new System.Collections.Generic.List<ushort>();
                ControlStatus = new List<ushort>();
                ShutdownFlag = new List<ushort>();
                BTPFlag = new List<ushort>();
                CycleCount = new List<ushort>();
                RaCyCnt = new List<ushort>();
                SELog = new List<ushort>();
                LifeTimeEn = new List<ushort>();
                LTTimer = new List<ushort>();

                Voltage = new List<int>();
                Current = new List<int>();
                Temperature = new List<double>();
            }
            staticInitFlag = true;

            FilteredRC.Add(0);
            FilteredFCC.Add(0);
            RemainingCapacity.Add(0);
            FullChargeCapacity.Add(0);

            FilteredRE.Add(0);
            FilteredFCE.Add(0);
            RemainingEnergy.Add(0);
            FullChargeEnergy.Add(0);

            WorkStatus.Add(0);
            BatteryStatus.Add(0);
            Flags.Add(0);
            ControlStatus.Add(0);
            ShutdownFlag.Add(0);
            BTPFlag.Add(0);
            CycleCount.Add(0);
            RaCyCnt.Add(0);
            SELog.Add(0);
            LifeTimeEn.Add(0);
            LTTimer.Add(0);

            Voltage.Add(0);
            Current.Add(0);
            Temperature.Add(0);
        }
    }

}
