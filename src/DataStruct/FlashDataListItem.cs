/*
 * Wraps one flash setting of a chip: its display name, unit and formatted value. A FlashDataStruct
 * converts between text and bytes, and an m_usb link moves those bytes. Scan data arrives through
 * SetFlashBuffer, which compares each new value with the previous one to set the value status.
 * Edits go through the m_Value setter or WriteBitToData, and WriteFlashValueToChip writes the
 * class range, reads it back and records whether the chip took the value. Each scan, write and
 * manual set leaves OldValue equal to the value shown, and the shared static event lets the form
 * redraw after writes and manual sets.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections;
using Fennovel.BP.BP_Log;
using Fennovel.BP.GUI;

namespace Fennovel.BP.DataStruct
{
    class FlashDataListItem : DataListItemBase
    {
        /// <summary>
        /// Declared new, so raising it here does not raise a base class event of the same name.
        /// </summary>
        public new static event UPDATEWINFORMGUI UpdateWinformGUI_FlashScan;

        private string s_Name;
        private string s_EnglishName;
        private string s_ChieseName;


        private readonly List<FlagBitStruct> BitStruct;
        private string s_Value;
        private string OldValue;
        /// <summary>
        /// NULL before the first scan, then OK or Err as set by SetFlashBuffer.
        /// </summary>
        private FlashValueStatus fvStatus;
        private readonly string s_Unit;

        /// <summary>
        /// Outcome of the last write: ValueChangeFail when the read-back differs, OutRange when the
        /// write threw, and Normal otherwise.
        /// </summary>
        private FlashUpdateStatus updateStatus;
        private string s_ErrMessage;
        

        private FlashDataStruct m_data;

        /// <summary>
        /// Stays 0 unless the MaxLength constructor sets it.
        /// </summary>
        private int MaxLength;

        private readonly int ChannelIndex;
        /// <summary>
        /// Each constructor copies this into ChannelIndex, so it must name the right channel before
        /// that channel's items are created.
        /// </summary>
        public static int CurrentChanIndex;
        public readonly ClassTypes ClassType;

        #region Interface
        public string m_Name { get { return this.s_Name; } set { } }
        public string m_Value
        {
            get
            {
                // Shows an empty string while the backing data has no value, even if s_Value holds
                // text.
                if (this.m_data.GetValue() == null)
                {
                    return ("");
                }
                else
                {
                    return (this.s_Value);
                }

            }
            // Stores the text as both the shown and previous value and marks the data with
            // SetValueDummy. It then passes the text to the data's GetBufferFromString with no
            // check and reformats it from the data, so s_Value holds the data's own form. No m_usb
            // call is made here.
            set
            {
                Form_Flash.m_bEnterInput = true;
                if (Form_Flash.m_bEnterInput)//用户手动输入数据
                {
                    Form_Flash.m_bEnterInput = false;

                    this.SetFlashValue(value);
                    this.SetFlashInnerValue(value);
                    
                    this.s_Value = m_data.GetStringFromBuffer();
                    this.OldValue = this.s_Value;
                    if(UpdateWinformGUI_FlashScan != null)
                    {
                        UpdateWinformGUI_FlashScan();
                    }
                }
                
            }
        }
        public string m_Unit { get { return (this.s_Unit); } set { } }

        /// <summary>
        /// Read-only means the access is exactly R; any other access counts as writable.
        /// </summary>
        public bool IsReadOnly() { return m_data.s_Access == ACCESS.R; }
        public FlashValueStatus GetValueStatus() { return this.fvStatus; }
        public string GetValue() { return this.s_Value; }
        public byte[] GetFlashValue() { return this.m_data.GetInnerData(); }
        public int GetMaxLength() { return this.MaxLength; }
        
        /// <summary>
        /// A null address gives command 0.
        /// </summary>
        public UInt16 GetCommand() { return this.m_data.Address == null ? ((UInt16)0) : ((UInt16)this.m_data.Address); }
        public UInt16 GetClassID() { return this.m_data.GetClassID(); }
        public UInt16 GetClassInternalOffset() { return this.m_data.GetClassOffset(); }

        public int GetFlashValueLength() { return this.m_data.GetFlashLength(); }

        public bool GetBufferFromString(string sValue, ref byte[] buffer, FlashCheckOption checkOption = FlashCheckOption.NULL, BIGLITTLEEDEN BigorLittle = BIGLITTLEEDEN.Big)
        {
            return this.m_data.GetBufferFromString(sValue, this.m_data.s_Fmt, ref buffer,checkOption,BigorLittle);
        }
        public string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle)
        {
            return this.m_data.GetStringFromBuffer(ref buffer, BigorLittle, this.m_data.s_Fmt);
        }

        //Scan上的显示用函数
        public void SetFlashBuffer(ref byte[] Buffer,int StartIndex)
        {
            // Takes this item's flash length of bytes from the scan buffer, starting at
            // StartIndex.
            this.m_data.SetBuffer(ref Buffer, StartIndex, this.GetFlashValueLength());
            this.s_Value = this.m_data.GetStringFromBuffer();

            // The first scan after construction, with status NULL, is OK. A later scan is Err when
            // its value differs from OldValue and OK when it repeats it. Since OldValue then takes
            // the new value, a change shows Err for one scan only: scans of 5, 6, 6 give OK, Err,
            // OK.
            if (this.fvStatus != FlashValueStatus.NULL)
            {
                if (this.OldValue != this.s_Value)
                {
                    this.fvStatus = FlashValueStatus.Err;
                }
                else
                {
                    this.fvStatus = FlashValueStatus.OK;
                    this.updateStatus = FlashUpdateStatus.Normal;
                }
            }
            else
            {
                this.fvStatus = FlashValueStatus.OK;
                this.updateStatus = FlashUpdateStatus.Normal;
            }

            this.OldValue = this.s_Value;
        }

        /// <summary>
        /// Picks which stored name m_Name returns. The English name is the sName given to the
        /// constructors that also take a Chinese name.
        /// </summary>
        public void SetFlashName(bool ChineseSet)
        {
            if (ChineseSet)
                this.s_Name = this.s_ChieseName;
            else
                this.s_Name = this.s_EnglishName;
        }

        public void SetFlashm_Value(string value)
        {
            this.m_Value = value;
        }

        public override BitArray GetInnerDataBitwise()
        {
            return this.m_data.GetValueBitwise();
        }

        public List<FlagBitStruct> GetBitStruct()
        {
            return this.BitStruct;
        }

        #endregion

        /// <summary>
        /// Applies the bits to the data, then writes the data's resulting text on a thread-pool
        /// task. The task is not awaited, so this returns before the chip is written.
        /// </summary>
        public void WriteBitToData(ref BitArray bit)
        {
            this.m_data.SetValueBitWise(ref bit);
            this.WriteFlashValueToChipAsync(m_data.GetStringFromBuffer());
        }

        //将写入Flash数据写入芯片，并完成相应的更新状态动作
        public void WriteFlashValueToChip(string strin)
        {
            // Kept so the shown value can be restored if anything below throws.
            string previous = this.OldValue;
            try
            {
                // The buffer is sized to this item's flash length. Any exception from parsing,
                // writing or reading lands in the catch below.
                byte[] buffer = new byte[this.GetFlashValueLength()];
                m_data.GetBufferFromString(strin, this.m_data.s_Fmt, ref buffer,FlashCheckOption.CheckandWarn);//将文字描述的数据转币成字节buffer
                // Reformatting the parsed bytes gives the exact text the read-back is compared
                // with.
                strin = this.m_data.GetStringFromBuffer(ref buffer,this.m_data.s_Fmt);
                this.OldValue = strin;

                // Class ID, class length and in-class offset are each cast to byte, so only their
                // low 8 bits are sent. The read-back uses the same range and reads into buffer.
                m_usb.Write(this.ChannelIndex,(byte)this.GetClassID(), (byte)FlashClass.GetClassLength(this.GetClassID()), (byte)this.GetClassInternalOffset(), buffer);
                m_usb.Read(this.ChannelIndex, (byte)this.GetClassID(), (byte)FlashClass.GetClassLength(this.GetClassID()), (byte)this.GetClassInternalOffset(), ref buffer);
                m_data.SetBuffer(ref buffer, 0, buffer.Length);
                this.s_Value = m_data.GetStringFromBuffer();
                // A read-back that formats differently from what was written marks the write as
                // not taken.
                if (this.s_Value != strin)
                {
                    this.updateStatus = FlashUpdateStatus.ValueChangeFail;
                }
                else
                {
                    this.updateStatus = FlashUpdateStatus.Normal;
                }
            }
            catch(Exception err)
            {
                // Any failure is reported as OutRange, restores the previous text and opens a
                // modal message box. When called through WriteFlashValueToChipAsync, this runs on
                // a thread-pool thread.
                this.s_ErrMessage = err.Message;
                this.updateStatus = FlashUpdateStatus.OutRange;
                this.s_Value = previous;
                using (Form_MessageBox FormMessageBox = new Form_MessageBox(err.Message))
                {
                    FormMessageBox.ShowDialog();
                }
            }
            finally
            {
                // Whatever happened, OldValue now matches the shown value, so the next
                // SetFlashBuffer compares against it; then the GUI event is raised.
                this.OldValue = this.s_Value;
                if(UpdateWinformGUI_FlashScan != null)
                {
                    UpdateWinformGUI_FlashScan();
                }
            }
        }

        public Task WriteFlashValueToChipAsync(string value)
        {
            // The returned task completes when WriteFlashValueToChip returns, which it does after
            // a failed write as well, because it catches the write's exceptions.
            return Task.Run(() => {this.WriteFlashValueToChip(value); });
        }

        public void SetFlashValue(string value)
        {
            this.s_Value = value;
            this.OldValue = this.s_Value;
            this.m_data.SetValueDummy();
        }

        public void SetFlashInnerValue(string value)
        {
            this.m_data.GetBufferFromString(value, FlashCheckOption.NULL);
        }

        public FlashUpdateStatus GetUpdateStatus() { return this.updateStatus; }
        public string GetErrMessage() { return this.s_ErrMessage; }
        #region Constructor
        /// <summary>
        /// An empty item with no USB link and no data. m_Value and most getters use m_data, so they
        /// throw on this item.
        /// </summary>
        public FlashDataListItem() : this("", "", "", ClassTypes.NULL, null, null) { }

        /// <summary>
        /// ChannelIndex is fixed here from CurrentChanIndex. BitStruct stays null and MaxLength
        /// stays 0 unless a longer overload sets them.
        /// </summary>
        public FlashDataListItem(string sName, string sValue, string sUnit, ClassTypes ClassType, USB usb, FlashDataStruct data) : base(usb, data)
        {
            this.s_Name = sName;
            this.s_Value = sValue;
            this.s_Unit = sUnit;

            m_usb = usb;
            m_data = data;
            this.ChannelIndex = FlashDataListItem.CurrentChanIndex;
            this.ClassType = ClassType;
        }
        public FlashDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data,ClassTypes ClassType) : this(sName, sValue, sUnit,ClassType, usb, data)
        {
            this.BitStruct = BitStruct;
        }

        public FlashDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data,string sChineseName, ClassTypes ClassType) : this(sName, sValue, sUnit,ClassType, usb, data)
        {
            this.s_EnglishName = sName;
            this.s_ChieseName = sChineseName;
            this.BitStruct = BitStruct;
            this.MaxLength = 0;
        }

        public FlashDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data, string sChineseName,int MaxLength, ClassTypes ClassType) : this(sName, sValue, sUnit,ClassType, usb, data)
        {
            this.s_EnglishName = sName;
            this.s_ChieseName = sChineseName;
            this.BitStruct = BitStruct;
            this.MaxLength = MaxLength;
        }

        /// <summary>
        /// Every Create leaves the value empty. Overloads without a usb argument make a new link
        /// for each item from the same read and write functions.
        /// </summary>
        public static FlashDataListItem Create(string sName,string sUnit, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, USB.Create(USBR_367303.ReadFlashValue, USBW_367303.WriteFlashValue), null, data,ClassType); }
        public static FlashDataListItem Create(string sName, string sUnit, USB usb, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, usb, null, data,ClassType); }
        public static FlashDataListItem Create(string sName, string sUnit, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, usb, BitStruct, data, ClassType); }

        public static FlashDataListItem Create(string sName, string sUnit, FlashDataStruct data, string sChineseName, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, USB.Create(USBR_367303.ReadFlashValue, USBW_367303.WriteFlashValue), null, data, sChineseName,ClassType); }
        public static FlashDataListItem Create(string sName, string sUnit, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data, string sChineseName, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, usb, BitStruct, data, sChineseName,ClassType); }

        public static FlashDataListItem Create(string sName, string sUnit, FlashDataStruct data, string sChineseName,int MaxLength, ClassTypes ClassType = ClassTypes.Normal) { return new FlashDataListItem(sName, "", sUnit, false, false, USB.Create(USBR_367303.ReadFlashValue, USBW_367303.WriteFlashValue), null, data, sChineseName, MaxLength,ClassType); }
        #endregion
    }
}
