/*
 * Wraps one device value keyed by a command: its name, unit and formatted value, with an
 * SBSDataStruct converting between text and bytes. A value arrives in one of two ways:
 * GetListFromUSBCOM reads the command over m_usb, while GetListFromSpooler copies this item's
 * slice from a larger buffer at its hub offset. Either way, the bits also go to an optional
 * delegate so a flag display can follow them. Writes go through WriteAndReadBack, which pauses the
 * channel's scanning around a write and a read-back.
 */
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Fennovel.BP.DataStruct
{
    class SBSDataListItem : DataListItemBase
    {
        private SETBITARRAY delegate_SetBitArray;
        
        /// <summary>
        /// The shared counter behind SBSListIndex; it is null until the first item is built.
        /// </summary>
        private static int? index_SBSDataListItem = null;

        private string s_Name;
        private string s_Value;
        private string s_Unit;

        private bool b_Log;
        private bool b_Scan;

        private SBSDataStruct m_data;

        public readonly CaliCMD caliCMD;
        public readonly int SBSListIndex;

        private readonly int ChannelIndex;
        /// <summary>
        /// Each constructor copies this into ChannelIndex, so set it before creating a channel's
        /// items.
        /// </summary>
        public static int CurrentIndex = 0;

        #region Interface
        public string m_Name { get { return this.s_Name; } set { } }
        public string m_Value {
            get
            {
                if (this.m_data.m_Value == null)
                {
                    return ("");
                }
                else
                {
                    return (this.s_Value); 
                }
                    
            }
            set
            {
                // Writes only when access is RW; otherwise the assignment is ignored. The write
                // runs on a task that nobody awaits, so the getter returns the old text until the
                // read-back finishes.
                if (this.m_data.m_Access == ACCESS.RW)//可以写
                {
                    this.SetInnerDataAsync(value);
                }
            }
        }
        public string m_Unit { get { return (this.s_Unit); } set { } }

        /// <summary>
        /// Log implies Scan: turning Log on turns Scan on, and turning Scan off turns Log off.
        /// Neither setter recurses, because each calls the other only in the direction that changes
        /// nothing back.
        /// </summary>
        public bool m_Log { get { return (this.b_Log); } set { this.b_Log = value; if (this.b_Log) this.m_Scan = this.b_Log; } }
        public bool m_Scan { get { return (this.b_Scan); } set { this.b_Scan = value; if (!this.b_Scan) this.m_Log = this.b_Scan; } }

        public SBSDataListItem GetSBSDataListItem()
        {
            return this;
        }
        public SignedFlag GetSignedFlag()
        {
            return this.m_data.GetSignedFlag();
        }
        public String GetLogString()
        {
            return (this.m_data.s_LogName);
        }

        public UInt16 GetCommand()
        {
            return this.m_data.Command;
        }

        //为了调用SetHub接口所调用的
        public uint SetHubInfo()
        {
            return this.m_data.GetHUBCommand();
        }

        public int GetHubEndIndex()
        {
            // The index just past this item's slice in the hub buffer; offset 4 with 2 bytes gives
            // 6.
            return this.m_data.HubOffset + this.m_data.GetBufferLength();
        }

        public uint GetHubCommand()
        {
            return this.m_data.GetHUBCommand();
        }
        public UInt16 GetHubOffset()
        {
            return (UInt16)this.m_data.HubOffset;
        }

        public ACCESS GetAccess()
        {
            return this.m_data.m_Access;
        }

        public void SetBuffer(ref byte[] buffer)
        {
            this.m_data.SetBuffer(ref buffer);
        }

        public UInt16 GetBufferLength()
        {
            return this.m_data.GetBufferLength();
        }

        private bool WriteAndReadBack(string str)
        {
            bool rusult = false;
            byte[] buf = this.m_data.GetBufferFromString(str);
            // If the string does not convert to bytes, this returns false without touching the USB
            // link or the scanning flag.
            if (buf != null)
            {
                // Scanning for this channel stays paused across the write, the waits and the
                // read-back, and is turned back on whether or not the write succeeded.
                MainForm.IsScaning[this.ChannelIndex] = false;
                if (m_usb.Write(this.m_data.m_Command, buf))
                {
                    // Waits 300 ms before reading back. The extra 1000 ms below is added only for
                    // the two-byte value 0x00, 0x41.
                    System.Threading.Thread.Sleep(300);
                    if(buf.Length == 2)
                    {
                        if(buf[0] == 0x00 && buf[1] == 0x41)
                        {
                            //新PFC需要延时时间较长
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    // The result is the read-back's; a failed write returns false without reading.
                    rusult = this.GetListFromUSBCOM();
                }
                MainForm.IsScaning[this.ChannelIndex] = true;
            }

            return rusult;
        }

        private Task<bool> WriteAndReadBackAsync(string str)
        {
            // Started here. SetInnerDataAsync discards the task, so its result never reaches the
            // callers.
            Task<bool> task = new Task<bool>(() => { return this.WriteAndReadBack(str); });
            task.Start();
            return task;
        }

  
        public override bool SetInnerData(string str)
        {
            // The synchronous form, which blocks for at least 300 ms when the write succeeds.
            return this.WriteAndReadBack(str);
        }

        public void SetInnerDataAsync(string str)
        {
            this.WriteAndReadBackAsync(str);
        }

       


        private byte[] innerdata_buf = null;
        public bool GetListFromUSBCOM()
        {
            bool rusult = false;
            // A fresh, zeroed buffer for each read, sized to the value's length.
            this.innerdata_buf = new byte[this.m_data.GetBufferLength()];
            Array.Clear(this.innerdata_buf, 0, this.innerdata_buf.Length);

            if(this.m_data.m_Command == 0x0010)
            {
                rusult = false;
            }
            // With no USB link, the read counts as a success and the all-zero buffer is formatted
            // as the value.
            if(m_usb == null)
            {
                rusult =  true;
            }
            else
            {
                rusult = m_usb.Read(this.ChannelIndex, (UInt16)this.m_data.m_Command, ref this.innerdata_buf);
            }
            // On failure, s_Value and the delegate are left as they were.
            if (rusult)
            {
                this.s_Value = this.m_data.GetStringFromBuffer(this.innerdata_buf);

                // The delegate gets the bitwise value and its text, the same pair that
                // FlagBitGroup.setBitArray takes.
                if (this.delegate_SetBitArray != null)
                    this.delegate_SetBitArray(this.GetInnerDataBitwise(), this.s_Value);
            }
            
            return rusult;
        }

        public bool GetListFromSpooler(ref byte[] SpoolerBuffer)
        {
            this.innerdata_buf = new byte[this.m_data.GetBufferLength()];
            // Array.Copy throws if offset plus length runs past SpoolerBuffer; otherwise this
            // returns true.
            Array.Copy(SpoolerBuffer, this.m_data.HubOffset, this.innerdata_buf, 0, this.m_data.GetBufferLength());

            this.s_Value = this.m_data.GetStringFromBuffer(this.innerdata_buf);

            if (this.delegate_SetBitArray != null)
                this.delegate_SetBitArray(this.GetInnerDataBitwise(), this.s_Value);

            this.m_data.SetStaticVariables();

            return true;
        }

        public byte[] GetBufferFromString(string str)
        {
            return this.m_data.GetBufferFromString(str);
        }

        public string GetStringFromBuffer(byte[] buf)
        {
            return this.m_data.GetStringFromBuffer(buf);
        }

        public override BitArray GetInnerDataBitwise()
        {
            return this.m_data.GetValueBitwise();
        }

        #endregion

        #region Constructor
        public SBSDataListItem() : this("", "", "", false, false, null, null) { }

        public SBSDataListItem(string sName, string sValue, string sUnit,bool bLog, bool bScan, USB usb, SBSDataStruct data) : base(usb)
        {
            this.s_Name = sName;
            this.s_Value = sValue;
            this.s_Unit = sUnit;
            this.b_Log = bLog;
            this.b_Scan = bScan;
            this.m_data = data;

            this.delegate_SetBitArray = null;
            this.caliCMD = CaliCMD.NULL;

            // The first item gets index 0 and each later one the next number, across all channels,
            // in creation order.
            if (SBSDataListItem.index_SBSDataListItem == null)
            {
                SBSDataListItem.index_SBSDataListItem = 0;
            }
            else
            {
                SBSDataListItem.index_SBSDataListItem = (SBSDataListItem.index_SBSDataListItem == null) ? null : SBSDataListItem.index_SBSDataListItem + 1;
            }

            this.SBSListIndex = (int)SBSDataListItem.index_SBSDataListItem;
            this.ChannelIndex = SBSDataListItem.CurrentIndex;
        }

        public SBSDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, SETBITARRAY bitArray,CaliCMD caliCMD,SBSDataStruct data) : this(sName, sValue, sUnit, bLog, bScan,usb,data)
        {
            this.delegate_SetBitArray = bitArray;
            this.caliCMD = caliCMD;

            this.ChannelIndex = SBSDataListItem.CurrentIndex;
        }

        public static SBSDataListItem Create(string sName, string sValue, string sUnit, USB usb, SETBITARRAY bitArray, CaliCMD caliCMD, SBSDataStruct data) { return new SBSDataListItem(sName, sValue, sUnit, false, false, usb, bitArray, caliCMD, data); }
        public static SBSDataListItem Create(string sName, string sValue, string sUnit, USB usb, SBSDataStruct data) { return new SBSDataListItem(sName, sValue, sUnit, false, false, usb, data); }
        public static SBSDataListItem Create(string sName, string sUnit, USB usb, SBSDataStruct data) { return new SBSDataListItem(sName, "", sUnit, false, false, usb, data); }
        /// <summary>
        /// Only this overload makes its own link, from USBR_367303.ReadSM; the others use the usb
        /// passed in, which may be null.
        /// </summary>
        public static SBSDataListItem Create(string sName, string sUnit, SBSDataStruct data) { return new SBSDataListItem(sName, "", sUnit, false, false, USB.Create(USBR_367303.ReadSM), data); }
        #endregion

    }
}
