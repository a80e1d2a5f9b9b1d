/*
 * Concrete SBSDataStruct types that turn a fixed-size byte buffer into display text and, for the
 * scalar types, turn text back into bytes. The four scalar types are a 16-bit and a 32-bit signed
 * integer, an offset temperature and a six-byte BCD clock. Their GetStringFromValue first runs
 * GetDataFromBuffer, which reverses a copy of the buffer before BitConverter, so on a
 * little-endian host the first byte is the most significant; their GetBufferFromString reverses
 * again so parsed values go out in that same order. The 32-byte group types put 0x03 in the top
 * byte of their command, read fields as big-endian 16-bit words and hand back their own buffer
 * from GetBufferFromString. DODGrid, Tout, CoulombOffset and Jeita also write decoded values into
 * per-channel arrays indexed by ChannelIndex, which CoulombOffset, TrueSBS and BlackBox print, so
 * those columns are current only after the writing groups have been formatted for the same
 * channel.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Two-byte signed integer. Bytes 0xFF 0x9C decode to -100, which is then shown through
    /// Formatter.
    /// </summary>
    class SBS_Int16 : SBSDataStruct
    {
        public SBS_Int16(SBSDataStruct data1) : base(data1)
        {
            // This runs after base(data1), so it replaces any buffer the base constructor
            // assigned. The length matches what GetBufferLength reports.
            buffer = new byte[2];
        }

        public override ushort GetBufferLength()
        {
            return 2;
        }

        public override SignedFlag GetSignedFlag()
        {
            return SignedFlag.Signed;
        }

        public override void GetDataFromBuffer()
        {
            // Reverse works on a copy, so the stored buffer keeps its received order; ToInt16
            // reads the reversed copy from index 0.
            nValue = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
        }

        public override String GetStringFromValue()
        {
            // Decoding on every call means the text always reflects the current buffer contents,
            // never an older nValue.
            GetDataFromBuffer();
            // The cast matches the short stored by GetDataFromBuffer, so Formatter applies to a
            // 16-bit value; with "X4", -100 prints as FF9C.
            return ((short)nValue).ToString(Formatter);
        }

        public override byte[] GetBufferFromString(String str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            // An X anywhere in Formatter, upper or lower case, switches parsing to hexadecimal so
            // the text shown can be typed back in.
            if (Formatter.ToUpper().IndexOf('X') != -1)
            {
                // HexNumber accepts only hex digits and surrounding spaces, with no sign and no 0x
                // prefix. It reads the digits as two's complement, so "FF9C" parses to -100.
                ns = System.Globalization.NumberStyles.HexNumber;
            }
            short value = 0;
            // A null provider means the current culture. Empty, malformed or out-of-range text
            // (outside -32768..32767) makes the method return null instead of bytes.
            if (!Int16.TryParse(str, ns, null, out value))
            {
                return null;
            }

            // GetBytes gives host order and the reversal restores the order GetDataFromBuffer
            // expects, so -100 goes out as 0xFF 0x9C on a little-endian host.
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    /// <summary>
    /// Four-byte signed counterpart of SBS_Int16, with the same byte order, the same
    /// Formatter-driven hex switch and the same null return on failed parsing.
    /// </summary>
    class SBS_Int32 : SBSDataStruct
    {
        public SBS_Int32(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[4];
        }

        public override ushort GetBufferLength()
        {
            return 4;
        }

        public override SignedFlag GetSignedFlag()
        {
            return SignedFlag.Signed;
        }

        public override void GetDataFromBuffer()
        {
            // Bytes 0x00 0x01 0x86 0xA0 decode to 100000.
            nValue = BitConverter.ToInt32(buffer.Reverse().ToArray(), 0);
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            // The int cast matches the value stored by GetDataFromBuffer; with "X8", -1 prints as
            // FFFFFFFF.
            return ((int)nValue).ToString(Formatter);
        }

        public override byte[] GetBufferFromString(String str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            // In hex mode "FFFFFFFF" parses to -1. Decimal text must fall within
            // -2147483648..2147483647, or null is returned.
            if (Formatter.ToUpper().IndexOf('X') != -1)
            {
                ns = System.Globalization.NumberStyles.HexNumber;
            }
            int value = 0;
            if (!Int32.TryParse(str, ns, null, out value))
            {
                return null;
            }

            // The reversed bytes put the most significant byte first on a little-endian host,
            // matching the decode above.
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    /// <summary>
    /// Unsigned 16-bit count in tenths, offset by 2731. Raw 2981 shows as 25.0 and raw 2731 shows
    /// as 0.0.
    /// </summary>
    class SBS_Temperature : SBSDataStruct
    {
        public SBS_Temperature(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[2];
        }

        public override ushort GetBufferLength()
        {
            return 2;
        }

        public override void GetDataFromBuffer()
        {
            // The word is read unsigned, so every raw value from 0 to 65535 decodes without a
            // sign.
            ushort ui = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            // The arithmetic is done in double, so one decimal is kept: 2736 gives 0.5 and 2631
            // gives -10.0.
            nValue = ((ui - 2731.0) / 10.0);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // The fixed "0.0" pattern always shows exactly one decimal, rounding any further
            // digits; the current culture picks the decimal separator.
            return ((double)nValue).ToString("0.0");
        }

        public override byte[] GetBufferFromString(string str)
        {
            double value = 0;
            // Parsing uses the current culture and default number styles. Text that does not parse
            // returns null.
            if (!Double.TryParse(str, out value))
            {
                return null;
            }

            // This inverts the decode. The short cast truncates toward zero, so "25.04" gives
            // 2981.4, then 2981 (0x0BA5), sent high byte first on a little-endian host.
            return BitConverter.GetBytes((short)(2731 + value * 10)).Reverse().ToArray();
        }
    }

    /// <summary>
    /// Six-byte clock, one BCD byte per two-digit field. The fields are printed in buffer order,
    /// index 0 first, joined by dashes.
    /// </summary>
    class SBS_RTC : SBSDataStruct
    { 
        public SBS_RTC(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[6];
        }

        public override UInt16 GetBufferLength()
        {
            return 6;
        }

        public override void GetDataFromBuffer()
        {
            String second, minute, hour, day, month, year;
            int bcdDecode;

            // Each byte holds two decimal digits, with tens in the high nibble: 0x59 becomes
            // 5*10+9 = 59. "D2" keeps a leading zero, so 0x07 prints as 07.
            bcdDecode = ((buffer[5] >> 4) * 10) + (buffer[5] & 0x0F);
            second = bcdDecode.ToString("D2");

            bcdDecode = ((buffer[4] >> 4) * 10) + (buffer[4] & 0x0F);
            minute = bcdDecode.ToString("D2");

            bcdDecode = ((buffer[3] >> 4) * 10) + (buffer[3] & 0x0F);
            hour = bcdDecode.ToString("D2");

            bcdDecode = ((buffer[2] >> 4) * 10) + (buffer[2] & 0x0F);
            day = bcdDecode.ToString("D2");

            bcdDecode = ((buffer[1] >> 4) * 10) + (buffer[1] & 0x0F);
            month = bcdDecode.ToString("D2");

            bcdDecode = ((buffer[0] >> 4) * 10) + (buffer[0] & 0x0F);
            year = bcdDecode.ToString("D2");

            // nValue becomes a 17-character string: six two-digit fields separated by five dashes.
            nValue = year + "-" + month + "-" + day + "-" + hour + "-" + minute + "-" + second;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            // GetDataFromBuffer has just assigned a string, so this branch returns the formatted
            // clock text.
            if (nValue != null)
            {
                return nValue.ToString();
            }
            return "";
        }

        public override byte[] GetBufferFromString(String str)
        {
            bool result = false;
            byte[] data = new byte[6];

            // Parts map in order to bytes 0..5, the same order GetDataFromBuffer prints them. Any
            // count other than six leaves result false, and null is returned.
            String[] values = str.Split('-');
            if (values.Length == 6)
            {
                // byte.TryParse accepts 0..255 and writes 0 on failure. Using &= keeps parsing the
                // remaining parts, but a single failure leaves result false.
                result = byte.TryParse(values[0], out data[0]);
                result &= byte.TryParse(values[1], out data[1]);
                result &= byte.TryParse(values[2], out data[2]);
                result &= byte.TryParse(values[3], out data[3]);
                result &= byte.TryParse(values[4], out data[4]);
                result &= byte.TryParse(values[5], out data[5]);
            }

            // Every limit here is below 100, so each accepted byte fits in two BCD digits. The
            // checks go by array position: 0 and 1 below 60, 2 below 24, 3 from 1 to 31, 4 from 1
            // to 12, and 5 up to 99.
            if ((result) && (data[5] <= 99) && (data[4] > 0 && data[4] < 13) && (data[3] > 0 && data[3] < 32) && (data[2] < 24)
                && (data[1] < 60) && (data[0] < 60))
            {
                for (int i = 0; i < 6; i++)
                {
                    // Division binds tighter than the shift, so 45 becomes (4 << 4) | 5 = 0x45,
                    // the inverse of the decode. The packing overwrites data in place before it is
                    // returned.
                    data[i] = (byte)((data[i] / 10 << 4) | (data[i] % 10));
                }
                return data;
            }

            return null;
        }
    }

    /// <summary>
    /// Thirty-two raw bytes shown as hex digit groups. The text form cannot be parsed back.
    /// </summary>
    class SBS367303RamRead : SBSDataStruct
    {
        public SBS367303RamRead(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            // 0x03 << 24 is 0x03000000, which OR merges into Command; a Command of 0x1A gives
            // 0x0300001A. Any bits Command already has in the top byte stay set.
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            // nValue receives the same array reference, not a copy, so later writes to buffer show
            // through nValue.
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            // Two hex digits are written per byte, with a space after every odd index, so bytes 12
            // 34 56 78 print as "1234 5678 ". The full buffer yields sixteen groups and a trailing
            // space.
            for (int i = 0; i < 32; i++)
            {
                data.Append(buffer[i].ToString("X2"));
                if (i % 2 == 1)
                {
                    data.Append(" ");
                }
            }
            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            // The string argument is ignored. The caller gets the live buffer array, so writing
            // into the result changes this object.
            return buffer;
        }
    }

    /// <summary>
    /// Shows bytes 0-1 as four hex digits, followed by fifteen big-endian unsigned words from
    /// offsets 2 to 30 in decimal.
    /// </summary>
    class SBS367303Group_Ra : SBSDataStruct
    {
        public SBS367303Group_Ra(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            data.Append(buffer[0].ToString("X2") + buffer[1].ToString("X2") + " ");
            for (int i = 2; i < 32; i += 2)
            {
                // The word is high byte times 256 plus low byte, whatever the host byte order.
                // Bytes 0x01 0x2C give 300, printed right-aligned as "  300 ". The largest value,
                // 65535, exactly fills five columns.
                ushort uValue = (ushort)((buffer[i] * 256) + (buffer[i + 1]));
                data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            }
            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;
        }
    }

    /// <summary>
    /// Mixes hex, signed and unsigned fields taken from odd and even offsets. Bytes 0, 1, 15, 16
    /// and 21 to 31 are not shown.
    /// </summary>
    class SBS367303Group_GaugeConfig : SBSDataStruct
    {
        public SBS367303Group_GaugeConfig(SBSDataStruct data1)
            : base(data1)
            {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            // The field is built in two steps, high byte times 256 then low byte added. The ushort
            // never overflows, because the maximum is 255*256+255 = 65535.
            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(uValue.ToString("X4") + " ");
            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            data.Append(uValue.ToString("X4") + " ");
            // Byte 6 is a single byte, so the words after it start at odd offsets: 7-8, 9-10,
            // 11-12 and 13-14.
            data.Append(buffer[6].ToString("X2") + " ");
            uValue = (ushort)((buffer[7]) * 256);
            uValue += buffer[8];
            // The short cast turns a set top bit into a sign: 0xFF9C prints -100. PadLeft only
            // pads and never cuts, so -32768 (six characters) widens this column.
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[9]) * 256);
            uValue += buffer[10];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[11]) * 256);
            uValue += buffer[12];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[13]) * 256);
            uValue += buffer[14];
            data.Append(uValue.ToString("X4") + " ");
            // Bytes 15 and 16 are skipped. Words 17-18 and 19-20 print unsigned.
            uValue = (ushort)((buffer[17]) * 256);
            uValue += buffer[18];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[19]) * 256);
            uValue += buffer[20];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows two flag bytes in hex, word 2-3 unsigned, nine signed words from offset 4 to 21, a
    /// fixed zero column, three unsigned words from 22 to 27 and two signed words from 28 to 31.
    /// </summary>
    class SBS367303Group_QmaxFlag : SBSDataStruct
    {
        public SBS367303Group_QmaxFlag(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            // Bytes 0 and 1 print separately as two hex digits each, not combined into a word.
            data.Append(buffer[0].ToString("X2") + " ");
            data.Append(buffer[1].ToString("X2") + " ");
            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            // Each signed word in this run is reinterpreted through short, so 0x8000 prints as
            // -32768.
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[6]) * 256);
            uValue += buffer[7];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[8]) * 256);
            uValue += buffer[9];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[10]) * 256);
            uValue += buffer[11];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[12]) * 256);
            uValue += buffer[13];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[14]) * 256);
            uValue += buffer[15];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[16]) * 256);
            uValue += buffer[17];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[18]) * 256);
            uValue += buffer[19];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[20]) * 256);
            uValue += buffer[21];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // This zero column does not come from the buffer. It keeps the five-wide layout
            // between word 20-21 and word 22-23.
            data.Append("    0 ");
            uValue = (ushort)((buffer[22]) * 256);
            uValue += buffer[23];
            // Words 22 to 27 stay unsigned, so 0xFFFF prints as 65535 here rather than -1.
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[24]) * 256);
            uValue += buffer[25];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[26]) * 256);
            uValue += buffer[27];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[28]) * 256);
            uValue += buffer[29];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            uValue = (ushort)((buffer[30]) * 256);
            uValue += buffer[31];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows signed words at offsets 0, 2 and 4, then 14 through 30, skipping bytes 6 to 13. It
    /// also stores two of the words for later percentage columns.
    /// </summary>
    class SBS367303Group_DODGrid : SBSDataStruct
    {
        public SBS367303Group_DODGrid(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            uValue = (ushort)((buffer[0]) * 256);
            uValue += buffer[1];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[14]) * 256);
            uValue += buffer[15];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[16]) * 256);
            uValue += buffer[17];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[18]) * 256);
            uValue += buffer[19];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[20]) * 256);
            uValue += buffer[21];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[22]) * 256);
            uValue += buffer[23];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[24]) * 256);
            uValue += buffer[25];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // Saves word 24-25 as this channel's RemainingEnergy. TrueSBS prints it and divides it
            // by FullChargeEnergy.
            RemainingEnergy[ChannelIndex] = (short)uValue;

            uValue = (ushort)((buffer[26]) * 256);
            uValue += buffer[27];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // Word 26-27 becomes the channel's FullChargeEnergy, the denominator of TrueSBS's
            // energy percentage; a zero here makes that percentage 0.
            FullChargeEnergy[ChannelIndex] = (short)uValue;

            uValue = (ushort)((buffer[28]) * 256);
            uValue += buffer[29];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[30]) * 256);
            uValue += buffer[31];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows signed words and two single bytes. Words 2-3 and 4-5 are stored as this channel's
    /// filtered energies, which TrueSBS prints.
    /// </summary>
    class SB367303Group_Tout : SBSDataStruct
    {
        public SB367303Group_Tout(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            uValue = (ushort)((buffer[0]) * 256);
            uValue += buffer[1];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // FilteredRE for this channel is the numerator of TrueSBS's filtered-energy
            // percentage.
            FilteredRE[ChannelIndex] = (short)uValue;

            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // FilteredFCE is that percentage's denominator.
            FilteredFCE[ChannelIndex] = (short)uValue;

            uValue = (ushort)((buffer[6]) * 256);
            uValue += buffer[7];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            // Bytes 14 and 15 print as unsigned single bytes from 0 to 255. Bytes 8 to 13 and 30
            // to 31 are not shown.
            data.Append(buffer[14].ToString().PadLeft(5, ' ') + " ");
            data.Append(buffer[15].ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[16]) * 256);
            uValue += buffer[17];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[18]) * 256);
            uValue += buffer[19];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[20]) * 256);
            uValue += buffer[21];
            // Words 20-21 and 22-23 get six columns, enough for -32768 without widening.
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[22]) * 256);
            uValue += buffer[23];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[24]) * 256);
            uValue += buffer[25];
            // Words 24 to 29 print unsigned, up to 65535.
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[26]) * 256);
            uValue += buffer[27];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[28]) * 256);
            uValue += buffer[29];
            data.Append(uValue.ToString().PadLeft(5, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows signed words from offsets 16 to 25, two hex bytes and the filtered capacities from the
    /// shared arrays. It stores words 28-29 and 30-31 as this channel's capacities, then prints two
    /// percentages.
    /// </summary>
    class SBS367303Group_CoulombOffset : SBSDataStruct
    {
        public SBS367303Group_CoulombOffset(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;

            uValue = (ushort)((buffer[16]) * 256);
            uValue += buffer[17];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[18]) * 256);
            uValue += buffer[19];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[20]) * 256);
            uValue += buffer[21];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[22]) * 256);
            uValue += buffer[23];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            // Bytes 26 and 27 print as hex before word 24-25, although they follow it in the
            // buffer.
            data.Append((buffer[26]).ToString("X2").PadLeft(4, ' ') + " ");
            data.Append((buffer[27]).ToString("X2").PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[24]) * 256);
            uValue += buffer[25];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            // These two columns are not taken from this buffer. They show whatever the shared
            // FilteredRC and FilteredFCC arrays hold for ChannelIndex, which these classes never
            // write.
            data.Append((FilteredRC[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            data.Append((FilteredFCC[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[28]) * 256);
            uValue += buffer[29];
            // RemainingCapacity is written here and read by TrueSBS and by the second percentage
            // below.
            RemainingCapacity[ChannelIndex] = uValue;
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[30]) * 256);
            uValue += buffer[31];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");
            // FullChargeCapacity is written after its text is appended; the order does not matter
            // because the display uses uValue directly.
            FullChargeCapacity[ChannelIndex] = uValue;

            // This literal separator column does not come from the buffer.
            data.Append("  NOP " );

            int temp = 0;
            // A zero denominator leaves the percentage at 0 instead of dividing. Ceiling rounds
            // up, so 1234 of 5000 gives 24.68, shown as 25. The cap shows 100 when the numerator
            // is larger, while negative ratios are not raised.
            if (FilteredFCC[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(FilteredRC[ChannelIndex] * 100.0 / FilteredFCC[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(4, ' ') + " ");

            temp = 0;
            // This uses the capacities just stored from words 28-31, so the second percentage
            // always matches this buffer.
            if (FullChargeCapacity[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(RemainingCapacity[ChannelIndex] * 100.0 / FullChargeCapacity[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(4, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows four signed words from offsets 0 to 7. The first has a wider, six-column field.
    /// </summary>
    class SBS367303Group_Estart : SBSDataStruct
    {
        public SBS367303Group_Estart(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            uValue = (ushort)((buffer[0]) * 256);
            uValue += buffer[1];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            uValue = (ushort)((buffer[6]) * 256);
            uValue += buffer[7];
            data.Append(((short)uValue).ToString().PadLeft(5, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Summary row that mixes two words from this buffer with values kept in the shared per-channel
    /// arrays. It prints four capped percentages, a shutdown label and further signed words.
    /// </summary>
    class SBS367303Group_TrueSBS : SBSDataStruct
    {
        public SBS367303Group_TrueSBS(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            uValue = (ushort)((buffer[8]) * 256);
            uValue += buffer[9];
            // Words 8-9 and 10-11 open the row. The remaining buffer fields, at 12 to 23, print
            // near the end.
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[10]) * 256);
            uValue += buffer[11];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            // RemainingCapacity and FullChargeCapacity come from CoulombOffset. They show current
            // values only if that group was formatted for this channel first.
            data.Append((RemainingCapacity[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            data.Append((FullChargeCapacity[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            int temp = 0;

            // This follows the same rule as CoulombOffset: 0 when the denominator is zero, rounded
            // up, and capped at 100.
            if (FullChargeCapacity[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(RemainingCapacity[ChannelIndex] * 100.0 / FullChargeCapacity[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(5, ' ') + " ");

            data.Append((FilteredRC[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            data.Append((FilteredFCC[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");

            temp = 0;
            if (FilteredFCC[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(FilteredRC[ChannelIndex] * 100.0 / FilteredFCC[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(5, ' ') + " ");

            // The energies come from DODGrid, and the filtered energies below come from Tout.
            data.Append((RemainingEnergy[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            data.Append((FullChargeEnergy[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");

            temp = 0;
            if (FullChargeEnergy[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(RemainingEnergy[ChannelIndex] * 100.0 / FullChargeEnergy[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(5, ' ') + " ");

            data.Append((FilteredRE[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");
            data.Append((FilteredFCE[ChannelIndex]).ToString().PadLeft(5, ' ') + " ");

            temp = 0;
            if (FilteredFCE[ChannelIndex] != 0)
            {
                temp = (int)Math.Ceiling(FilteredRE[ChannelIndex] * 100.0 / FilteredFCE[ChannelIndex]);
            }
            if (temp > 100)
            {
                temp = 100;
            }
            data.Append(temp.ToString().PadLeft(5, ' ') + " ");

            data.Append((CycleCount[ChannelIndex]).ToString().PadLeft(8, ' ') + " ");
            // RaCyCnt is filled by Jeita from its byte 30. CycleCount is not written in these
            // classes.
            data.Append((RaCyCnt[ChannelIndex]).ToString().PadLeft(7, ' ') + " ");

            // Only the low byte is tested, and it must equal one listed value exactly. Combined
            // bits such as 0x03 fall to "Err". Every label is padded to seven characters.
            switch (ShutdownFlag[ChannelIndex] & 0xff)
            {
                case 0x00:
                    data.Append("SECLR" + "  ");
                    break;
                case 0x01:
                    data.Append("Fuse" + "   ");
                    break;
                case 0x02:
                    data.Append("SEINT" + "  ");
                    break;
                case 0x04:
                    data.Append("SHUT" + "   ");
                    break;
                default:
                    data.Append("Err" + "    ");
                    break;
            }

            // The low byte of SELog prints as two hex digits with a 0x prefix.
            data.Append("0x" + ((byte)SELog[ChannelIndex]).ToString("X2") + "  ");
            // Bytes 22 and 23 print as unsigned single bytes.
            data.Append(buffer[22].ToString().PadLeft(7, ' ') + " ");
            data.Append(buffer[23].ToString().PadLeft(7, ' ') + " ");

            uValue = (ushort)((buffer[16]) * 256);
            uValue += buffer[17];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[18]) * 256);
            uValue += buffer[19];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[20]) * 256);
            uValue += buffer[21];
            data.Append(((short)uValue).ToString().PadLeft(7, ' ') + " ");

            data.Append(Voltage[ChannelIndex].ToString().PadLeft(5, ' ') + " ");
            data.Append(Current[ChannelIndex].ToString().PadLeft(6, ' ') + " ");
            // Multiplying by ten and using the "#" format rounds to a whole number: 25.04 becomes
            // 250.4, shown as "250". "#" prints zero as an empty string, leaving six spaces.
            data.Append((Temperature[ChannelIndex] * 10).ToString("#").PadLeft(6, ' ') + " ");

            // Words 12-13 and 14-15 close the row, after the shared voltage, current and
            // temperature columns.
            uValue = (ushort)((buffer[12]) * 256);
            uValue += buffer[13];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[14]) * 256);
            uValue += buffer[15];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Shows the shared LTTimer and LifeTimeEn values for this channel, then words and single bytes
    /// from offsets 2 to 19.
    /// </summary>
    class SBS367303Group_BlackBox : SBSDataStruct
    {
        public SBS367303Group_BlackBox(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;
            // LTTimer is written by Jeita from its byte 27. LifeTimeEn is not written in these
            // classes and prints in hex.
            data.Append((LTTimer[ChannelIndex]).ToString().PadLeft(7, ' ') + " ");
            data.Append((LifeTimeEn[ChannelIndex]).ToString("X2").PadLeft(6, ' ') + " ");

            // Bytes 0 and 1 are not shown. Words 2-3 and 4-5 print unsigned.
            uValue = (ushort)((buffer[2]) * 256);
            uValue += buffer[3];
            data.Append(uValue.ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[4]) * 256);
            uValue += buffer[5];
            data.Append(uValue.ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[6]) * 256);
            uValue += buffer[7];
            // Words 6 to 13 are signed, and the last two get seven columns.
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[8]) * 256);
            uValue += buffer[9];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            uValue = (ushort)((buffer[10]) * 256);
            uValue += buffer[11];
            data.Append(((short)uValue).ToString().PadLeft(7, ' ') + " ");

            uValue = (ushort)((buffer[12]) * 256);
            uValue += buffer[13];
            data.Append(((short)uValue).ToString().PadLeft(7, ' ') + " ");

            uValue = (ushort)((buffer[14]) * 256);
            uValue += buffer[15];
            data.Append((uValue).ToString().PadLeft(5, ' ') + " ");

            // Bytes 16 to 19 print as single unsigned bytes. Bytes 20 to 31 are not shown.
            data.Append(buffer[16].ToString().PadLeft(6, ' ') + " ");
            data.Append(buffer[17].ToString().PadLeft(6, ' ') + " ");
            data.Append(buffer[18].ToString().PadLeft(6, ' ') + " ");
            data.Append(buffer[19].ToString().PadLeft(6, ' ') + " ");

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }

    /// <summary>
    /// Prints two signed words and a state label. It also stores three bytes into shared
    /// per-channel arrays that other groups display.
    /// </summary>
    class SBS367303Group_Jeita : SBSDataStruct
    {
        public SBS367303Group_Jeita(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
        }

        public override UInt16 GetBufferLength()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return ((uint)(0x03 << 24)) | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder data = new StringBuilder();
            ushort uValue;

            // The words start at odd offsets, so bytes 21-22 and 23-24 form the two values.
            uValue = (ushort)((buffer[21]) * 256);
            uValue += buffer[22];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");
            uValue = (ushort)((buffer[23]) * 256);
            uValue += buffer[24];
            data.Append(((short)uValue).ToString().PadLeft(6, ' ') + " ");

            // Byte 25 must have exactly one listed bit set. Zero, several bits or bits 6 and 7
            // give "Unknown ". Every label is eight characters wide.
            switch (buffer[25])
            {
                case 0x01:
                    data.Append("JRT1    ");
                    break;
                case 0x02:
                    data.Append("JRT1R2  ");
                    break;
                case 0x04:
                    data.Append("JRT2T3  ");
                    break;
                case 0x08:
                    data.Append("JRT3T4  ");
                    break;
                case 0x10:
                    data.Append("JRT4R5  ");
                    break;
                case 0x20:
                    data.Append("JRT5    ");
                    break;
                default:
                    data.Append("Unknown " );
                    break;
            }

            // These stores do not affect this group's text. BlackBox prints LTTimer and TrueSBS
            // prints RaCyCnt, so formatting this group first refreshes those columns; BTPFlag is
            // not read in these classes.
            LTTimer[ChannelIndex] = buffer[27];
            BTPFlag[ChannelIndex] = buffer[26];
            RaCyCnt[ChannelIndex] = buffer[30];

            return data.ToString();
        }

        public override byte[] GetBufferFromString(String str)
        {
            return buffer;  // PC delivers data to EVB ,format is buffer, so just return buffer
        }
    }
}
