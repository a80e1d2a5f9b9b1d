/*
 * Device firmware update commands built on the same 16-byte command and 256-byte data buffers as
 * the hub commands, always on subchannel 0. USBCMD_DFU hides the hub factory with its own Create,
 * which maps each BulkDFUCMD to a subclass and throws for anything else. It also adds StartInvoke
 * overloads that throw unless a subclass overrides them. Each subclass ORs its low command byte
 * into 0xCB00. Its override calls PrepareCmd and, for the address-taking commands, writes a 32-bit
 * address big-endian into command bytes 2–5. Version reads decode two reply bytes, and program and
 * read move one 64-byte block between a caller's array, the data buffer and the public DataOut
 * copy.
 */
using System;


namespace Fennovel.BP.USBCOM.Modbus.BulkCOM.DeviceFirmwareUpdate
{
    class USBCMD_DFU : BulkCMD_Base
    {
        private const byte BaseCMD = 0xCB;
        public const UInt32 STM32FlashOffset = 0x08000000;
        public const UInt32 STM32AppOffset = 0x8000;
        public const UInt32 STM32AFIStartAddr = 0x8040000;
        public const UInt32 STM32AFILen = 0x0800;
        public const UInt32 STM32_C51ISPAddr = 0x08031000;

        /// <summary>
        /// Always subchannel 0, so command byte 2 carries only what a subclass writes there.
        /// </summary>
        public USBCMD_DFU()
            : base(0)
        {
        }
        /// <summary>
        /// Declared with new, so a call made through BulkCMD_Base reaches the hub factory instead;
        /// unlisted values throw InvalidOperationException instead of returning null.
        /// </summary>
        static new public USBCMD_DFU Create(BulkDFUCMD cmdType)
        {
            switch (cmdType)
            {
                case BulkDFUCMD.ReadFWVer:
                    return new USBDFU_ReadFWVer();
                case BulkDFUCMD.ReadBootVer:
                    return new USBDFU_ReadBootVer();
                case BulkDFUCMD.FWErase:
                    return new USBDFU_FWErase();
                case BulkDFUCMD.FWProgram:
                    return new USBDFU_FWProgram();
                case BulkDFUCMD.FWRead:
                    return new USBDFU_FWRead();
                case BulkDFUCMD.Done:
                    return new USBDFU_Done();
                default:
                    throw new InvalidOperationException("This BulkDFUCMD " + cmdType.ToString() + " ain't supported!");
            }
        }
        /// <summary>
        /// Unlike the hub base overloads, which return false, these throw when the subclass does
        /// not override the one called.
        /// </summary>
        public virtual bool StartInvoke()
        {
            throw new InvalidOperationException("StartInvoke(): the caller ain't override this function!");
        }

        public virtual bool StartInvoke(UInt32 address)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address): the caller ain't override this function!");
        }

        public virtual bool StartInvoke(UInt32 address, byte[] DataIn, UInt32 Index)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address, byte[] DataIn, UInt32 Index): the caller ain't override this function!");
        }
        public virtual bool StartInvoke(UInt32 address, ref byte[] DataIn, UInt32 Index)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address, ref byte[] DataIn, UInt32 Index): the caller ain't override this function!");
        }
    }

    class USBDFU_ReadFWVer : USBCMD_DFU
    {
        UInt16 FWVer = 0xFFFF;
        public USBDFU_ReadFWVer()
        {
            m_cmd |= USBCOM_READFWVER;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke()
        {
            this.PrepareCmd();
            bool ret = true;
            if (this.GetErrorCode() == 0)
            {
                // Big-endian from reply bytes 1 and 2, e.g. 0x01 and 0x23 give 0x0123. The method
                // returns true either way, so a failure shows only as 0xFFFF.
                FWVer = (UInt16)(m_dataBuffer[1] << 8 | m_dataBuffer[2]);
            }
            else
            {
                FWVer = 0xFFFF;
            }
            return ret;
        }
    }

    class USBDFU_ReadBootVer : USBCMD_DFU
    {
        /// <summary>
        /// Holds 0xFFFF until a successful read, and again after a read with a nonzero error byte.
        /// </summary>
        public UInt16 BootVer = 0xFFFF;
        public USBDFU_ReadBootVer()
        {
            m_cmd |= USBCOM_READBOOTVER;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke()
        {
            this.PrepareCmd();
            bool ret = true;
            if (this.GetErrorCode() == 0)
            {
                BootVer = (UInt16)(m_dataBuffer[1] << 8 | m_dataBuffer[2]);
            }
            else
            {
                BootVer = 0xFFFF;
            }
            return ret;

        }
    }

    class USBDFU_FWErase : USBCMD_DFU
    {
        public USBDFU_FWErase()
        {
            m_cmd |= USBCOM_FWERASE;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public override bool StartInvoke(UInt32 address)
        {
            this.PrepareCmd();

            //Address
            m_cmdBuffer[2] = (Byte)(address >> 24);
            // Big-endian, e.g. 0x08008000 gives bytes 0x08, 0x00, 0x80, 0x00.
            m_cmdBuffer[3] = (Byte)(address >> 16);
            m_cmdBuffer[4] = (Byte)(address >> 8);
            m_cmdBuffer[5] = (Byte)(address >> 0);

            return true;
        }
    }

    class USBDFU_FWProgram : USBCMD_DFU
    {
        /// <summary>
        /// Keeps a copy of the last 64-byte block placed in the data buffer.
        /// </summary>
        public Byte[] DataOut;
        public USBDFU_FWProgram()
        {
            m_cmd |= USBCOM_FWPROGRAM;
            // IN64 makes PrepareCmd announce 64 in bytes 14–15.
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
            DataOut = new Byte[Bulk_Driver.Data64Len];
        }

        public override bool StartInvoke(UInt32 address, byte[] DataIn, UInt32 Index)
        {
            this.PrepareCmd();

            //Address
            m_cmdBuffer[2] = (Byte)(address >> 24);
            m_cmdBuffer[3] = (Byte)(address >> 16);
            m_cmdBuffer[4] = (Byte)(address >> 8);
            m_cmdBuffer[5] = (Byte)(address >> 0);

            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            // DataIn must hold at least Index + 64 bytes, or Array.Copy throws; e.g. Index 128
            // copies DataIn[128..191].
            Array.Copy(DataIn, Index, m_dataBuffer, 0, Bulk_Driver.Data64Len);
            Array.Copy(DataIn, Index, DataOut, 0, Bulk_Driver.Data64Len);

            return true;
        }
    }

    class USBDFU_FWRead : USBCMD_DFU
    {
        public Byte[] DataOut;
        public USBDFU_FWRead()
        {
            m_cmd |= USBCOM_FWREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
            DataOut = new Byte[Bulk_Driver.Data64Len];
        }

        public override bool StartInvoke(UInt32 address, ref byte[] DataIn, UInt32 Index)
        {
            this.PrepareCmd();

            //Address
            m_cmdBuffer[2] = (Byte)(address >> 24);
            m_cmdBuffer[3] = (Byte)(address >> 16);
            m_cmdBuffer[4] = (Byte)(address >> 8);
            m_cmdBuffer[5] = (Byte)(address >> 0);

            // Clears all of DataIn, then fills its first 64 bytes from the data buffer, so DataIn
            // needs at least 64 bytes; the result is always true.
            Array.Clear(DataIn, 0, DataIn.Length);
            Array.Clear(DataOut, 0, DataOut.Length);

            bool ret = true;
            if (ret)
            {
                Array.Copy(m_dataBuffer, 0, DataIn, 0, Bulk_Driver.Data64Len);
                Array.Copy(m_dataBuffer, 0, DataOut, 0, Bulk_Driver.Data64Len);
            }
            return ret;
        }
    }

    class USBDFU_Done : USBCMD_DFU
    {
        public USBDFU_Done()
        {
            m_cmd |= USBCOM_DONE;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        /// <summary>
        /// Sends only the header that PrepareCmd builds and always returns true.
        /// </summary>
        public override bool StartInvoke()
        {
            this.PrepareCmd();

            return true;
        }
    }

}
