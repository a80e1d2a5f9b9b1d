/*
 * Holds three unrelated settings. Flash_CCDeadband maps a decimal number onto a code from 0 to 3
 * in a single byte, with no range check, and always reports success. Flash_Password367303 and
 * Flash_AFI367303 are four-byte unsigned values that reverse bytes for big-endian. The password is
 * always parsed as hex, while the AFI value is parsed as hex only when the format contains an x.
 * Neither four-byte field is range-checked.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class Flash_CCDeadband: FlashDataStruct
    {
        public Flash_CCDeadband(FlashDataStruct flash) : base(flash)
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
            // Reading returns the raw code (0 to 3), not the number that was entered.
            tmp = buffer[0];
            Value = tmp;
            return tmp.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            int tmp;
            // Unparsable text becomes int.MinValue, so it falls through every threshold to code 0.
            if (int.TryParse(sValue,out tmp) == false)
            {
                tmp = int.MinValue;
            }
            // Thresholds: 9 or more gives 3, 7 or 8 gives 2, 5 or 6 gives 1, and anything lower
            // gives 0; for example, 8 maps to 2.
            if(tmp >= 9)
            {
                Value = 3;
            }
            else if(tmp >= 7)
            {
                Value = 2;
            }
            else if (tmp >= 5)
            {
                Value = 1;
            }
            else 
            {
                Value = 0;
            }

            // Value holds an int from the branches above, so it is cast to int before being
            // narrowed to a byte.
            buffer = new byte[] { (byte)(int)Value };
            return true;
        }
    }
    class Flash_Password367303 : FlashDataStruct
    {
        public Flash_Password367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 4;
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            UInt32 tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToUInt32(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            }
            Value = tmp;
            return tmp.ToString(sfmt); 
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            uint tmp;
            // Hex parsing ignores sfmt; a failed parse leaves tmp at 0, which is still encoded,
            // and returns false.
            bool ret = uint.TryParse(sValue,System.Globalization.NumberStyles.HexNumber,null, out tmp);
            Value = tmp;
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
    class Flash_AFI367303 : FlashDataStruct
    {
        public Flash_AFI367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 4;
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            UInt32 tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToUInt32(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            }
            Value = tmp;
            return tmp.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            UInt32 tmp;
            bool ret;
            // The test is case-insensitive: a format containing x or X selects hex parsing, and
            // anything else selects decimal.
            if (sfmt.ToLower().IndexOf("x") == -1)
            {
                ret =UInt32.TryParse(sValue, out tmp);
            }
            else
            {
                ret =UInt32.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null,out tmp);
            }
            // No range check here: any parsed 32-bit value is stored, and a failed parse stores 0
            // and returns false.
            Value = tmp;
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
