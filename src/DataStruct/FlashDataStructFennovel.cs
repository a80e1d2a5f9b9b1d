/*
 * Describes one parameter stored in device flash memory and converts it between raw bytes and
 * display text. Each parameter has a 16-bit address, an access mode, a display format, an Int64
 * value range and a byte buffer. The Create overloads build a base prototype from the given
 * settings, then a switch wraps it in the subclass for the type code through that subclass's copy
 * constructor, so the subclass decides the byte count and the parsing rules. GetBufferFromString
 * parses, range-checks and encodes text with the chosen byte order, and GetStringFromBuffer checks
 * the length and decodes; both store the resulting number in Value. The static VariableOffset must
 * be set before Create, because each new object copies it into Offset.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Linq;
using System.Windows.Forms;


namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Base of the typed flash parameters; on its own its byte count is -1 and its string
    /// conversions return "" or false, so working objects come from the Create switch as
    /// subclasses.
    /// </summary>
    class FlashDataStruct : BasicTuple
    {  
        #region members
        /// <summary>
        /// Size of the buffer made by the default constructor, and so the most bytes the copy
        /// constructor carries over from another object.
        /// </summary>
        protected const int InitBufferLen = 32;
        public delegate int SetOffset(UInt16 Address);
        /// <summary>
        /// High byte is read by GetClassID and low byte by GetClassOffset and GetCommand; null
        /// until set by the private or copy constructor.
        /// </summary>
        public readonly UInt16? Address;
        public object Value;
        /// <summary>
        /// Bounds are kept as Int64 so one pair serves every width; each subclass casts them to its
        /// own type before CheckRange, so they must not be null when a subclass parses text.
        /// </summary>
        public readonly Int64? MinValue;
        public readonly Int64? MaxValue;
        public readonly string s_Fmt;
        public readonly ACCESS s_Access;
        /// <summary>
        /// Start index in a larger byte image at which GetBuffer(ref) writes this parameter's
        /// bytes.
        /// </summary>
        public int Offset;
        /// <summary>
        /// Static, so one value is shared by every instance; the private constructor copies
        /// whatever it holds at creation time into Offset.
        /// </summary>
        public static int VariableOffset;
        /// <summary>
        /// Raw bytes of the value, most significant byte first on the default Big paths; subclass
        /// constructors size it to their byte count.
        /// </summary>
        protected byte[] buffer;

        #region 单个BMS内部数据访问

        public int byteCount
        {
            get
            {
                return this.GetbyteCount();
            }
        }

        /// <summary>
        /// Subclasses return their fixed width (1, 2 or 4); CheckBuffer, GetBuffer(ref) and
        /// GetFlashLength all depend on this.
        /// </summary>
        protected virtual int GetbyteCount()
        {
            return -1;
        }
        #endregion

        #endregion 

        #region Methods
        #region Abstract Function
        /// <summary>
        /// Returns only the low byte of Address, so 0x0312 gives 0x12; a parameter built without an
        /// address throws here.
        /// </summary>
        protected override byte GetCommand()
        {
            if (Address == null)
                throw (new Exception("This flashdata is not initialized!"));
            return (byte)Address;
        }

        protected override ACCESS GetAccess() { return this.s_Access; }
        #endregion

        #region 功能函数
        /// <summary>
        /// Shifts out the low byte, so an Address of 0x0312 gives class 0x03.
        /// </summary>
        public byte GetClassID()
        {
            return (byte)(Address >> 8);
        }

        public byte GetClassOffset()
        {
            return (byte)Address;
        }

        public virtual int GetFlashLength()
        {
            return this.GetbyteCount();
        }

        /// <summary>
        /// Returns the live array, so changes made by the caller change this object's bytes.
        /// </summary>
        public byte[] GetInnerData()
        {
            return buffer;
        }
        public object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Gives Value a non-null placeholder, which makes ClrRam reset Value to MinValue instead
        /// of leaving it null.
        /// </summary>
        public void SetValueDummy()
        {
            Value = new object();
        }

        /// <summary>
        /// Packs the bits into an integer with index i weighing 2^i, then stores it by width; with
        /// 16 bits and only index 8 set, ret is 256, GetBytes gives {0x00,0x01} and the reverse
        /// stores {0x01,0x00}.
        /// </summary>
        public void SetValueBitWise(ref BitArray bitArray)
        {
            int ret = 0;          
            for (int index = 0; index < bitArray.Count; ++index)
                ret += (bitArray[index] ? 1 : 0) * (int)Math.Pow(2, index);
            // An 8-bit array writes into the existing buffer in place, while the 16- and 32-bit
            // cases replace the buffer; any other count leaves the buffer unchanged.
            if (bitArray.Count == 8)
                this.buffer[0] = (byte)ret;
            if (bitArray.Count == 16)
                this.buffer = BitConverter.GetBytes((UInt16)ret).Reverse().ToArray();
            if (bitArray.Count == 32)
                this.buffer = BitConverter.GetBytes(ret).Reverse().ToArray();
        }

        /// <summary>
        /// Must be called before the Create calls that should receive this offset, since the value
        /// is copied only at construction.
        /// </summary>
        public static void SetVariableOffset(int i)
        {
            FlashDataStruct.VariableOffset = i;
        }

        /// <summary>
        /// Resets Value to MinValue only when it already holds something, so a null Value stays
        /// null, then zeroes every byte of the buffer without changing its length.
        /// </summary>
        public override void ClrRam()
        {
            if (Value != null)
                Value = MinValue;
            Array.Clear(buffer, 0, buffer.Length);
        }
        #endregion

        #region Temperature Transform Function
        /// <summary>
        /// Turns degrees Celsius into tenths of a kelvin using 273.1; 25.0 gives (298.1 * 10)
        /// truncated to 2981.
        /// </summary>
        Func<double, int> TemperatureK = x => (int)((x + 273.1) * 10);
        /// <summary>
        /// x / 10 is integer division, so the tenths are dropped before 273.1 is subtracted.
        /// </summary>
        Func<int, double> TemperatureC = x => (x / 10 - 273.1);
        /// <summary>
        /// Scales by 10 and rounds to an Int16; the cast truncates toward zero, and the checks then
        /// round away from zero when more than half remains.
        /// </summary>
        Func<double, Int16> TemperatureK367303 = x =>
        {
            double f = x * 10;
            Int16 rtn = (Int16)f;
            // 1.26 gives f = 12.6 and rtn = 12, and the 0.6 excess makes it 13; -1.26 gives -13;
            // an exact half such as 12.5 stays at 12.
            if (f - rtn > 0.5)
                rtn += 1;
            else if (f - rtn < -0.5)
                rtn -= 1;
            return rtn;
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the parameter with no address, range or value and a 32-byte zeroed buffer;
        /// s_Access keeps its default enum value.
        /// </summary>
        public FlashDataStruct()
        {
            Address = null;
            s_Fmt = "";
            Value = null;
            MinValue = null;
            MaxValue = null;
            Offset = 0;
            buffer = new byte[InitBufferLen];
        }

        /// <summary>
        /// Copies every descriptive field from flash; the shown subclass constructors then replace
        /// the copied buffer with a fresh zeroed one of their own width.
        /// </summary>
        public FlashDataStruct(FlashDataStruct flash)
            : this()
        {
            Address = flash.Address;
            // Copies at most the shorter of the two lengths, so a longer source buffer is cut to
            // 32 bytes.
            Array.Copy(flash.buffer, buffer, Math.Min(buffer.Length, flash.buffer.Length));
            s_Fmt = flash.s_Fmt;
            s_Access = flash.s_Access;
            MaxValue = flash.MaxValue;
            MinValue = flash.MinValue;
            Offset = flash.Offset;
            Value = flash.Value;
        }

        /// <summary>
        /// Builds the prototype that Create passes to the type switch; Offset comes from the static
        /// VariableOffset, not from a parameter.
        /// </summary>
        private FlashDataStruct(int Address, string s_Fmt, ACCESS Access, object Value, Int64 MinValue, Int64 MaxValue, SetOffset setoffset)
            : this()
        {
            this.Address = (UInt16)Address;
            this.s_Fmt = s_Fmt;
            this.s_Access = Access;
            this.Value = Value;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            // The value must be set beforehand through SetVariableOffset.
            this.Offset = VariableOffset;
        }
        #endregion

        #region Create 367303
        /// <summary>
        /// Full form: custom format, initial Value and RW access; the other 367303 overloads drop
        /// the Value, set the access or default the format.
        /// </summary>
        public static FlashDataStruct Create(Flash_367303 type, int Address, string s_Fmt, object Value, Int64 MinValue, Int64 MaxValue, SetOffset setoffset)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, ACCESS.RW, Value, MinValue, MaxValue, setoffset));
        }

        public static FlashDataStruct Create(Flash_367303 type, int Address, string s_Fmt, Int64 MinValue, Int64 MaxValue)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, ACCESS.RW, null, MinValue, MaxValue, null));
        }

        public static FlashDataStruct Create(Flash_367303 type, int Address, string s_Fmt, ACCESS Access, Int64 MinValue, Int64 MaxValue)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, Access, null, MinValue, MaxValue, null));
        }

        public static FlashDataStruct Create(Flash_367303 type, int Address, Int64 MinValue, Int64 MaxValue)
        {
            // Uses the "D" decimal format and RW access, with no initial Value.
            return Create(type, new FlashDataStruct(Address, "D", ACCESS.RW, null, MinValue, MaxValue, null));
        }

        /// <summary>
        /// Maps a type code to a subclass and builds it from data1 with its copy constructor, so
        /// address, range, format, access, Offset and Value carry over.
        /// </summary>
        public static FlashDataStruct Create(Flash_367303 type, FlashDataStruct data1)
        {
            switch (type)
            {
                // Returns a fresh empty object, so data1's settings are ignored for this code.
                case Flash_367303.NULL:
                    return new FlashDataStruct();
                case Flash_367303.ANSII:
                    return new Flash_ANSII(data1);
                case Flash_367303.CCDandband:
                    return new Flash_CCDeadband(data1);
                case Flash_367303.CCGain367303:
                    return new Flash_CCGain367303(data1);
                case Flash_367303.Float:
                    return new Flash_Float(data1);
                case Flash_367303.Int16:
                    return new Flash_Int16(data1);
                case Flash_367303.Int32:
                    return new Flash_Int32(data1);
                case Flash_367303.Int8:
                    return new Flash_Int8(data1);
                case Flash_367303.PackGain367303:
                    return new Flash_PackGain367303(data1);
                case Flash_367303.Password:
                    return new Flash_Password367303(data1);
                case Flash_367303.Temper367303:
                    return new Flash_Temperature367303(data1);
                case Flash_367303.Float367303:
                    return new Flash_Float367303(data1);
                case Flash_367303.ManufactureDate:
                    return new Flash_ManufDate367303(data1);
                case Flash_367303.TimesInputByte367303:
                    return new Flash_TimesInputByte367303(data1);
                case Flash_367303.TimesInputWord367303:
                    return new Flash_TimesInputWord367303(data1);
                case Flash_367303.UANSII:
                    return new Flash_UANSII(data1);
                case Flash_367303.UInt16:
                    return new Flash_UInt16(data1);
                case Flash_367303.UInt32:
                    return new Flash_UInt32(data1);
                case Flash_367303.UInt8:
                    return new Flash_UInt8(data1);
                case Flash_367303.STRING:
                    return new Flash_String(data1);
                case Flash_367303.AFI:
                    return new Flash_AFI367303(data1);
                case Flash_367303.AFIEnd:
                    return new Flash_AFIEnd367303(data1);
                case Flash_367303.RTC36730X:
                    return new Flash_RTC(data1);
                // A code with no matching case throws instead of returning a base object.
                default:
                    throw (new Exception("Wrong Flash-Type code!"));
            }
        }
        #endregion

        #region Create 367309
        /// <summary>
        /// Same construction pattern as the 367303 family, but this switch recognises a smaller set
        /// of type codes.
        /// </summary>
        public static FlashDataStruct Create(Flash_367309 type, int Address, string s_Fmt, object Value, Int64 MinValue, Int64 MaxValue, SetOffset setoffset)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, ACCESS.RW, Value, MinValue, MaxValue, setoffset));
        }

        public static FlashDataStruct Create(Flash_367309 type, int Address, string s_Fmt, Int64 MinValue, Int64 MaxValue)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, ACCESS.RW, null, MinValue, MaxValue, null));
        }

        public static FlashDataStruct Create(Flash_367309 type, int Address, string s_Fmt, ACCESS Access, Int64 MinValue, Int64 MaxValue)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, Access, null, MinValue, MaxValue, null));
        }

        public static FlashDataStruct Create(Flash_367309 type, int Address, Int64 MinValue, Int64 MaxValue)
        {
            return Create(type, new FlashDataStruct(Address, "D", ACCESS.RW, null, MinValue, MaxValue, null));
        }

        public static FlashDataStruct Create(Flash_367309 type, FlashDataStruct data1)
        {
            switch (type)
            {
                case Flash_367309.NULL:
                    return new FlashDataStruct();
                case Flash_367309.ANSII:
                    return new Flash_ANSII(data1);
                case Flash_367309.Float:
                    return new Flash_Float(data1);
                case Flash_367309.Int16:
                    return new Flash_Int16(data1);
                case Flash_367309.Int32:
                    return new Flash_Int32(data1);
                case Flash_367309.Int8:
                    return new Flash_Int8(data1);
                case Flash_367309.Temper367309:
                    return new Flash_Temperature367309(data1);
                case Flash_367309.Float367309:
                    return new Flash_Float367309(data1);
                case Flash_367309.ManufactureDate:
                    return new Flash_ManufDate367309(data1);
                case Flash_367309.UANSII:
                    return new Flash_UANSII(data1);
                case Flash_367309.UInt16:
                    return new Flash_UInt16(data1);
                case Flash_367309.UInt32:
                    return new Flash_UInt32(data1);
                case Flash_367309.UInt8:
                    return new Flash_UInt8(data1);
                case Flash_367309.STRING:
                    return new Flash_String(data1);
                case Flash_367309.RTC36730X:
                    return new Flash_RTC(data1);
                default:
                    throw (new Exception("Wrong Flash-Type code!"));
            }
        }
        #endregion

        #region CheckRange
        /// <summary>
        /// Returns true without looking at input when the Check flag is off; otherwise input is
        /// clamped to the nearest bound in place, so with max 255 and min 0 an input of 300 becomes
        /// 255 and false is returned.
        /// </summary>
        public virtual bool CheckRange<T>(ref T input, T max, T min, FlashCheckOption checkOption)
            where T : struct, IComparable<T>
        {
            if (!checkOption.HasFlag(FlashCheckOption.Check))
                return true;
            bool error = false;
            if (input.CompareTo(max) > 0 || input.CompareTo(min) < 0)
            {
                error = true;
                if (input.CompareTo(max) > 0)
                    input = max;
                else 
                    input = min;
                // With Warn set the clamp has already happened, but OutofRange throws, so the
                // caller gets an exception rather than false.
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange(max, min);
            }            
            return !error;
        }

        /// <summary>
        /// Builds the message in simplified Chinese or English from Program.g_Language and always
        /// throws it, so it never returns normally.
        /// </summary>
        public virtual void OutofRange<T>(T max, T min)
        {
            string err;
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                err = "输入值超出范围限定，请输入" + min.ToString() + "到" + max.ToString() + "之间的数值";
            else
                err = "The value entered is out of limits. Please enter a value between " + min.ToString() + " and " + max.ToString();
            throw new Exception(err);
        }


        /// <summary>
        /// Like CheckRange, and it also rejects values that are not a multiple of time; the caller
        /// computes remainder and passes the type's zero so the comparison works for any T.
        /// </summary>
        public virtual bool CheckRangeAndTimeInput<T>(ref T input, T max, T min, T remainder, T zero, T time, FlashCheckOption checkOption)
            where T : struct, IComparable<T>
        {
            if (!checkOption.HasFlag(FlashCheckOption.Check))
                return true;
            bool error = false;
            if (input.CompareTo(max) > 0 || input.CompareTo(min) < 0)
            {
                error = true;
                if (input.CompareTo(max) > 0)
                    input = max;
                else                
                    input = min;
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange(max, min);
            }
            // Runs even when the range check passed, but only with Warn set; an out-of-range input
            // with Warn throws from OutofRange first, so this is not reached.
            if (remainder.CompareTo(zero) != 0 && checkOption.HasFlag(FlashCheckOption.Warn))
            {
                // For example, min 0, max 600 and time 30 with input 45: the caller's remainder is
                // 15, so this throws asking for a multiple of 30.
                TimeInputErr(max, min, time);
            }              
            return !error;
        }

        /// <summary>
        /// Always throws, with a message chosen by Program.g_Language, like OutofRange.
        /// </summary>
        public virtual void TimeInputErr<T>(T max, T min, T time)
        {
            string err;
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                err = "输入数据有误，请输入" + min.ToString() + "到" + max.ToString() + "之间" + time.ToString() + "的倍数";
            else
                err = "The value entered is error. Please enter a value that is a multiple of " + time.ToString() + " between " + min.ToString() + " and " + max.ToString();
            throw new Exception(err);
        }
        #endregion
        #endregion

        #region Buffer Function
        /// <summary>
        /// Writes byteCount bytes into the caller's image starting at Offset, so Offset 10 with a
        /// 2-byte parameter fills indexes 10 and 11; the destination must be long enough, and the
        /// base class's -1 count is rejected by Array.Copy.
        /// </summary>
        public void GetBuffer(ref byte[] buffer)
        {
            Array.Copy(this.buffer, 0, buffer, Offset, this.byteCount);
        }

        /// <summary>
        /// Returns the internal array itself, like GetInnerData.
        /// </summary>
        public byte[] GetBuffer()
        {
            return this.buffer;
        }

        /// <summary>
        /// Always replaces the buffer with a new array of length bytes, then copies the slice
        /// starting at index.
        /// </summary>
        public void SetBuffer(ref byte[] buffer, int index, int length)
        {
            this.buffer = new byte[length];
            try
            {
                Array.Copy(buffer, index, this.buffer, 0, length);
            }
            catch (Exception e)
            {
                // A bad index or length is only reported in a message box; the new zero-filled
                // array of the requested length stays as the buffer.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Keeps the caller's array itself with no length check; a wrong length is trimmed or
        /// padded by CheckBuffer on the next decode.
        /// </summary>
        public void SetBuffer(ref byte[] buffer)
        {
            this.buffer = buffer;
        }

        /// <summary>
        /// Reverses the buffer so the last byte's lowest bit becomes index 0; a big-endian
        /// {0x01,0x00} gives index 8 set, the same layout SetValueBitWise reads back.
        /// </summary>
        public override BitArray GetValueBitwise()
        {
            return new BitArray(this.buffer.Reverse().ToArray());
        }

        /// <summary>
        /// A wrong length is treated as failure, but the caller's array is also resized to the
        /// expected width, cutting trailing bytes or padding zeros; an Int16 holding 4 bytes
        /// returns false once, then decodes its first 2 bytes on the next call.
        /// </summary>
        protected bool CheckBuffer(ref byte[] buffer)
        {
            if (buffer == null)
                return false;
            if (buffer.Length != GetbyteCount())
            {
                Array.Resize<byte>(ref buffer, GetbyteCount());
                return false;
            }
            return true;
        }

        #region Buffer->String
        /// <summary>
        /// Base form returns ""; each subclass decodes its own width and stores the number in
        /// Value.
        /// </summary>
        public virtual string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            return "";
        }

        public string GetStringFromBuffer(ref byte[] buffer, string sfmt)
        {
            return GetStringFromBuffer(ref buffer, BIGLITTLEEDEN.Big, sfmt);
        }

        /// <summary>
        /// Passes the object's own buffer by ref, so a resize by CheckBuffer sticks to this object.
        /// </summary>
        public string GetStringFromBuffer()
        {
            return GetStringFromBuffer(ref buffer, BIGLITTLEEDEN.Big, s_Fmt);
        }

        public string GetStringFromBuffer(BIGLITTLEEDEN BigorLittle)
        {
            return GetStringFromBuffer(ref buffer, BigorLittle, s_Fmt);
        }
        #endregion

        #region String->Buffer
        /// <summary>
        /// Base form returns false; subclasses parse sValue, range-check it and write the encoded
        /// bytes into buffer.
        /// </summary>
        public virtual bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            return false;
        }

        public bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption)
        {
            return GetBufferFromString(sValue, sfmt, ref buffer, checkOption, BIGLITTLEEDEN.Big);
        }

        /// <summary>
        /// Passes this.buffer by ref, so a successful or failed parse replaces the object's own
        /// bytes.
        /// </summary>
        public bool GetBufferFromString(string sValue, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            return GetBufferFromString(sValue, s_Fmt, ref buffer, checkOption, BigorLittle);
        }

        public bool GetBufferFromString(string sValue, FlashCheckOption checkOption)
        {
            return GetBufferFromString(sValue, s_Fmt, ref buffer, checkOption, BIGLITTLEEDEN.Big);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Signed 32-bit parameter, and the base that the one-byte character, Int8 and Int16 types
    /// override.
    /// </summary>
    class Flash_Int32 : FlashDataStruct
    {
        /// <summary>
        /// Keeps the base 32-byte buffer, which CheckBuffer trims to 4 bytes on the first decode.
        /// </summary>
        public Flash_Int32() { }
        public Flash_Int32(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 4;
        }

        /// <summary>
        /// Big order reverses before BitConverter, so on a little-endian host {0x00,0x00,0x01,0x02}
        /// decodes to 258; Value is set only when the length check passes.
        /// </summary>
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            Int32 dat;
            if (BigorLittle == BIGLITTLEEDEN.Little)
                dat = System.BitConverter.ToInt32(buffer, 0);
            else
                dat = System.BitConverter.ToInt32(buffer.Reverse().ToArray(), 0);
            Value = dat;
            return dat.ToString(sfmt);
        }

        /// <summary>
        /// Parses, clamps and encodes, and always overwrites Value and buffer, even when parsing
        /// fails or the value is clamped; the Int32 casts of MaxValue and MinValue run even with
        /// Check off.
        /// </summary>
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            Int32 temp = 0;
            bool ret = false;
            // Any X in the format, of either case, selects hex parsing, where "FFFFFFFF" reads as
            // -1; otherwise the current culture's integer parsing is used.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = Int32.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = Int32.TryParse(sValue, out temp);
            // A failed parse leaves temp at 0, so without Warn the encoded bytes are all zero and
            // false is returned.
            if (ret)
                ret = CheckRange(ref temp, (Int32)MaxValue, (Int32)MinValue, checkOption);
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
                OutofRange((Int32)MaxValue, (Int32)MinValue);
            Value = temp;
            // Big stores the most significant byte first, matching how GetStringFromBuffer reads
            // it back.
            if (BigorLittle == BIGLITTLEEDEN.Big)
                buffer = BitConverter.GetBytes(temp).Reverse().ToArray();
            else
                buffer = System.BitConverter.GetBytes(temp);

            return ret;
        }
    }

    /// <summary>
    /// One-byte character parameter built on Flash_Int32; byte order and format are ignored.
    /// </summary>
    class Flash_ANSII : Flash_Int32
    {
        public Flash_ANSII(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 1;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            // The byte is taken as a character code, so 0x41 gives 'A'.
            char dat = (char)buffer[0];
            Value = dat;
            return dat.ToString();
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            char temp;
            // Char.TryParse accepts exactly one character, so an empty or longer string fails and
            // temp becomes '\0'.
            bool ret = Char.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (Char)MaxValue, (Char)MinValue, checkOption);
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
                OutofRange((Char)MaxValue, (Char)MinValue);
            Value = temp;
            buffer = new byte[1];
            buffer[0] = (byte)temp;
            return ret;
        }
    }

    /// <summary>
    /// Signed one-byte parameter; byte order does not apply to a single byte.
    /// </summary>
    class Flash_Int8 : Flash_Int32
    {
        public Flash_Int8(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 1;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            sbyte dat = (sbyte)buffer[0];
            Value = dat;
            return dat.ToString(sfmt);
        }
        /// <summary>
        /// In hex mode "FF" parses as -1, the same bit pattern a decode of 0xFF gives.
        /// </summary>
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            sbyte temp=0;
            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = SByte.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = SByte.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (SByte)MaxValue, (SByte)MinValue, checkOption);
            else
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((SByte)MaxValue, (SByte)MinValue);
            Value = temp;
            buffer = new byte[1];
            buffer[0] = (byte)temp;
            return ret;
        }
    }    

    /// <summary>
    /// Signed 16-bit parameter, using the same parse, clamp and byte-order rules as Flash_Int32.
    /// </summary>
    class Flash_Int16 : Flash_Int32 
    {
        public Flash_Int16(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 2;
        }

        /// <summary>
        /// Big order reverses the two bytes before BitConverter, so on a little-endian host
        /// {0x01,0x00} decodes to 256.
        /// </summary>
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            Int16 dat;
            if (BigorLittle == BIGLITTLEEDEN.Little)
                dat = System.BitConverter.ToInt16(buffer, 0);
            else
                dat = System.BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            Value = dat;
            return dat.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            Int16 temp = 0;
            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = Int16.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = Int16.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (Int16)MaxValue, (Int16)MinValue, checkOption);
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
                OutofRange((Int16)MaxValue, (Int16)MinValue);
            Value = temp;
            if (BigorLittle == BIGLITTLEEDEN.Big)
                buffer = BitConverter.GetBytes(temp).Reverse().ToArray();
            else
                buffer = System.BitConverter.GetBytes(temp);
            return ret;
        }
    }

    /// <summary>
    /// Unsigned 32-bit parameter and the base for the unsigned character, UInt8 and UInt16 types;
    /// the bounds are cast to UInt32.
    /// </summary>
    class Flash_UInt32 : FlashDataStruct
    {
        /// <summary>
        /// Keeps the base 32-byte buffer until CheckBuffer trims it to 4 bytes.
        /// </summary>
        public Flash_UInt32() { }
        public Flash_UInt32(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 4;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            UInt32 dat;
            if (BigorLittle == BIGLITTLEEDEN.Little)
                dat = System.BitConverter.ToUInt32(buffer, 0);
            else
                dat = System.BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            Value = dat;
            return dat.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            UInt32 temp = 0;
            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = UInt32.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = UInt32.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (UInt32)MaxValue, (UInt32)MinValue, checkOption);
            else if (checkOption.HasFlag(FlashCheckOption.Warn))
                OutofRange((UInt32)MaxValue, (UInt32)MinValue);
            Value = temp;
            if (BigorLittle == BIGLITTLEEDEN.Big)
                buffer = BitConverter.GetBytes(temp).Reverse().ToArray();
            else
                buffer = System.BitConverter.GetBytes(temp);
            return ret;
        }
    }

    /// <summary>
    /// Same one-byte character handling as Flash_ANSII, but under the unsigned family.
    /// </summary>
    class Flash_UANSII : Flash_UInt32
    {
        public Flash_UANSII(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 1;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            char dat = (char)buffer[0];
            Value = dat;
            return dat.ToString();
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            char temp;
            bool ret = Char.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (Char)MaxValue, (Char)MinValue, checkOption);
            else
                if(checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((Char)MaxValue, (Char)MinValue);
            Value = temp;
            buffer = new byte[1];
            buffer[0] = (byte)temp;
            return ret;
        }
    }

    /// <summary>
    /// Unsigned one-byte parameter; the byte is stored and decoded as is, with no byte-order step.
    /// </summary>
    class Flash_UInt8 : Flash_UInt32
    {
        public Flash_UInt8(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 1;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            byte dat = buffer[0];
            Value = dat;
            return dat.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            byte temp=0;
            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = Byte.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = Byte.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (Byte)MaxValue, (Byte)MinValue, checkOption);
            else 
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((Byte)MaxValue, (Byte)MinValue);
            Value = temp;
            buffer = new byte[1];
            buffer[0] = temp;
            return ret;
        }
    }

    /// <summary>
    /// Unsigned 16-bit parameter; hex input such as "FFFF" parses to 65535, and Big order writes
    /// the high byte first.
    /// </summary>
    class Flash_UInt16 : Flash_UInt32
    {
        public Flash_UInt16(FlashDataStruct flash)
            : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }

        protected override int GetbyteCount()
        {
            return 2;
        }

        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
                return "";
            UInt16 dat;
            if (BigorLittle == BIGLITTLEEDEN.Little)
                dat = System.BitConverter.ToUInt16(buffer, 0);
            else
                dat = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            Value = dat;
            return dat.ToString(sfmt);
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            UInt16 temp=0;
            bool ret = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                ret = UInt16.TryParse(sValue, NumberStyles.HexNumber, null, out temp);
            else
                ret = UInt16.TryParse(sValue, out temp);
            if (ret)
                ret = CheckRange(ref temp, (UInt16)MaxValue, (UInt16)MinValue, checkOption);
            else
                if(checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((UInt16)MaxValue, (UInt16)MinValue);
            Value = temp;
            if (BigorLittle == BIGLITTLEEDEN.Big)
                buffer = BitConverter.GetBytes(temp).Reverse().ToArray();
            else
                buffer = System.BitConverter.GetBytes(temp);
            return ret;
        }
    }
}
