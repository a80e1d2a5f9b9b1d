using System;
using System.Text;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    class Flash_AFIEnd367303 : FlashDataStruct
    {
        public Flash_AFIEnd367303(FlashDataStruct flash) :base(flash)
        {
            // Two-byte word; the buffer length comes from GetbyteCount.
            this.buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 2;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";

            uint value;
            //转字符串
            if (BigorLittle == BIGLITTLEEDEN.Little)
                value = BitConverter.ToUInt16(buffer, 0);
            else
                value = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);

            Value = value;
            // The word is shown in the top 16 bits, which the shift in GetBufferFromString undoes.
            // With "X", 0x1234 shows as "12340000" and 0x12 as "120000".
            return (value << 16).ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool flag;
            uint value;
            if (sfmt.ToLower().IndexOf("x") == -1)
                flag = uint.TryParse(sValue, out value);
            else
                flag = uint.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out value);

            // The shown form parses above 0xFFFF, so its top 16 bits are taken as the word:
            // 0x12340000 >> 16 = 0x1234. Any other value above 0xFFFF returns false.
            if (value > 0xFFFF)
            {
                flag &= (value & 0xFFFF) == 0;
                value = value >> 16;
            }

            // On a failed parse the value is 0, so a zero word is still written and false is
            // returned.
            Value = (UInt16)value;
            if (BigorLittle == BIGLITTLEEDEN.Big)
                buffer = BitConverter.GetBytes((UInt16)value).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes((UInt16)value);
            return flag;
        }
    }
}
