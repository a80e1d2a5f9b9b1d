/*
 * Converts between Celsius text and a two-byte raw temperature counted in tenths of a kelvin, with
 * 273.1 as the offset. Flash_Temperature reads the raw value as unsigned and range-checks the
 * Celsius number before converting, so its limits are in Celsius. Flash_Temperature367303 reads
 * the raw value as signed, converts with an integer offset of 2731 and range-checks after
 * converting, so its limits are in raw units. Flash_Temperature367309 inherits the 367303
 * behaviour.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class Flash_Temperature : FlashDataStruct
    {
        public Flash_Temperature() { }
        public Flash_Temperature(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 2;
        /// <summary>
        /// Celsius to raw: 25.0 becomes (25.0 + 273.1) * 10, about 2981; the cast truncates rather
        /// than rounds.
        /// </summary>
        Func<double, UInt16> TemperatureK = (x) => { return (UInt16)((x + 273.1) * 10); };
        /// <summary>
        /// Raw to Celsius: 2981 becomes 298.1 - 273.1, about 25.0.
        /// </summary>
        Func<UInt16, double> TemperatureC = (x) => { return (x) / 10.0 - 273.1; };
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
            // After reading, Value holds the Celsius figure.
            Value = TemperatureC(tmp);
            return TemperatureC(tmp).ToString(sfmt);//角度Temperature_C
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool ret = false;
            double celsius;
            {
                // A failed parse leaves celsius at 0, which still converts to 2731 and is written.
                ret = double.TryParse(sValue,out celsius);//角度Temperature_C
                if (ret == true)
                {
                    ret = CheckRange(ref celsius, MaxValue.Value, MinValue.Value, checkOption);
                }
                else if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    OutofRange<double>(MaxValue.Value, MinValue.Value);
                }
            }
            UInt16 deciKelvin = TemperatureK(celsius);
            // After encoding, Value holds the raw tenths-of-kelvin number, not the Celsius input.
            Value = deciKelvin;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                buffer = BitConverter.GetBytes(deciKelvin);
            }
            else
            {
                buffer = BitConverter.GetBytes(deciKelvin).Reverse().ToArray();
            }
            return ret;
        }

    }
    class Flash_Temperature367303 : Flash_Temperature
    {
        public Flash_Temperature367303(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetbyteCount()];
        }
        protected override int GetbyteCount() => 2;
        /// <summary>
        /// The Celsius value times ten is truncated to Int16 before the offset is added: 25.0 gives
        /// 250 + 2731 = 2981, and -10.5 gives -105 + 2731 = 2626.
        /// </summary>
        Func<double, UInt16> TemperatureK367303 = (x) =>
        {
            double tmpx = x*10;
            UInt16 tmp = (UInt16)((Int16)(tmpx) + 2731);
            return tmp;
        };
        /// <summary>
        /// This field hides the base TemperatureC and takes a signed value: raw 2981 gives (2981 -
        /// 2731) / 10.0 = 25.0.
        /// </summary>
        Func<Int16, double> TemperatureC =  (x) => { return (x-2731)/10.0; };
        public override string GetStringFromBuffer(ref byte[] buffer, BIGLITTLEEDEN BigorLittle, string sfmt)//转成实际数据
        {
            if (CheckBuffer(ref buffer) == false)
            {
                return "";
            }
            Int16 tmp;
            if (BigorLittle == BIGLITTLEEDEN.Little)
            {
                tmp = BitConverter.ToInt16(buffer, 0);
            }
            else
            {
                tmp = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            }
            Value = TemperatureC(tmp);
            return TemperatureC(tmp).ToString(sfmt);//角度Temperature_C
        }
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, BIGLITTLEEDEN BigorLittle)
        {
            bool ret = false;
            double tmpx;
            {
                ret = double.TryParse(sValue, out tmpx);
            }
            // Conversion happens before the check, so MaxValue and MinValue are compared in raw
            // tenths of a kelvin.
            UInt16 tmp = TemperatureK367303(tmpx);
            {
               if (ret == true)
                {
                    ret = CheckRange(ref tmp, (UInt16)MaxValue.Value, (UInt16)MinValue.Value, checkOption);
                }
                else if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    OutofRange<double>(MaxValue.Value, MinValue.Value);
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
    class Flash_Temperature367309 : Flash_Temperature367303
    {
        /// <summary>
        /// The buffer is allocated by the base constructor.
        /// </summary>
        public Flash_Temperature367309(FlashDataStruct flash) : base(flash)
        {
        }
        protected override int GetbyteCount() => 2;
    }

}
