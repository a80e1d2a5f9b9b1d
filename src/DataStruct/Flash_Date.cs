/*
 * Packs a manufacturing date into a four-byte field whose parts are written and read as hex: the
 * year fills the high 16 bits, the month the next byte and the day the low byte.
 * GetStringFromBuffer unpacks the bytes into "YYYY-MM-DD" text, and GetBufferFromString parses
 * three dash-separated hex parts back into the same layout. Both leave the packed number in Value
 * and reverse the bytes for big-endian. Flash_ManufDate367309 reuses this logic unchanged.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class Flash_ManufDate367303 : FlashDataStruct
    {
        public Flash_ManufDate367303(FlashDataStruct flash) : base(flash)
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
            // Example: 0x20240315 splits into year 0x2024, month 0x03 and day 0x15, and hex
            // formatting prints them as "2024-03-15", so the digits read as an ordinary date.
            UInt16 year = (UInt16)(tmp >> 16);
            byte month = (byte)(tmp >> 8 & 0xFF);
            byte day = (byte)(tmp >> 0 & 0xFF);
            return year.ToString("X4") + "-" + month.ToString("X2") + "-" + day.ToString("X2");
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            uint tmp = 0;
            uint year = 0;
            uint month = 0;
            uint day = 0;
            bool ret = false;

            string[] sarr = sValue.Split(new char[]{'-'});
            if (sarr.Length == 3)
            {
                // Parts are read as hex to match the output; a failed part leaves its out value at
                // zero and turns ret false.
                ret = uint.TryParse(sarr[0], System.Globalization.NumberStyles.AllowHexSpecifier, null,out year);
                ret &= uint.TryParse(sarr[1], System.Globalization.NumberStyles.AllowHexSpecifier, null, out month);
                ret &= uint.TryParse(sarr[2], System.Globalization.NumberStyles.AllowHexSpecifier, null, out day);
                // The masks keep each part in its slot: a month of 0x1F3 keeps only 0xF3, and year
                // bits above 16 are dropped.
                tmp = (year << 16 & 0xFFFF0000) + (month << 8 & 0xFF00) + (day & 0xFF);
            }
            else
            {
                ret = false;
            }
            if (ret == true)
            {
                ret = CheckRange(ref tmp, (uint)MaxValue.Value, (uint)MinValue.Value, checkOption);
            }
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
            {
                OutofRange((uint)MaxValue.Value, (uint)MinValue.Value);
            }

            // The buffer is written even when parsing or the range check failed, so the return
            // value is the only sign of failure.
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
    class Flash_ManufDate367309: Flash_ManufDate367303
    {
        public Flash_ManufDate367309(FlashDataStruct flash) : base(flash)
        {

        }
        protected override int GetbyteCount() => 4;

    }

}
