/*
 * Holds two time-input settings, one stored in a single byte and one in a 16-bit word. Text is
 * parsed as hex when the format string contains an X and as decimal otherwise. It is then checked
 * against the limits together with its remainder by a step size: 5 for the byte field, 100 for the
 * word field. The parsed number is written back even when a check fails, and the return value
 * reports success. Reading simply formats the stored number.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class Flash_TimesInputByte367303 : FlashDataStruct
    {
        public Flash_TimesInputByte367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 1;
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            byte tmp;
            // A single byte has no byte order, so BigorLittle is not used here.
            tmp = buffer[0];
            Value = tmp;
            return tmp.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            byte tmp = 0;
            bool ret = false;
            // The X test is case-insensitive, so both "X2" and "x2" select hex parsing.
            if (sfmt.ToUpper().IndexOf("X") != -1)
            {
                ret = byte.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out tmp);
            }
            else
            {
                ret = byte.TryParse(sValue, out tmp);
            }
            if (ret == true)
            {
                // The remainder by 5 is passed along with the bounds 0 and 5; for input 23 the
                // remainder passed is 3.
                ret = CheckRangeAndTimeInput<byte>(ref tmp, (byte)MaxValue.Value, (byte)MinValue.Value, (byte)(tmp % 5), 0, 5, checkOption);
            }
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
            {
                OutofRange((byte)MaxValue.Value, (byte)MinValue.Value);
            }
            Value = tmp;
            // A fresh one-byte array replaces the caller's buffer through the ref parameter.
            buffer = new byte[1];
            buffer[0] = tmp;
            return ret;
        }

    }
    class Flash_TimesInputWord367303 : FlashDataStruct
    {
        public Flash_TimesInputWord367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 2;
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            UInt16 tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToUInt16(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            Value = tmp;
            return tmp.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            UInt16 tmp = 0;

            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
            {
                ret = UInt16.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out tmp);
            }
            else
            {
                ret = UInt16.TryParse(sValue, out tmp);
            }
            if (ret == true)
            {
                // Same check as the byte field with a step of 100: input 250 passes remainder 50.
                ret = CheckRangeAndTimeInput<UInt16>(ref tmp, (UInt16)MaxValue.Value, (UInt16)MinValue.Value, (UInt16)(tmp % 100), 0, 100, checkOption);
            }
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
            {
                OutofRange((UInt16)MaxValue.Value, (UInt16)MinValue.Value);
            }

            Value = tmp;
            // After a failed parse tmp is 0, so two zero bytes are written.
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                buffer = BitConverter.GetBytes(tmp);
            }
            else
            {
                buffer = BitConverter.GetBytes(tmp).Reverse().ToArray();
            }
            return ret;
        }

    }
}
