/*
 * Builds device command frames, one subclass per command, chosen by the Create factory from an
 * IAPCMD367303 value. Each DoCommand override first calls the base check, which throws when
 * USB.GetUART() returns null. It then fills _cmdBuffer with a fixed leading pattern, a command
 * byte and fields from IAP_DataBase, and sends the frame through Communicator on the instance's
 * channel. The two read commands instead go through the shared static _usb and place the reply in
 * IAPData.Data. Multi-byte address, length and checksum fields are cut to 16 bits and sent high
 * byte first.
 */
namespace Fennovel.BP.DeviceFirmwareUpdate.SH367303
{
    using Fennovel.BP.DataStruct;
    using System;
    using System.Threading;

    class IAP367303_V0001
    {
        /// <summary>
        /// Static, so it is created once and shared by every instance and channel.
        /// </summary>
        protected static USB _usb = USB.Create(USBR_367303.WriteMultiReadMulti, USBW_367303.WriteMultiByte);

        /// <summary>
        /// ISP 命令默认字节
        /// </summary>
        protected const byte IAP_BasicCMD = 0xff;

        /// <summary>
        /// 最大缓冲区长度
        /// </summary>
        public const int MaxBufLen = 16;

        /// <summary>
        /// ISP版本
        /// </summary>
        public const int IAPVersion = 0x0001;

        /// <summary>
        /// 命令缓冲区
        /// </summary>
        protected byte[] _cmdBuffer;

        public readonly int ChannelIndex;

        public IAP367303_V0001(int ChannelIndex)
        {
            this.ChannelIndex = ChannelIndex;
        }

        /// <summary>
        /// Any value without a case returns null, so callers must check the result before calling
        /// DoCommand.
        /// </summary>
        public static IAP367303_V0001 Create(IAPCMD367303 cmd, int ChannelIndex)
        {
            switch (cmd)
            {
                case IAPCMD367303.EnterIAP:
                    return new IAP367303_V0001_EnterIAP(ChannelIndex);
                case IAPCMD367303.Erase:
                    return new IAP367303_V0001_Erase(ChannelIndex);
                case IAPCMD367303.Program:
                    return new IAP367303_V0001_Program(ChannelIndex);
                case IAPCMD367303.BlankCheck:
                    return new IAP367303_V0001_BlankCheck(ChannelIndex);
                case IAPCMD367303.Checksum:
                    return new IAP367303_V0001_Checksum(ChannelIndex);
                case IAPCMD367303.Read4Byte:
                    return new IAP367303_V0001_Read4Byte(ChannelIndex);
                case IAPCMD367303.ReadFlash:
                    return new IAP367303_V0001_ReadFlash(ChannelIndex);
                case IAPCMD367303.Reset:
                    return new IAP367303_V0001_Reset(ChannelIndex);
            }

            return null;
        }

        /// <summary>
        /// Only performs the UART check; the overrides call it and ignore its false result.
        /// </summary>
        protected virtual bool DoCommand()
        {
            if (USB.GetUART() == null)
            {
                throw new NotSupportedException("Current Modbus Does NOT Support ISP!");
            }
            return false;
        }

        /// <summary>
        /// Subclasses replace this overload. Here it only checks and returns false.
        /// </summary>
        public virtual bool DoCommand(IAP_DataBase IAPData)
        {
            if (USB.GetUART() == null)
            {
                throw new NotSupportedException("Current Modbus Does NOT Support ISP!");
            }
            return false;
        }

        /// <summary>
        /// None of the command classes that Create returns override this overload, so through them
        /// it only runs the check and returns false.
        /// </summary>
        public virtual bool DoCommand(ref IAP_DataBase IAPData)
        {
            if (USB.GetUART() == null)
            {
                throw new NotSupportedException("Current Modbus Does NOT Support ISP!");
            }
            return false;
        }
    }

    class IAP367303_V0001_EnterIAP : IAP367303_V0001
    {
        public IAP367303_V0001_EnterIAP(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// IAPData is never read here. Unlike the other commands, the frame goes through
        /// WriteMultibyteNoCRC with 0x55 as its second argument, after a 20 ms pause, and that
        /// call's result is returned.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[7];
            _cmdBuffer[0] = 0x05;
            _cmdBuffer[1] = 0x0A;
            _cmdBuffer[2] = 0x09;
            _cmdBuffer[3] = 0x06;
            _cmdBuffer[4] = (byte)'I';
            _cmdBuffer[5] = (byte)'S';
            _cmdBuffer[6] = (byte)'P';
            Thread.Sleep(20);

            if (!Fennovel.BP.DataStruct.Communicator.WriteMultibyteNoCRC(ChannelIndex, 0x55, _cmdBuffer))
            {
                return false;
            }

            return true;
        }
    }

    class IAP367303_V0001_Erase : IAP367303_V0001
    {
        public IAP367303_V0001_Erase(int ChannelIndex) : base(ChannelIndex)
        {
        }

        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[7];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xfe;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;
            // Only the low byte of Address is sent; for example, 0x0312 sends 0x12.
            _cmdBuffer[6] = (byte)IAPData.Address;

            return Communicator.WriteMultiByteNoCheckSum(ChannelIndex, IAP_BasicCMD, _cmdBuffer);
        }
    }

    class IAP367303_V0001_Program : IAP367303_V0001
    {
        public IAP367303_V0001_Program(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// Data longer than 64 bytes throws before anything is sent. The frame is 8 header bytes,
        /// then the data, then one sum byte. For example, data {0x80, 0x90} sums to 0x110, and the
        /// last byte is 0x10.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            int sum = 0;
            if (IAPData.Data.Length > 64)
            {
                throw new ArgumentOutOfRangeException("The Buffer Length must less than or equal with " + MaxBufLen + "!");
            }

            _cmdBuffer = new byte[9 + IAPData.Data.Length];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xfd;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;
            // For example, Address 0x1234 becomes 0x12 then 0x34. Bits above 16 are dropped.
            _cmdBuffer[6] = (byte)((ushort)IAPData.Address >> 8);
            _cmdBuffer[7] = (byte)((ushort)IAPData.Address & 0xff);
            for (int i = 0; i < IAPData.Data.Length; i++)
            {
                _cmdBuffer[i + 8] = IAPData.Data[i];
                sum += IAPData.Data[i];
            }
            _cmdBuffer[8 + IAPData.Data.Length] = (byte)sum;

            return Communicator.WriteMultiByteNoCheckSum(ChannelIndex, IAP_BasicCMD, _cmdBuffer);
        }
    }

    class IAP367303_V0001_BlankCheck : IAP367303_V0001
    {
        public IAP367303_V0001_BlankCheck(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// Sends a 10-byte frame: the header, FlashCon, then address and length, two bytes each.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[10];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xfc;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;
            _cmdBuffer[6] = (byte)((ushort)IAPData.Address >> 8);
            _cmdBuffer[7] = (byte)((ushort)IAPData.Address & 0xff);
            _cmdBuffer[8] = (byte)((ushort)IAPData.Length >> 8);
            _cmdBuffer[9] = (byte)((ushort)IAPData.Length & 0xff);

            return Communicator.WriteMultiByteNoCheckSum(ChannelIndex, IAP_BasicCMD, _cmdBuffer);
        }
    }

    class IAP367303_V0001_Checksum : IAP367303_V0001
    {
        public IAP367303_V0001_Checksum(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// Extends the BlankCheck layout with the 16-bit Checksum at offsets 10 and 11, making a
        /// 12-byte frame.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[12];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xfb;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;
            _cmdBuffer[6] = (byte)((ushort)IAPData.Address >> 8);
            _cmdBuffer[7] = (byte)((ushort)IAPData.Address & 0xff);
            _cmdBuffer[8] = (byte)((ushort)IAPData.Length >> 8);
            _cmdBuffer[9] = (byte)((ushort)IAPData.Length & 0xff);
            _cmdBuffer[10] = (byte)((ushort)IAPData.Checksum >> 8);
            _cmdBuffer[11] = (byte)((ushort)IAPData.Checksum & 0xff);

            return Communicator.WriteMultiByteNoCheckSum(ChannelIndex, IAP_BasicCMD, _cmdBuffer);
        }
    }

    class IAP367303_V0001_Read4Byte : IAP367303_V0001
    {
        public IAP367303_V0001_Read4Byte(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// Replaces IAPData.Data with a new 4-byte array before the read. Because IAP_DataBase is a
        /// class, the caller's object holds the reply afterwards.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[6];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xf9;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;

            IAPData.Data = new byte[4];
            return _usb.Read(ChannelIndex, _cmdBuffer, ref IAPData.Data);
        }
    }

    class IAP367303_V0001_ReadFlash : IAP367303_V0001
    {
        public IAP367303_V0001_ReadFlash(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// Sends the address as two bytes and reads the reply into a fresh 64-byte Data array on
        /// the caller's object.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[8];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xfa;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = (byte)IAPData.FlashCon;
            _cmdBuffer[6] = (byte)((ushort)IAPData.Address >> 8);
            _cmdBuffer[7] = (byte)((ushort)IAPData.Address & 0xff);

            IAPData.Data = new byte[64];
            return _usb.Read(ChannelIndex, _cmdBuffer, ref IAPData.Data);
        }
    }

    class IAP367303_V0001_Reset : IAP367303_V0001
    {
        public IAP367303_V0001_Reset(int ChannelIndex) : base(ChannelIndex)
        {
        }

        /// <summary>
        /// IAPData is not read. Offset 5 holds the fixed 0x7f instead of FlashCon, and the frame
        /// goes through WriteMultiByteNoInc rather than WriteMultiByteNoCheckSum.
        /// </summary>
        public override bool DoCommand(IAP_DataBase IAPData)
        {
            base.DoCommand();

            _cmdBuffer = new byte[6];
            _cmdBuffer[0] = 0xff;
            _cmdBuffer[1] = 0xf8;
            _cmdBuffer[2] = 0x49;
            _cmdBuffer[3] = 0x53;
            _cmdBuffer[4] = 0x50;
            _cmdBuffer[5] = 0x7f;

            return Communicator.WriteMultiByteNoInc(ChannelIndex, IAP_BasicCMD, _cmdBuffer);
        }
    }
}
