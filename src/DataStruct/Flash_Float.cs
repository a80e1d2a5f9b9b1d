/*
 * Converts between text and a four-byte single-precision number, reversing bytes for big-endian.
 * Reading formats the float with the caller's format. Encoding parses the text, range-checks it
 * and writes the IEEE bytes. GetStringFromValue reformats whatever Value last held, using s_Fmt.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Four-byte IEEE single-precision field. After encoding or reading, Value holds the number.
    /// </summary>
    class Flash_Float:FlashDataStruct
    {
        public Flash_Float(FlashDataStruct flash):base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        public override string GetStringFromValue()
        {
            if(Value==null)
            {
                return "";
            }
            return Convert.ToDouble(Value).ToString(s_Fmt);
        }
        protected override int GetbyteCount() => 4;
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            // The float is widened to double before formatting, so the printed text shows the
            // single-precision value rather than the text first entered.
            double tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToSingle(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToSingle(buffer.Reverse().ToArray(), 0);
            }
            Value = tmp;
            return tmp.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption,BIGLITTLEEDEN BigorLittle)
        {
            float tmp = 0;
            // float.TryParse uses the current culture's number format; on failure tmp stays 0 and
            // is still encoded below.
            bool ret = float.TryParse(sValue, out tmp);
            if (ret == true)
            {
                // tmp is passed by ref, so the bytes written below are whatever CheckRange leaves
                // in it.
                ret = CheckRange(ref tmp, MaxValue.Value, MinValue.Value, checkOption);
            }
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
            {
                OutofRange<float>(MaxValue.Value, MinValue.Value);
            }
            // The buffer holds the float's IEEE encoding: 1.0f becomes 0x3F800000.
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
