/*
 * Holds three numeric calibration fields with different encodings. Flash_Float367303 stores a
 * number from 0.00 to 9.99 as three decimal digits in separate nibbles of a 16-bit word,
 * converting through a pair of delegates; Flash_Float367309 inherits it. Flash_PackGain367303
 * stores a signed 32-bit number equal to the value times 3800. Flash_CCGain367303 stores 81920
 * divided by the value as an unsigned 16-bit number. Each encoder clamps or range-checks in stored
 * units and writes the buffer even when it reports failure.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class Flash_Float367303 : FlashDataStruct
    {
        public Flash_Float367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 2;
        Func<double, UInt16> Float367303toU16 = (double x) =>
        {
            // Truncating x * 100 gives the digits: 3.14 becomes 314, which splits into 3, 1 and 4
            // and packs as 0x0314, with units in bits 8 to 11, tenths in bits 4 to 7 and
            // hundredths in bits 0 to 3.
            UInt32 tmpx = (UInt32)(x*100);
            
            UInt16 tmp;
            tmp = (UInt16)(tmpx/100);
            // Only the units digit can exceed 9 here; 12.5 gives 1250, units 12, stored as 9.
            if(tmp>9)tmp = 9;
            UInt16 to16 = (UInt16)(tmp * 256);
            tmp = (UInt16)(tmpx % 100/10);
            if(tmp>9)tmp = 9;
            to16 += (UInt16)(tmp * 16);
            tmp = (UInt16)(tmpx % 10);
            if(tmp>9)tmp = 9;
            to16 += tmp;
            return to16;
        };
        Func<UInt16, double> U16toFloat367303 = (UInt16 x) =>
        {
            double tmpx;
            UInt16 tmp;
            // Decoding reverses the packing: 0x0314 gives 3 + 0.1 + 0.04 = 3.14, and any nibble
            // from A to F is read as 9.
            tmp = (UInt16)(x / 256);
            if(tmp>9)tmp = 9;
            tmpx = (tmp);
            tmp = (UInt16)((x%256) / 16);
            if(tmp>9)tmp = 9;
            tmpx += tmp*0.1;
            tmp = (UInt16)((x % 256) % 16);
            if(tmp>9)tmp=9;
            tmpx += tmp*0.01;
            return tmpx;
        };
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
            Value = U16toFloat367303(tmp);
            return U16toFloat367303(tmp).ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool ret = false;
            double tmpx;
            // The extra 001 nudges the number up before the truncation in Float367303toU16. In
            // binary floating point, 0.29 * 100 is slightly below 29 and would truncate to 28,
            // while "0.29001" gives 29. Text without a point gets ".001" so it stays a valid
            // number.
            if (sValue.IndexOf('.') >= 0)
            {
                ret = double.TryParse(sValue+"001", out tmpx);
            }
            else
            {
                ret = double.TryParse(sValue + ".001", out tmpx);
            }
            // Conversion runs before the parse result is checked; a failed parse leaves tmpx at 0,
            // which encodes as 0x0000.
            UInt16 tmp = Float367303toU16(tmpx);
            if (ret == true)
            {
                // Limits are compared in the packed form, so 9.99 corresponds to 0x0999.
                ret = CheckRange(ref tmp, (UInt16)MaxValue.Value, (UInt16)MinValue.Value, checkOption);
            }
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
            {
                OutofRange<double>(MaxValue.Value, MinValue.Value);
            }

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
    /// <summary>
    /// Inherits the nibble-digit encoding; the buffer comes from the base constructor.
    /// </summary>
    class Flash_Float367309 : Flash_Float367303
    {
        public Flash_Float367309(FlashDataStruct flash) : base(flash)
        {
        }
        protected override int GetbyteCount() => 2;
    }

    class Flash_PackGain367303 : FlashDataStruct
    {
        public Flash_PackGain367303(FlashDataStruct flash) : base(flash)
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
            double tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToInt32(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToInt32(buffer.Reverse().ToArray(), 0);
            }
            // Example: a raw 7600 reads as 2.0; negative raw values give negative gains because
            // the bytes are read as signed.
            tmp = tmp / 3800;
            Value = tmp;
            return tmp.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool ret = true;
            double tmpx;
            int tmp;
            // This path warns but leaves ret true; ret turns false only through the clamp below.
            if (double.TryParse(sValue,out tmpx) == false)
            {
                tmpx = double.MinValue;
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    OutofRange(MaxValue.Value / 3800.0, MinValue.Value / 3800.0);
                }
            }
            // Scaling truncates toward zero: 1.5 becomes 5700, and 1.00001 becomes 3800.
            tmp = (int)(tmpx * 3800);
            // Out-of-range values are clamped to the nearer limit and reported as false; warnings
            // show the limits divided by 3800, in gain units.
            if (tmp > (int)MaxValue.Value || tmp < (int)MinValue.Value)
            {
                ret = false;
                if (tmp > (int)MaxValue.Value)
                {
                    tmp = (int)MaxValue.Value;
                }
                else
                {
                    tmp = (int)MinValue.Value;
                }
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    OutofRange(MaxValue.Value / 3800.0, MinValue.Value / 3800.0);
                }
            }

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
    class Flash_CCGain367303: FlashDataStruct
    {
        public Flash_CCGain367303(FlashDataStruct flash) : base(flash)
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
            double tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToUInt16(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            // Raw 8192 reads as 10.0; because tmp is a double, raw 0 gives positive infinity
            // instead of an exception.
            tmp = (81920/tmp);
            Value = tmp;
            return tmp.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            double tmpx;
            bool ret = double.TryParse(sValue,out tmpx);
            if (ret == false)
            {
                tmpx = double.MinValue;
            }
            UInt16 tmp = 0;
            // Zero, negative and unparsable input (set to double.MinValue above) all store
            // MaxValue and return false.
            if (tmpx <= 0)
            {
                ret = false;
                if(checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    OutofRange((float?)(81920f / MaxValue), (float?)(81920f / MinValue));
                }
                tmp = (UInt16)MaxValue.Value;
            }
            else
            {
                // Division truncates: 10.0 gives 8192 and 3.0 gives 27306, so a larger gain
                // produces a smaller raw value.
                int tmpi = (int)(81920/tmpx);
                // Out-of-range raw values are clamped to the nearer limit, and the method returns
                // false.
                if (tmpi > MaxValue || tmpi < MinValue)
                {
                    ret = false;
                    if (tmpi > (int)MaxValue.Value)
                    {
                        tmpi = (int)MaxValue.Value;
                    }
                    else
                    {
                        tmpi = (int)MinValue.Value;
                    }
                    if (checkOption.HasFlag(FlashCheckOption.Warn))
                    {
                        OutofRange((float?)(81920f / MaxValue), (float?)(81920f / MinValue));
                    }
                }
                // The mask keeps the low 16 bits of the clamped value before narrowing.
                tmp = (UInt16)(tmpi & 0xFFFF);
            }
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
