/*
 * Holds text in a fixed-length ASCII byte field: 12 bytes from the first constructor, or any
 * length from the second. Reading stops at the first NUL byte. Writing cuts the text to the field
 * length and zero-pads the rest, then stores the text in Value and the bytes in the caller's
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    class Flash_String : FlashDataStruct
    {
        /// <summary>
        /// This is the field length in bytes, fixed at construction. It is the limit for both
        /// reading and writing.
        /// </summary>
        private readonly int byteCount;

        public Flash_String(FlashDataStruct flash) : base(flash)
        {
            this.byteCount = 12;
            this.buffer = new byte[GetbyteCount()];
        }


        public Flash_String(int byteCount, FlashDataStruct flash) : base(flash)
        {
            this.byteCount = byteCount;
            this.buffer = new byte[byteCount];
        }

        protected override int GetbyteCount()
        {
            return byteCount;
        }


        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";

            // Text ends at the first NUL byte, or after byteCount bytes when there is none.
            int count = GetbyteCount();
            // For example, bytes "AB\0C..." give count 2, so the result is "AB".
            for (int i = 0; i < count; i++)
            {
                if (buffer[i] == 0x00)
                {
                    count = i;
                    break;
                }
            }

            // A default ASCIIEncoding turns bytes above 0x7F into '?'.
            ASCIIEncoding ascii = new ASCIIEncoding();
            string str = ascii.GetString(buffer, 0, count);

            Value = str;
            return str;
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool flag;

            int count = GetbyteCount();//设置数据长度

            //把string转成bytes
            ASCIIEncoding ascii = new ASCIIEncoding();
            // A new array is zero-filled, so text shorter than byteCount bytes ends up NUL-padded.
            byte[] bytes = new byte[ GetbyteCount()];

            // s is the text that ends up in Value. The finally block stores it on both the success
            // path and the catch paths.
            string s = "";
            try
            {
                // Longer input is cut to byteCount characters, and Value then holds the cut text.
                if (count < sValue.Length)
                    s = sValue.Substring(0,count);
                else
                    s = sValue;

                // The cut is by characters, and ASCII gives one byte per character, so the bytes
                // fit in count. Math.Min still bounds the copy to the field.
                List<byte> Lbytes = ascii.GetBytes(s).ToList();

                Array.Copy(Lbytes.ToArray(), 0, bytes, 0, Math.Min(Lbytes.Count, GetbyteCount()));

                flag = true;
            }
            catch (System.Text.EncoderFallbackException)
            {
                // On either caught exception, Value becomes empty, the caller's buffer becomes
                // null, and false is returned.
                s = "";
                bytes = null; 
                flag = false;
            }
            catch (ArgumentException)
            {
                s = "";
                bytes = null;
                flag = false;
            }
            finally
            {
                this.Value = s;
                buffer = bytes;
            }
            return flag;
        }
    }
}
