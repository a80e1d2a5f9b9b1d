/*
 * Fixed-width numeric register types built on SBSDataStruct. Each reverses its buffer before
 * BitConverter, which on a little-endian machine reads buffer[0] as the most significant byte.
 * GetDataFromBuffer decodes into nValue, and GetStringFromValue calls it first and then formats
 * with Formatter. GetBufferFromString parses hex when Formatter contains X and decimal otherwise,
 * returning null on a parse failure. The control-command variants only change the hub command by
 * adding 0x01000000.
 */
using System;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Control 数据
    /// </summary>
    class SBS_Control367303 : SBSDataStruct
    {
        public SBS_Control367303(SBSDataStruct data1) :base(data1)
        {
            this.buffer = new byte[4];
        }


        public override UInt16 GetBufferLength()
        {
            return 4;
        }

        public override void GetDataFromBuffer()
        {
            // A 4-byte buffer decodes to a UInt32. The branch for other lengths reads a UInt16 at
            // offset 2 of the reversed bytes.
            if (buffer.Length == 4)
                nValue = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            else
                nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(),2);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            UInt16 value = 0;
            // Only the high 16 bits are shown. Buffer {0x12,0x34,0x56,0x78} gives nValue
            // 0x12345678 and text "1234" with format "X4".
            if (nValue is UInt32)
                value = (UInt16)((UInt32)nValue >> 16);
            else
                value = (UInt16)nValue;
            return value.ToString(Formatter);
        }

        public override Byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                numberStyle = System.Globalization.NumberStyles.HexNumber;
            UInt32 value = 0;
            if (!UInt32.TryParse(str, numberStyle, null, out value))
                return null;
            else
            {
                // Values above 0xFFFF become 4 bytes and others 2, most significant byte first. In
                // hex, "1234" gives {0x12,0x34} and "12340000" gives {0x12,0x34,0x00,0x00}.
                if (value > 0xFFFF)
                    return BitConverter.GetBytes(value).Reverse().ToArray();
                else
                    return BitConverter.GetBytes((UInt16)value).Reverse().ToArray();
            }
        }
    }

    /// <summary>
    /// Inherits all behaviour of SBS_Control367303; only the type differs, so Create can name it
    /// for SBS_367309.
    /// </summary>
    class SBS_Control367309 : SBS_Control367303
    {
        public SBS_Control367309(SBSDataStruct data1)
            : base(data1)
        {
        }
    }

    class SBS_UInt16 : SBSDataStruct
    {
        public SBS_UInt16(SBSDataStruct data1)
            : base(data1)
        {
            this.buffer = new byte[2];
        }

        public override UInt16 GetBufferLength()
        {
            return 2;
        }

        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // The mask promotes the value to int without changing it, so Formatter formats an int.
            return ((UInt16)nValue&0xFFFF).ToString(Formatter);
        }

        public override Byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                numberStyle = System.Globalization.NumberStyles.HexNumber;
            UInt16 value = 0;
            // Values above 65535 fail UInt16.TryParse and give null. With a hex format, "1234"
            // gives {0x12,0x34}.
            if (!UInt16.TryParse(str, numberStyle, null, out value))
                return null;
            else
                return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    class SBS_UInt32 : SBSDataStruct
    {
        public SBS_UInt32(SBSDataStruct data1)
            : base(data1)
        {
            this.buffer = new byte[4];
        }

        public override UInt16 GetBufferLength()
        {
            return 4;
        }

        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // The mask promotes the value to long without changing it.
            return ((UInt32)nValue&0xFFFFFFFF).ToString(Formatter);
        }

        public override Byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                numberStyle = System.Globalization.NumberStyles.HexNumber;
            UInt32 value = 0;
            // Input such as "12345678" in hex gives {0x12,0x34,0x56,0x78}, which GetDataFromBuffer
            // reads back as 0x12345678.
            if (!UInt32.TryParse(str, numberStyle, null, out value))
                return null;
            else
                return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    class SBS_ControlCMD : SBS_UInt16
    {
        public SBS_ControlCMD(SBSDataStruct data1)
            : base(data1)
        {
            this.buffer = new byte[2];
        }

        public override UInt16 GetBufferLength()
        {
            return 2;
        }

        /// <summary>
        /// Command 0x06 gives 0x01000006. SetStaticVariables stores that in WorkStatus as a UInt16,
        /// which matches this type's nValue.
        /// </summary>
        public override UInt32 GetHUBCommand()
        {
            return (UInt32)(0x01000000 | this.Command);
        }


        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((UInt16)nValue&0xFFFF).ToString(Formatter);
        }

        public override Byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                numberStyle = System.Globalization.NumberStyles.HexNumber;
            UInt16 value = 0;
            if (!UInt16.TryParse(str, numberStyle, null, out value))
                return null;
            else
                return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    class SBS_ControlCMD32 : SBS_UInt32
    {
        public SBS_ControlCMD32(SBSDataStruct data1)
            : base(data1)
        {
            this.buffer = new byte[4];
        }

        public override UInt16 GetBufferLength()
        {
            return 4;
        }

        public override UInt32 GetHUBCommand()
        {
            // Command 0x17 gives 0x01000017. SetStaticVariables unboxes that as a UInt32, which
            // this type's GetDataFromBuffer stores.
            return (UInt32)(0x01000000 | this.Command);
        }


        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((UInt32)nValue&0xFFFFFFFF).ToString(Formatter);
        }

        public override Byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                numberStyle = System.Globalization.NumberStyles.HexNumber;
            UInt32 value = 0;
            if (!UInt32.TryParse(str, numberStyle, null, out value))
                return null;
            else
                return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }
}
