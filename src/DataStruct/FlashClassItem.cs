/*
 * Holds one flash class, with its ID, length, type, selection status and byte buffer, and moves
 * that buffer to and from a chip channel through the USB object given at creation. Items are built
 * through Create, which sizes the buffer up to whole 32-byte pages. FlashClass then marks items
 * selected, loads or replaces their buffers, and calls ReadClassFromChip or WriteClassToChip. Both
 * transfers require ClassID and ClassLen and set MainForm.IsScaning for the channel false during
 * the transfer and true after it.
 */
using System;

namespace Fennovel.BP.DataStruct
{
    class FlashClassItem
    {
        /// <summary>
        /// Buffers built by the private constructor are allocated in multiples of this many bytes.
        /// </summary>
        private const int pageLength = 32;
        private USB usb;
        public readonly string ClassName;
        /// <summary>
        /// These are nullable so the parameterless constructor can leave an item uninitialised;
        /// transfers and GetCommand throw while they are null.
        /// </summary>
        public readonly ushort? ClassID;
        public readonly ushort? ClassLen;
        public readonly ushort? ChipAddress;
        public readonly int[] ShuffleTable;
        private byte[] classBuffer;
        private ClassStatus m_classStatus;
        private ClassTypes m_classType;

        /// <summary>
        /// Assigning Updated is ignored, so this property can never set the status to Updated.
        /// </summary>
        public  ClassStatus ClassStatus
        {
            get { return m_classStatus; }
            set { if(value != ClassStatus.Updated)
                    m_classStatus = value;}
        }

        public ClassTypes ClassType
        {
            get { return m_classType; }
        }

        public static FlashClassItem Create(string className, ushort classID, ushort classLen, USB usb)
        {
            // Items made here have type Normal and no chip address or shuffle table.
            return new FlashClassItem(className, classID, classLen, ClassTypes.Normal, usb, null,null);
        }
        public static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable)
        {
            return new FlashClassItem(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        /// <summary>
        /// Leaves usb null and the status NULL; the private constructor runs this first and then
        /// overwrites the fields it is given.
        /// </summary>
        public FlashClassItem()
        {
            this.ClassName = null;
            this.ClassID = null;
            this.ClassLen = null;
            this.classBuffer = null;
            this.ChipAddress = null;
            this.ShuffleTable = null;
            this.m_classStatus = DataStruct.ClassStatus.NULL;
            this.m_classType = ClassTypes.Normal;
        }

        private FlashClassItem(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable) : this()
        {
            this.usb = usb;
            this.ClassName = className;
            this.ClassID = classID;
            this.ClassLen = classLen;
            this.m_classType = classType;


            // Rounds the length up to whole pages: a length of 70 gives 2 full pages plus 6 bytes,
            // so 3 pages and a 96-byte buffer, while ClassLen stays 70.
            int maxPageCount = classLen / pageLength;
            int pageFrag = classLen % pageLength;
            if (pageFrag != 0)
                maxPageCount++;

            classBuffer = new byte[maxPageCount * pageLength];
            Array.Clear(classBuffer, 0, maxPageCount);
            this.ChipAddress = chipAddress;

            // The table is copied into a new array, so later changes to the caller's array do not
            // reach this item.
            if(shuffleTable != null)
            {
                    ShuffleTable = new int[shuffleTable.Length];
                    Array.Copy(shuffleTable, 0, this.ShuffleTable, 0, shuffleTable.Length);
            }

        }

        protected ushort GetCommand()
        {
            if (this.ClassID == null)
                throw new ArgumentNullException("This flashdata has not initialized!");
            return (ushort)this.ClassID;
        }

        public ClassStatus GetClassStatus()
        {
            return this.m_classStatus;
        }
        public byte[] GetClassBuffer()
        {
            return this.classBuffer;
        }
        /// <summary>
        /// When no buffer exists yet, allocates exactly ClassLen zeroed bytes with no page
        /// rounding; an index past the buffer end throws.
        /// </summary>
        public void SetClassBufferValue(int index, byte value)
        {
            if (this.classBuffer == null)
            {
                if (this.ClassLen == null)
                    throw new NullReferenceException("Class " + this.ClassID.ToString() + ": Class length is null!");
                this.classBuffer = new byte[(int)this.ClassLen];
                Array.Clear(this.classBuffer, 0, this.classBuffer.Length);
            }
            this.classBuffer[index] = value;
        }
        /// <summary>
        /// Stores the caller's array by reference; null is rejected, but the length is not checked
        /// here.
        /// </summary>
        public void SetClassBuffer(ref byte[] buf)
        {
            if (buf == null)
                throw new NullReferenceException("Class " + this.ClassID.ToString() + ": Input buffer has not initialized!");
            this.classBuffer = buf;
        }
        /// <summary>
        /// Allocates a ClassLen-byte buffer if none exists, then copies all of buf starting at
        /// index; index plus buf.Length must not exceed the buffer length, or Array.Copy throws.
        /// </summary>
        public void SetClassBuffer(int index, ref byte[] buf)
        {
            if (buf == null)
                throw new NullReferenceException("Class " + this.ClassID.ToString() + ": Input buffer has not initialized!");
            if (this.classBuffer == null)
            {
                if (this.ClassLen == null)
                    throw new NullReferenceException("Class " + this.ClassID.ToString() + ": Class length is null!");
                this.classBuffer = new byte[(int)this.ClassLen];
                Array.Clear(this.classBuffer, 0, this.classBuffer.Length);
            }
            Array.Copy(buf, 0, this.classBuffer, (long)index, (long)buf.Length);
        }

        /// <summary>
        /// Passes the ID and length to the USB read as bytes, with offset 0 and the buffer by
        /// reference, and returns the USB result rather than throwing on a failed transfer.
        /// </summary>
        public bool ReadClassFromChip(int ChannelIndex)
        {
            bool ret;
            if (this.ClassID == null)
                throw new ArgumentNullException("Class ID is null!");
            if (this.ClassLen == null)
                throw new ArgumentNullException("Class Len is null!");

            MainForm.IsScaning[ChannelIndex] = false;
            ret = this.usb.Read(ChannelIndex, (byte)this.ClassID, (byte)this.ClassLen, 0x00, ref this.classBuffer);
            MainForm.IsScaning[ChannelIndex] = true;
            return ret;
        }
        /// <summary>
        /// Sends only the first ClassLen bytes, so page padding is never written; the buffer must
        /// hold at least ClassLen bytes, or Array.Copy throws.
        /// </summary>
        public bool WriteClassToChip(int ChannelIndex)
        {
            if (this.ClassID == null)
                throw new ArgumentNullException("Class ID is null!");
            if (this.ClassLen == null)
                throw new ArgumentNullException("Class Len is null!");

            bool ret;
            MainForm.IsScaning[ChannelIndex] = false;
            byte[] posBuf = new byte[(int)this.ClassLen];
            Array.Copy(this.classBuffer, 0, posBuf, 0, (int)this.ClassLen);

            ret = this.usb.Write(ChannelIndex, (byte)this.ClassID, (byte)this.ClassLen, 0, posBuf);

            MainForm.IsScaning[ChannelIndex] = true;
            return ret;
        }
    }
}
