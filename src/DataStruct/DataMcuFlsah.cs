/*
 * Represents list-view rows for backup records read from device flash, plus a base type for single
 * data items. DataListItemBase holds a USB handle and a BasicTuple, and its virtual hooks report
 * no support until a subclass overrides them. BackUpDataListItem builds an ordered table of
 * FlashDataStruct descriptors. SetListFromBuffer walks that table to slice a flash buffer into
 * display strings, and GetItemTime reads the raw timestamp back out of the first descriptor.
 * BasicTuple routes its value properties through overridable methods, and its conversion methods
 * throw unless a subclass replaces them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;

//************************************************************************************************
//Container of Sbs data structure
//************************************************************************************************
namespace Fennovel.BP.DataStruct
{
    //********************************************************************************************
    //Every row is a list in listview, this defines a list(row) in listview.
    //********************************************************************************************
    class DataListItemBase
    {
        //****************************************************************************************
        protected USB m_usb;
        //Data of inner item
        protected BasicTuple innerData;
        //****************************************************************************************
        public virtual bool SetInnerData(string str)
        {
            // The base reports failure so callers can tell that a row type has no text-to-data
            // conversion.
            return false;
        }
        //****************************************************************************************
        public virtual bool GetListFromInnerData()
        {
            // Returns false in the base, meaning no list can be built from inner data unless a
            // subclass overrides this.
            return false;
        }
        public virtual BitArray GetInnerDataBitwise()
        {
            // A null result means the row type offers no bitwise view of its data.
            return null;
        }
        /// <summary>
        /// Both m_usb and innerData stay null here. Any subclass built this way must not use them before
        /// they are set.
        /// </summary>
        public DataListItemBase()
            : this(null, null)
        {
        }
        /// <summary>
        /// innerData stays null with this overload, so anything that reads it needs a subclass to
        /// set it first.
        /// </summary>
        public DataListItemBase(USB usb)
        {
            this.m_usb = usb;
        }
        public DataListItemBase(USB usb, BasicTuple data)
        {
            this.m_usb = usb;
            this.innerData = data;
        }
    }
    class BackUpDataListItem : DataListItemBase
    {
        /// <summary>
        /// The order of this list matters: SetListFromBuffer pairs index 0 with time, index 1 with
        /// pack status and so on, and GetItemTime assumes index 0 holds the timestamp.
        /// </summary>
        protected List<FlashDataStruct> BackUpData;
        private string s_Time;
        private string s_PackStatus;
        private string s_BatteryStatus;
        private string s_FCC;
        private string s_RC;
        private string s_Voltage;
        private string s_Current;
        private string s_Tempe1;
        private string s_CycleCount;
        private string s_BackupType;
        /// <summary>
        /// Set by the constructor, ClearItem and SetListFromBuffer; GetItemTime checks it before it
        /// touches BackUpData.
        /// </summary>
        private bool IsEmpty;
        /// <summary>
        /// Taken from the static CurrentIndex when the item is built, so later changes to
        /// CurrentIndex do not affect rows that already exist.
        /// </summary>
        readonly private int ChannelIndex;
        /// <summary>
        /// Static and shared by every instance; it must hold the intended channel before a row is
        /// constructed.
        /// </summary>
        public static int CurrentIndex;
        /// <summary>
        /// The property values come only from the constructor, ClearItem and SetListFromBuffer,
        /// since the setters store nothing.
        /// </summary>
        public string m_Time
        {
            get { return s_Time; }
            set
            {
            }
        }
        public string m_PackStatus
        {
            get { return s_PackStatus; }
            set
            {
            }
        }
        public string m_BatteryStatus
        {
            get { return s_BatteryStatus; }
            set
            {
            }
        }
        public string m_FCC
        {
            get { return s_FCC; }
            set
            {
            }
        }
        public string m_RC
        {
            get { return s_RC; }
            set
            {
            }
        }
        public string m_Voltage
        {
            get { return s_Voltage; }
            set
            {
            }
        }
        public string m_Current
        {
            get { return s_Current; }
            set
            {
            }
        }
        public string m_Tempe1
        {
            get { return s_Tempe1; }
            set
            {
            }
        }
        public string m_CycleCount
        {
            get { return s_CycleCount; }
            set
            {
            }
        }
        public string m_BackupType
        {
            get { return s_BackupType; }
            set
            {
            }
        }
        /// <summary>
        /// Blanks every display string and marks the row empty, so GetItemTime then returns
        /// uint.MaxValue. The descriptor table in BackUpData is left as it was.
        /// </summary>
        public void ClearItem()
        {
            this.s_Time = "";
            this.s_PackStatus = "";
            this.s_BatteryStatus = "";
            this.s_FCC = "";
            this.s_RC = "";
            this.s_Voltage = "";
            this.s_Current = "";
            this.s_Tempe1 = "";
            this.s_CycleCount = "";
            this.s_BackupType = "";
            this.IsEmpty = true;
        }
        /// <summary>
        /// Set the list data from buffer that read from flash
        /// </summary>
        /// <param name="buffer">flash data buffer</param>
        /// <returns> if buffer length not enough return false</returns>
        public bool SetListFromBuffer(byte[] buffer)
        {
            // Adds up the flash length of every descriptor, including the last one that no string
            // is read from, to get the smallest buffer that can be parsed.
            int flashlength = 0;
            foreach (FlashDataStruct element in this.BackUpData)
            {
                flashlength = flashlength + element.GetFlashLength();
            }
            // A short buffer is rejected before any field changes, so the row keeps its previous
            // contents.
            if (buffer.Length < flashlength)//判断buffer长度是否足够
            {
                return false;
            }
            // If any SetBuffer or GetStringFromBuffer call throws, the method returns false.
            // Strings assigned before the failure stay updated and IsEmpty keeps its old value, so
            // a failed parse can leave the row partly changed.
            try
            {
                int count = 0;
                // Each line loads one descriptor's bytes from its class offset and turns them into
                // text, then advances count. Only the first ten descriptors are decoded. The
                // eleventh counts toward the length check but does not fill any string.
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_Time = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_PackStatus = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_BatteryStatus = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_FCC = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_RC = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_Voltage = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_Current = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_Tempe1 = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_CycleCount = BackUpData[count].GetStringFromBuffer(); count++;
                BackUpData[count].SetBuffer(ref buffer, (int)BackUpData[count].GetClassOffset(), BackUpData[count].GetFlashLength()); this.s_BackupType = BackUpData[count].GetStringFromBuffer(); count++;
            }
            catch
            {
                return false;
            }
            // The row is marked non-empty only after all ten fields have been decoded.
            this.IsEmpty = false;
            return true;
        }
        public bool ListIsEmpty()
        {
            return this.IsEmpty;
        }
        /// <summary>
        /// Returns the first four bytes of the time descriptor as a little-endian value. An empty
        /// row returns uint.MaxValue, which is never less than a decoded time.
        /// </summary>
        public uint GetItemTime()
        {
            if (!this.IsEmpty)
            {
                // Assumes the time descriptor's inner data holds at least four bytes, filled by an
                // earlier successful SetListFromBuffer.
                byte[] buf = this.BackUpData[0].GetInnerData();
                // Example: bytes 0x10, 0x20, 0x30, 0x40 at indexes 0 to 3 give 0x40302010.
                uint time = (uint)buf[3] << 24 | (uint)buf[2] << 16 | (uint)buf[1] << 8 | (uint)buf[0];
                return time;
            }
            else
            {
                return uint.MaxValue;
            }
        }
        /// <summary>
        /// Sums the same lengths that SetListFromBuffer checks, so it gives the minimum buffer size
        /// that method accepts.
        /// </summary>
        public int GetDataLength()
        {
            int ret = 0;
            foreach (FlashDataStruct element in this.BackUpData)
            {
                ret = ret + element.GetFlashLength();
            }
            return ret;
        }
        // Constructors
        public BackUpDataListItem()
            : this("", "", "", "", "", "", "", "", "", "")
        {
        }
        /// <summary>
        /// Stores the given strings directly; they are not checked against the descriptor formats.
        /// </summary>
        public BackUpDataListItem(string sTime, string sPackStatus, string sBatteryStatus, string sFCC, string sRC,
            string sVoltage, string sCurrent, string sTempe1, string sCycleCount,
            string sBackupType)
        {
            this.s_Time = sTime;
            this.s_PackStatus = sPackStatus;
            this.s_BatteryStatus = sBatteryStatus;
            this.s_FCC = sFCC;
            this.s_RC = sRC;
            this.s_Voltage = sVoltage;
            this.s_Current = sCurrent;
            this.s_Tempe1 = sTempe1;
            this.s_CycleCount = sCycleCount;
            this.s_BackupType = sBackupType;
            // A single empty argument marks the whole row empty. The parameterless constructor
            // passes ten empty strings, so it always creates an empty row.
            if (  sTime == "" || sPackStatus == "" || sBatteryStatus == "" ||
                sFCC == "" || sRC == ""  || sVoltage == "" || 
                sCurrent == "" || sTempe1 == ""  ||   sCycleCount == "" || 
                sBackupType == "")
            {
                this.IsEmpty = true;
            }
            else
            {
                this.IsEmpty = false;
            }
            // The channel is fixed here from the static value shared by all instances.
            this.ChannelIndex = BackUpDataListItem.CurrentIndex;
            // Both branches build the same eleven descriptors, so the selected IC does not change
            // the layout here.
            if ((Program.SelectedIC == SelectIC.SH367309) || (Program.SelectedIC == SelectIC.SH39F005))
            {
            // The addresses are packed with no gaps. For example, RC at 0x800E is followed by
            // Voltage at 0x8012, four bytes later for a UInt32. The table covers 0x8000 through
            // 0x801F.
            this.BackUpData = new List<FlashDataStruct>{
            FlashDataStruct.Create(Flash_367303.RTC36730X, 0x8000, "X2",0, (long)0xFFFFFFFFFFFFFF),         //RTC
            FlashDataStruct.Create(Flash_367303.UInt16, 0x8006, "X4",0, 0xffff),                            //PackStatus
            FlashDataStruct.Create(Flash_367303.UInt16, 0x8008, "X4",0, 0xffff),                            //BatteryStatus
            FlashDataStruct.Create(Flash_367303.UInt32, 0x800A, "D",0, (long)0xffffffff),                   //FCC
            FlashDataStruct.Create(Flash_367303.UInt32, 0x800E, "D",0, (long)0xffffffff),                   //RC
            FlashDataStruct.Create(Flash_367303.UInt32, 0x8012, "D",0, (long)0xffffffff),                   //Voltage
            FlashDataStruct.Create(Flash_367303.Int32, 0x8016, "D",-0x7FFFFFFF, 0x7FFFFFFF),                         //Current 
            FlashDataStruct.Create(Flash_367303.Temper367303, 0x801A, "0.0",0, 0xffff),                     //Tempe1
            FlashDataStruct.Create(Flash_367303.UInt16, 0x801C, "D",0, 0xffff),                            //CycleCount
            FlashDataStruct.Create(Flash_367303.UInt8, 0x801E, "X2",0, 0xFF),                               //Backup Type(data from main or slave CPU)
            FlashDataStruct.Create(Flash_367303.UInt8, 0x801F, "X2",0, 0xFF),                               //Backup type(data from manufacturer backup or Res Capacity backup)
            };
            }
            else
            {
            // This table is the same as the one above, entry for entry.
            this.BackUpData = new List<FlashDataStruct>{
            FlashDataStruct.Create(Flash_367303.RTC36730X, 0x8000, "X2",0, (long)0xFFFFFFFFFFFFFF),         //RTC
            FlashDataStruct.Create(Flash_367303.UInt16, 0x8006, "X4",0, 0xffff),                            //PackStatus
            FlashDataStruct.Create(Flash_367303.UInt16, 0x8008, "X4",0, 0xffff),                            //BatteryStatus
            FlashDataStruct.Create(Flash_367303.UInt32, 0x800A, "D",0, (long)0xffffffff),                   //FCC
            FlashDataStruct.Create(Flash_367303.UInt32, 0x800E, "D",0, (long)0xffffffff),                   //RC
            FlashDataStruct.Create(Flash_367303.UInt32, 0x8012, "D",0, (long)0xffffffff),                   //Voltage
            FlashDataStruct.Create(Flash_367303.Int32, 0x8016, "D",-0x7FFFFFFF, 0x7FFFFFFF),                         //Current 
            FlashDataStruct.Create(Flash_367303.Temper367303, 0x801A, "0.0",0, 0xffff),                     //Tempe1
            FlashDataStruct.Create(Flash_367303.UInt16, 0x801C, "D",0, 0xffff),                            //CycleCount
            FlashDataStruct.Create(Flash_367303.UInt8, 0x801E, "X2",0, 0xFF),                               //Backup Type(data from main or slave CPU)
            FlashDataStruct.Create(Flash_367303.UInt8, 0x801F, "X2",0, 0xFF),                               //Backup type(data from manufacturer backup or Res Capacity backup)
            };
            }
        }
        /// <summary>
        /// Same as the parameterless constructor, so the row starts empty and its channel comes
        /// from CurrentIndex.
        /// </summary>
        public static BackUpDataListItem Create()
        {
            return new BackUpDataListItem();
        }
        /// <summary>
        /// Passes straight through to the ten-string constructor; the row counts as empty if any
        /// argument is an empty string.
        /// </summary>
        public static BackUpDataListItem Create(string sTime, string sPackStatus, string sBatteryStatus, string sFCC, string sRC,
            string sVoltage, string sCurrent, string sTempe1,string sCycleCount,
            string sBackupType)
        {
            return new BackUpDataListItem(sTime, sPackStatus, sBatteryStatus, sFCC, sRC,
             sVoltage, sCurrent, sTempe1,
             sCycleCount,  sBackupType);
        }
    }

    //********************************************************************************************
    //Definition of basic data item
    //********************************************************************************************
    abstract class BasicTuple
    {
        /// <summary>
        /// Read-only wrapper over GetCommand, so a subclass sets the command by overriding that
        /// method.
        /// </summary>
        public byte m_Command
        {
            get { return this.GetCommand(); }
        }
        /// <summary>
        /// The base GetAccess gives ACCESS.R, so a subclass that does not override it reports read
        /// access.
        /// </summary>
        public ACCESS m_Access
        {
            get { return this.GetAccess(); }
        }
        /// <summary>
        /// Both directions delegate to virtual methods. In the base, reads return null and writes
        /// are ignored.
        /// </summary>
        public object m_Value
        {
            get { return this.GetValue(); }
            set { this.SetValue(value); }
        }
        //****************************************************************************************
        //Command
        protected virtual byte GetCommand()
        { return 0; }
        //****************************************************************************************
        //Access
        protected virtual ACCESS GetAccess()
        { return ACCESS.R; }
        //****************************************************************************************
        //Value
        protected virtual object GetValue()
        { return null; }
        /// <summary>
        /// Does nothing in the base, so assignments to m_Value have no effect unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual void SetValue(Object value)
        { }
        //****************************************************************************************
        //Value in bitwise
        public virtual BitArray GetValueBitwise()
        {
            // A null result means this tuple type has no bit-level view.
            return null;
        }
        //****************************************************************************************
        //GetString
        public virtual string GetStringFromBuffer(byte[] buf)
        {
            // Throws on purpose, so a subclass that forgets to override this fails loudly instead
            // of returning empty text.
            throw (new Exception("Basic Tuple Buf2Str(buf[]): Wrong Function Called!"));
        }
        //****************************************************************************************
        //Get data internally
        public virtual void GetDataFromBuffer()
        {
            // This overload parses the tuple's own stored buffer; the ref overload below takes one
            // from the caller.
            throw (new Exception("Basic Tuple Buf2Data(): Wrong Function Called!"));
        }
        //****************************************************************************************
        //Get data externally
        public virtual void GetDataFromBuffer(ref byte []buf)
        {
            // Takes the buffer by reference, matching how callers in this namespace pass flash
            // buffers.
            throw (new Exception("Basic Tuple Buf2Data(buf[]): Wrong Function Called!"));
        }
        //****************************************************************************************
        //GetString
        public virtual string GetStringFromValue()
        {
            // Throws unless a subclass supplies formatting of its current value.
            throw (new Exception("Basic Tuple Data2Str(): Wrong Function Called!"));
        }
        public virtual byte[] GetBufferFromString()
        {
            // Both GetBufferFromString overloads throw in the base. One encodes the tuple's own
            // text and the other encodes a given string.
            throw (new Exception("Basic Tuple Str2Buf(): Wrong Function Called!"));
        }
        public virtual byte[] GetBufferFromString(string str)
        {
            throw (new Exception("Basic Tuple Str2Buf(string): Wrong Function Called!"));
        }
        /// <summary>
        /// Has no state to set up; all behaviour comes from overrides.
        /// </summary>
        public BasicTuple()
        {
        }
        public virtual void ClrRam()
        {
            // Throws like the other conversion hooks, so calling it on a subclass that does not
            // override it raises an exception.
            throw (new Exception("Basic Tuple ClrRam(): Wrong Function Called!"));
        }
    }

    /// <summary>
    /// An immutable pairing of a numeric command id and its display name; both fields are fixed at
    /// construction.
    /// </summary>
    class ControlCMDList
    {
        public readonly ushort CMDID;
        public readonly string CMDName;
        public ControlCMDList(ushort CMDID, string CMDName)
        {
            this.CMDID = CMDID;
            this.CMDName = CMDName;
        }
    }
}
