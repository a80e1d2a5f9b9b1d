/*
 * Concrete hub commands, one class per operation. Each constructor ORs a low command byte into
 * 0xCB00 and picks a block type, and most classes override exactly one StartInvoke overload. Each
 * override calls PrepareCmd first to clear the command buffer and write the header, then places
 * its parameters from byte 2 onward. It then checks the error byte at data offset 0 and, only on
 * zero, copies reply bytes out of the data buffer. Classes sharing a command code are told apart
 * only by the byte written at offset 3: the read and write byte/word classes use 0 or 1, and the
 * buffer classes use flags 0–3. Create in BulkCMD_Base is the usual way to obtain these objects.
 */
using System;

namespace Fennovel.BP.USBCOM.Modbus.BulkCOM.Bulk_Command
{
    /// <summary>
    /// The ushort argument of StartInvoke is ignored; data must hold at least 11 parameter bytes.
    /// </summary>
    class BulkCMD_Hub_Configure : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_SETMODBUS;
        }
        public BulkCMD_Hub_Configure(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_SETMODBUS;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(UInt16 dummy, ref byte[] data)
        {
            this.PrepareCmd();

            // data[0..10] fill command bytes 2..12 in order: data[0..4] go to 2..6, data[5..8] go
            // to 7..10, and data[9] and data[10] go to 11 and 12.
            m_cmdBuffer[2] = data[0];	//MasterChannel, Param1
            m_cmdBuffer[3] = data[1];	//SlaveChannel, Param2
            m_cmdBuffer[4] = data[2];	//Auto_EN, Param3
            m_cmdBuffer[5] = data[3];	//BaudRate, Param4
            m_cmdBuffer[6] = data[4];	//BaudRate, Param5
            Array.Copy(data, 5, m_cmdBuffer, 7, 4);	//BaudRate, Param6, Param7, Param8
            m_cmdBuffer[11] = data[9];	//Parity, Param9
            m_cmdBuffer[12] = data[10];	//StopBits, Param10

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            // On return, data is all zeros except data[0], which gets back the master channel byte
            // the caller passed in data[0].
            Array.Clear(data, 0, data.Length);
            data[0] = m_cmdBuffer[2];
            return ret;
        }
    }

    class BulkCMD_Hub_ReadStatus : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_READSTATUS;
        }
        public BulkCMD_Hub_ReadStatus(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_READSTATUS;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(ushort ChannelNo, ref byte[] data)
        {
            this.PrepareCmd();

            // Only the low byte of ChannelNo is sent, e.g. 0x0102 sends 0x02.
            m_cmdBuffer[2] = (Byte)ChannelNo;
            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                // Copies reply bytes 1..11 into data[0..10], so data needs at least 11 bytes; on
                // failure data is left unchanged.
                Array.Copy(m_dataBuffer, 1, data, 0, 11);
            }
            else
            {
                ret = false;
            }
            return ret;

        }
    }

    /// <summary>
    /// Reads the hub's spooler buffer: channel, start address (4 bytes) and buffer length (1 byte).
    /// </summary>
    class BulkCMD_Hub_Buffer : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_READBUF;
        }
        /// <summary>
        /// There is no StartInvoke override, so every invocation falls through to Bulk_Driver and
        /// returns false.
        /// </summary>
        public BulkCMD_Hub_Buffer(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_READBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
    }

    /// <summary>
    /// Create maps no BulkCMDType to this class, and with no override every StartInvoke returns
    /// false.
    /// </summary>
    class BulkCMD_HUB_Read : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREAD;
        }
        public BulkCMD_HUB_Read(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
    }

    /// <summary>
    /// Differs from ReadWord only by the 0 written at command byte 3 and by taking a single reply
    /// byte.
    /// </summary>
    class BulkCMD_HUB_ReadByte : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREAD;
        }
        public BulkCMD_HUB_ReadByte(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(UInt16 cmd, ref byte data)
        {
            this.PrepareCmd();

            // The master channel comes from the constructor's subchannel, not from the cmd
            // argument, and only the low byte of cmd is sent as the address.
            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)0;	//SlaveChannel, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                // The value sits at offset 2, after the error byte at 0 and the status byte at 1;
                // on failure data keeps its previous value.
                data = m_dataBuffer[2];
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    class BulkCMD_HUB_ReadWord : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREAD;
        }
        public BulkCMD_HUB_ReadWord(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(UInt16 cmd, ref UInt16 data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            // A 1 at byte 3 selects the word form of the shared read command; ReadByte sends 0.
            m_cmdBuffer[3] = (Byte)1;	//SlaveChannel, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3

            bool ret;
            ret = true;
            cmd = (UInt16)this.GetErrorCode();
            if (this.GetErrorCode() == 0x00)
            {
                // For example, reply bytes 0x34 at offset 2 and 0x12 at offset 3 give 0x1234 on a
                // little-endian host. WriteWord sends words high byte first, the opposite order.
                data = BitConverter.ToUInt16(m_dataBuffer, 2);	//Little Endian(LSB->MSB) for C51
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// Buffer read with flag 0 and an address; the reply payload starts at data offset 2.
    /// </summary>
    class BulkCMD_HUB_ReadBufIncADR : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREADBUF;
        }
        public BulkCMD_HUB_ReadBufIncADR(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREADBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
        public override bool StartInvoke(UInt16 cmd, ref byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)0;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            // The length is sent as one byte, so 300 is sent as 44; lengths above 255 wrap.
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                // With a source offset of 2 and a 256-byte buffer, data.Length above 254 makes
                // Array.Copy throw ArgumentException.
                Array.Copy(m_dataBuffer, 2, data, 0, data.Length);
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// Same request layout as ReadBufIncADR but with flag 1.
    /// </summary>
    class BulkCMD_HUB_ReadBufNoADR : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREADBUF;
        }
        public BulkCMD_HUB_ReadBufNoADR(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREADBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
        public override bool StartInvoke(UInt16 cmd, ref byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)1;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                // Copies from offset 0, so data[0] and data[1] receive the error and status bytes
                // ahead of the payload; lengths above 256 throw ArgumentException.
                Array.Copy(m_dataBuffer, data, data.Length);
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// Flag 2 with the address fixed at 0; the cmd argument is not sent.
    /// </summary>
    class BulkCMD_HUB_ReadBufIncADRNoCMD : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREADBUF;
        }
        public BulkCMD_HUB_ReadBufIncADRNoCMD(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREADBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
        public override bool StartInvoke(UInt16 cmd, ref byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)2;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)0;	//Address, Param3
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                Array.Copy(m_dataBuffer, data, data.Length);
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// Flag 3 with the address fixed at 0; the cmd argument is not sent.
    /// </summary>
    class BulkCMD_HUB_ReadBufNoADRNoCMD : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMREADBUF;
        }
        public BulkCMD_HUB_ReadBufNoADRNoCMD(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREADBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }
        public override bool StartInvoke(UInt16 cmd, ref byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)3;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)0;	//Address, Param3
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                Array.Copy(m_dataBuffer, data, data.Length);
            }
            else
            {
                ret = false;
            }
            return ret;

        }
    }

    /// <summary>
    /// Like BulkCMD_HUB_Read, it is not reachable through Create and has no StartInvoke override.
    /// </summary>
    class BulkCMD_HUB_Write : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMWRITE;
        }
        public BulkCMD_HUB_Write(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITE;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }
    }

    /// <summary>
    /// Sends one data byte at command byte 5; success depends only on the error byte being zero.
    /// </summary>
    class BulkCMD_HUB_WriteByte : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMWRITE;
        }
        public BulkCMD_HUB_WriteByte(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITE;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(UInt16 cmd, byte data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)0;	//SlaveChannel, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            m_cmdBuffer[5] = data;	//WriteData, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
    }

    class BulkCMD_HUB_WriteWord : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMWRITE;
        }
        public BulkCMD_HUB_WriteWord(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITE;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(UInt16 cmd, ushort data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)1;	//SlaveChannel, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            // High byte first, e.g. 0x1234 puts 0x12 in byte 5 and 0x34 in byte 6.
            m_cmdBuffer[5] = (Byte)(data >> 8);	//WriteData, Param4
            m_cmdBuffer[6] = (Byte)(data & 0x00ff);	//WriteData, Param4

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;

        }
    }

    /// <summary>
    /// IN64 makes PrepareCmd announce a 64-byte block in bytes 14–15.
    /// </summary>
    class BulkCMD_HUB_WriteBufIncADR : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMWRITEBUF;
        }
        public BulkCMD_HUB_WriteBufIncADR(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITEBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }
        public override bool StartInvoke(UInt16 cmd, byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)0;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            // Clearing first leaves every byte past data.Length zero; data longer than 256 bytes
            // makes Array.Copy throw, and the length byte at offset 5 wraps above 255.
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            Array.Copy(data, m_dataBuffer, data.Length);

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;

        }
    }

    /// <summary>
    /// Same as WriteBufIncADR except that byte 3 carries 1.
    /// </summary>
    class BulkCMD_HUB_WriteBufNOADR : BulkCMD_Base
    {
        public override byte getBulkCMD()
        {
            return USB_HUB_COMWRITEBUF;
        }
        public BulkCMD_HUB_WriteBufNOADR(byte SubChannel)
            : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITEBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }
        public override bool StartInvoke(UInt16 cmd, byte[] data)
        {
            this.PrepareCmd();

            m_cmdBuffer[2] = this.SubChannel;	//MasterChannel, Param1
            m_cmdBuffer[3] = (Byte)1;	//ReadWrite Flag, Param2
            m_cmdBuffer[4] = (Byte)cmd;	//Address, Param3
            m_cmdBuffer[5] = (Byte)data.Length;	//BufLength, Param4

            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            Array.Copy(data, m_dataBuffer, data.Length);

            bool ret;
            ret = true;
            if (this.GetErrorCode() == 0x00)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;

        }
    }
}
