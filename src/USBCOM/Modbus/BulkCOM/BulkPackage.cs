/*
 * Builds USB bulk command blocks for a hub device. Bulk_Driver owns a 16-byte command buffer and a
 * 256-byte data buffer per instance. PrepareCmd writes the 16-bit command code big-endian into
 * bytes 0–1 and a block length of 16 or 64 into bytes 14–15; subclasses then fill parameter bytes
 * from offset 2. Callers read the reply error and status from data bytes 0 and 1. BulkCMD_Base
 * fixes the command high byte at 0xCB, lists the low-byte command codes, maps each BulkCMDType to
 * a concrete command through Create, and offers GetCOMStatus as a ready-made status query built on
 * the ReadStatus command.
 */
using System;

using System.Runtime.InteropServices;

namespace Fennovel.BP.USBCOM.Modbus.BulkCOM
{
    /// <summary>
    /// Every StartInvoke overload here returns false, so calling an overload that a subclass does
    /// not override reports failure instead of throwing.
    /// </summary>
    class Bulk_Driver
    {
        public enum DirectInOut
        {
            DirectIn = 0,
            DirectOut = 1
        };

        public enum USBBlockType
        {
            USBCMD_TYPE_OUT16 = 0x01,
            USBCMD_TYPE_OUT64 = 0x02,
            USBCMD_TYPE_IN16 = 0x03,
            USBCMD_TYPE_IN64 = 0x04
        };
        /// <summary>
        /// The data buffer is four chunks of this size, 256 bytes, which caps any payload copied
        /// into or out of it.
        /// </summary>
        const uint CHUNK_SIZE = 64;
        const uint CMD_BUFFER_SIZE = 16;
        public const uint Data64Len = 64;
        public const uint Data16Len = CMD_BUFFER_SIZE;
        /// <summary>
        /// Each hub command writes this byte into command byte 2 as the master channel.
        /// </summary>
        protected Byte SubChannel;

        /// <summary>
        /// High byte is the command family (0xCB in BulkCMD_Base) and low byte the specific
        /// command, ORed in by subclass constructors.
        /// </summary>
        protected UInt16 m_cmd;
        protected Byte[] m_cmdBuffer;
        protected Byte[] m_dataBuffer;
        protected UInt32 m_dataSize;
        /// <summary>
        /// Selects the length PrepareCmd writes: 64 for the two 64-byte types, otherwise 16.
        /// </summary>
        protected USBBlockType m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
        protected DirectInOut m_DirectIn;
        const int SleepGap = 10;

        public Bulk_Driver(Byte SubChannel)
        {
            this.SubChannel = SubChannel;
            m_cmdBuffer = new Byte[CMD_BUFFER_SIZE];
            m_dataBuffer = new Byte[CHUNK_SIZE * 4];
        }

        public Bulk_Driver(Byte SubChannel, UInt16 CMD)
        {
            this.SubChannel = SubChannel;
            m_cmd = CMD;

            m_cmdBuffer = new Byte[CMD_BUFFER_SIZE];
            m_dataBuffer = new Byte[CHUNK_SIZE * 4];
        }

        public virtual void PrepareCmd()
        {
            // Clearing first keeps parameter bytes from a previous invocation on the same instance
            // out of the new command.
            Array.Clear(m_cmdBuffer, 0, m_cmdBuffer.Length);
            // Big-endian split, e.g. m_cmd 0xCB14 gives byte 0 = 0xCB and byte 1 = 0x14.
            m_cmdBuffer[0] = (Byte)(m_cmd >> 8);
            m_cmdBuffer[1] = (Byte)(m_cmd & 0x00FF);

            // Bytes 14–15 hold the block length, 16 by default, e.g. OUT16 gives 0x00, 0x10.
            m_cmdBuffer[14] = 0x00;
            m_cmdBuffer[15] = 16;
            // Both the IN64 and OUT64 types announce 64, e.g. bytes 14–15 become 0x00, 0x40.
            if (m_BlockType == USBBlockType.USBCMD_TYPE_OUT64 || m_BlockType == USBBlockType.USBCMD_TYPE_IN64)
            {
                m_cmdBuffer[14] = 0x00;
                m_cmdBuffer[15] = 64;

            }
        }
        public virtual bool StartInvoke(UInt16 command, byte data)
        {
            return false;
        }

        public virtual bool StartInvoke(UInt16 command, UInt16 data)
        {
            return false;
        }

        public virtual bool StartInvoke(UInt16 command, byte[] data)
        {
            return false;
        }

        public virtual bool StartInvoke(UInt16 command, ref byte data)
        {
            return false;
        }

        public virtual bool StartInvoke(UInt16 command, ref UInt16 data)
        {
            return false;
        }

        public virtual bool StartInvoke(UInt16 command, ref byte[] data)
        {
            return false;
        }

        public virtual bool StartInvoke(byte[] command, ref byte[] data)
        {
            return false;
        }
        /// <summary>
        /// Callers treat 0 in this first reply byte as success.
        /// </summary>
        public virtual byte GetErrorCode()
        {
            return m_dataBuffer[0];
        }

        public virtual UInt16 GetCommandCode()
        {
            return m_cmd;
        }

        public virtual byte GetErrorStatus()
        {
            return m_dataBuffer[1];
        }

        public virtual bool IsStartProgramCmd()
        {
            return false;
        }

        /// <summary>
        /// Hands out the internal buffer itself, not a copy, along with m_dataSize.
        /// </summary>
        public virtual byte[] GetDataBuffer(ref UInt32 dwSize)
        {
            dwSize = m_dataSize;
            return m_dataBuffer;
        }

    }
    internal class BulkCMD_Base : Bulk_Driver
    {
        private const byte BaseCMD = 0xCB;

        public const byte USBCOM_BasicCMD = 0xCB;
        public const byte USBCOM_READFWVER = 0x80;     //操作反馈：命令码(2Bytes)+Return Value(1Byte)+Firmard Version(2Bytes)
        public const byte USBCOM_READBOOTVER = 0x81;   //操作反馈：命令码(2Bytes)+Return Value(1Byte)+Boot Version(2Bytes)
        public const byte USBCOM_FWERASE = 0x82;       //操作请求：命令码(2Bytes)+0xAA+0x55
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)
        public const byte USBCOM_FWPROGRAM = 0x83;     //操作请求：命令码(2Bytes)+0xAA+0x55+64Bytes Data Out
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)
        public const byte USBCOM_FWREAD = 0x84;        //操作请求：命令码(2Bytes)+0xAA+0x55
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)+64Bytes Data in
        public const byte USBCOM_DONE = 0x85;          //操作请求：命令码(2Bytes)+0xAA+0x55
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)

        public const byte USBCOM_SPIREADVER = 0xC0;    //操作反馈：命令码(2Bytes)+Return Value(1Byte)+Flash Chip Version(2Bytes)+Jedec ID(2Bytes)
        public const byte USBCOM_SPIERASE = 0xC1;      //操作请求：命令码(2Bytes)
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)
        public const byte USBCOM_SPIPROGRAM = 0xC2;    //操作请求：命令码(2Bytes)+Address High(1Byte)+Address Med(1Byte)+Address Low(1Byte)+64Bytes Data Out
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)
        public const byte USBCOM_SPIREAD = 0xC3;       //操作请求：命令码(2Bytes)+Address High(1Byte)+Address Med(1Byte)+Address Low(1Byte)
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)+64Bytes Data in
        public const byte USBCOM_SPIDONE = 0xC4;       //操作请求：命令码(2Bytes)+0xAA+0x55
                                                       //操作反馈：命令码(2Bytes)+Return Value(1Byte)

        public const byte USB_HUB_READSTATUS = 0x10;       //Channel ReadCOMStatus
        public const byte USB_HUB_SETMODBUS = 0x11;        //MasterChannel(1 Byte)+SlaveChannel(1Byte)+Auto_EN(1Byte)+BaudRate(4 Bytes)+Parity(1 Byte)+StopBits(1 Byte)+DataSize(2 Bytes)
        public const byte USB_HUB_COMWRITE = 0x12;         //MasterChannel(1 Byte)+SlaveChannel(1Byte)+ReadWrite Flag(1Byte)+WordLength(1Byte)+NamedAddress(1Byte)+WriteData(2Bytes)
        public const byte USB_HUB_COMWRITEBUF = 0x13;      //MasterChannel(1 Byte)+SlaveChannel(1Byte)+ReadWrite Flag(1Byte)+BufLength(1 Byte)+StartAdr(4 Bytes)+Data1+...+DataN(2*N Bytes)
        public const byte USB_HUB_COMREAD = 0x14;          //MasterChannel(1 Byte)+SlaveChannel(1Byte)+WordLength(1Byte)+NamedAddress(1Byte)
        public const byte USB_HUB_COMREADBUF = 0x15;       //MasterChannel(1 Byte)+SlaveChannel(1Byte)+ReadWrite Flag(1Byte)+BufLength(1 Byte)+StartAdr(4 Bytes)
        public const byte USB_HUB_READBUF = 0x16;          //Channel StartAdr(4 Bytes)+BufLength(1 Byte)

        public BulkCMD_Base(byte SubChannel)
            : base(SubChannel)
        {
            // Sets 0xCB00; each subclass constructor ORs its low command byte into it, e.g.
            // READSTATUS gives 0xCB10.
            m_cmd = BaseCMD << 8;
        }

        /// <summary>
        /// Returns 0 here; each hub subclass overrides it to return its own low command byte.
        /// </summary>
        public virtual byte getBulkCMD()
        {
            return 0;
        }

        /// <summary>
        /// Uses subchannel 0.
        /// </summary>
        static public BulkCMD_Base Create(BulkCMDType cmd)
        {
            return Create(0, cmd);
        }

        /// <summary>
        /// SubChan is truncated to a byte, e.g. 257 becomes 1, and an unmapped type returns null,
        /// so callers of this overload must check the result.
        /// </summary>
        static public BulkCMD_Base Create(int SubChan, BulkCMDType cmd)
        {
            byte SubC = (byte)SubChan;

            switch (cmd)
            {
                case BulkCMDType.ReadStatus:
                    return new Bulk_Command.BulkCMD_Hub_ReadStatus(SubC);
                case BulkCMDType.SetModbus:
                    return new Bulk_Command.BulkCMD_Hub_Configure(SubC);
                case BulkCMDType.ReadSpoolerBuf:
                    return new Bulk_Command.BulkCMD_Hub_Buffer(SubC);
                case BulkCMDType.ReadByte:
                    return new Bulk_Command.BulkCMD_HUB_ReadByte(SubC);
                case BulkCMDType.ReadWord:
                    return new Bulk_Command.BulkCMD_HUB_ReadWord(SubC);
                case BulkCMDType.ReadBufInc:
                    return new Bulk_Command.BulkCMD_HUB_ReadBufIncADR(SubC);
                case BulkCMDType.ReadBufNoInc:
                    return new Bulk_Command.BulkCMD_HUB_ReadBufNoADR(SubC);
                case BulkCMDType.ReadBufIncNoCMD:
                    return new Bulk_Command.BulkCMD_HUB_ReadBufIncADRNoCMD(SubC);
                case BulkCMDType.ReadBufNoIncNoCMD:
                    return new Bulk_Command.BulkCMD_HUB_ReadBufNoADRNoCMD(SubC);
                case BulkCMDType.WriteByte:
                    return new Bulk_Command.BulkCMD_HUB_WriteByte(SubC);
                case BulkCMDType.WriteWord:
                    return new Bulk_Command.BulkCMD_HUB_WriteWord(SubC);
                case BulkCMDType.WriteBufInc:
                    return new Bulk_Command.BulkCMD_HUB_WriteBufIncADR(SubC);
                case BulkCMDType.WriteBufNoInc:
                    return new Bulk_Command.BulkCMD_HUB_WriteBufNOADR(SubC);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Status is true only when the four bytes at buf offsets 2–5, read as a UInt32 in machine
        /// byte order, equal 1; on failure it stays false. The ReadStatus reply copy fills
        /// buf[0..10] from data bytes 1..11, so offsets 2–5 come from reply bytes 3–6.
        /// </summary>
        public static bool GetCOMStatus(int subindex, out bool status)
        {
            byte[] buf = new byte[32];
            bool ret = GetCOMStatus(subindex, ref buf);
            status = false;
            if (ret)
                status = (BitConverter.ToUInt32(buf, 2) == 1);
            return ret;
        }
        /// <summary>
        /// buf must hold at least 11 bytes for the ReadStatus copy; the bool overload above passes
        /// 32.
        /// </summary>
        public static bool GetCOMStatus(int subindex, ref byte[] buf)
        {
            bool ret = false;
            // subindex serves as both the subchannel and the channel number that StartInvoke
            // writes into command byte 2.
            Bulk_Driver bulk = BulkCMD_Base.Create(subindex, BulkCMDType.ReadStatus);
            ret = bulk.StartInvoke((UInt16)(subindex), ref buf);
            // Success needs both a true return from StartInvoke and a zero error byte.
            if (ret && bulk.GetErrorCode() == 0)
                ret = true;
            else
                ret = false;

            return ret;
        }
    }
}
