/*
 * Converts a 6-byte clock record to and from text of the form "20YY/MM/DD hh:mm:ss". Byte 5 is
 * printed after the literal "20" and byte 0 as the last time field. Every byte is written and read
 * as two hex digits, so the digits on screen are the byte's hex digits.
 */
using System;

namespace Fennovel.BP.DataStruct
{
    class Flash_RTC : FlashDataStruct
    {
        public Flash_RTC(FlashDataStruct flash) : base(flash)
        {
            this.buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 6;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";

            // Bytes are read from index 5 down to 0. For example, {0x30,0x15,0x10,0x01,0x12,0x24}
            // gives "2024/12/01 10:15:30". A byte 0x0A would show as "0A".
            string value ="20"+ buffer[5].ToString("X2") + "/" + buffer[4].ToString("X2") + "/" + buffer[3].ToString("X2") + " " +
                            buffer[2].ToString("X2") + ":" + buffer[1].ToString("X2") + ":" + buffer[0].ToString("X2");

            Value =  value;
            return  value;
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            uint[] fields = new uint[GetbyteCount()];
            bool flag = false;
            // The text is split on '/', then the third piece on a space, then the time on ':'. Any
            // other piece count returns false before buffer or Value is touched.
            string[] values = sValue.Split(new char[] { '/' });
            if (values.Length != 3)
            {
                return false;
            }
            string[] dayAndTime = values[2].Split(new char[] { ' ' });
            if (dayAndTime.Length != 2)
            {
                return false;
            }
            string[] timeValues = dayAndTime[1].Split(new char[] { ':' });
            if (timeValues.Length != 3)
            {
                return false;
            }
            // values[2] held "DD hh:mm:ss", so it is replaced by the day part alone before
            // parsing.
            values[2] = dayAndTime[0];
            // Each field is parsed as hex. The year "2024" parses to 0x2024, and the byte cast
            // below keeps 0x24, so the "20" prefix added on reading drops out.
            flag = uint.TryParse(values[0], System.Globalization.NumberStyles.HexNumber, null, out  fields[5]);
            flag &= uint.TryParse(values[1], System.Globalization.NumberStyles.HexNumber, null, out  fields[4]);
            flag &= uint.TryParse(values[2], System.Globalization.NumberStyles.HexNumber, null, out  fields[3]);
            flag &= uint.TryParse(timeValues[0], System.Globalization.NumberStyles.HexNumber, null, out  fields[2]);
            flag &= uint.TryParse(timeValues[1], System.Globalization.NumberStyles.HexNumber, null, out  fields[1]);
            flag &= uint.TryParse(timeValues[2], System.Globalization.NumberStyles.HexNumber, null, out  fields[0]);

            // Only the low byte of each parsed field is kept, so a field above FF is reduced to
            // its last two hex digits.
            byte[] bytes = new byte[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                bytes[i] = (byte)fields[i];
            }
            // Value and buffer are assigned even when a field did not parse. In that case the
            // returned flag is the only sign of it.
            this.Value = sValue;
            buffer = bytes;
            return flag;
        }
        
    }
}
