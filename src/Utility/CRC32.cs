namespace Fennovel.BP.Utility
{
    /// <summary>
    /// This is an MSB-first CRC over whole 32-bit words. No bit reflection and no final XOR are
    /// applied here.
    /// </summary>
    internal class CRC32
    {
        private const uint dwPolynomial = 79764919u;
        /// <summary>
        /// A single running value is shared by every caller of SetCRC, Cal(uint) and GetCRC. A
        /// sequence must start with SetCRC and must not interleave with another sequence.
        /// </summary>
        private static uint _crc32;

        /// <summary>
        /// <br /> 功能：获得CRC32值
        /// <br />输入：无
        /// <br />输出：CRC32值
        /// </summary>
        public static uint GetCRC()
        {
            return _crc32;
        }

        /// <summary>
        /// <br />功能：设置CRC32初始值
        /// <br />输入：CRC32
        /// <br />输出：无
        /// </summary>
        public static void SetCRC(uint crc32)
        {
            _crc32 = crc32;
        }

        /// <summary>
        /// <br />功能：设置CRC32初始值为0xFFFFFFFF
        /// <br />输入：无
        /// <br />输出：无
        /// </summary>
        public static void SetCRC()
        {
            _crc32 = uint.MaxValue;
        }


        /// <summary>
        /// <br />功能：给定传入4字节信息，计算CRC32值
        /// <br />
        /// <br /> 输入：uint input 4字节input数据。如果不是4字节input数据，则用0补足。
        /// <br />输出：无
        /// </summary>
        public static void Cal(uint input)
        {
            ushort i;
            uint dwData = input;
            uint dwCrc32 = _crc32;

            // Each of the 32 steps takes the top bit of data XOR CRC, shifts, and XORs in the
            // polynomial when that bit was 1. For example, input 0 with CRC 0 never sets the bit
            // and returns 0.
            for (i = 0; i < 32; i++)
            {
                uint dwBit32 = (dwData ^ dwCrc32) & 0x80000000;
                dwCrc32 <<= 1;
                if (dwBit32 != 0)
                    dwCrc32 ^= dwPolynomial;
                dwData <<= 1;
            }
            _crc32 = dwCrc32;
        }


        /// <summary>
        /// <br />功能：获得CRC32初始值0xFFFFFFFF
        /// <br />输入：无
        /// <br />输出：CRC32初始值
        /// </summary>
        public static uint Init()
        {
            return uint.MaxValue;
        }

        /// <summary>
        /// <br />功能：给定传入4字节信息，计算CRC32值
        /// <br />
        /// <br /> 输入：uint input 4字节input数据。如果不是4字节input数据，则用0补足。
        /// <br />输出：CRC32值
        /// </summary>
        public static uint Cal(uint input, uint CRC0)
        {
            ushort i;
            uint dwData = input;
            uint dwCrc32 = CRC0;

            for (i = 0; i < 32; i++)
            {
                uint dwBit32 = (dwData ^ dwCrc32) & 0x80000000;
                dwCrc32 <<= 1;
                if (dwBit32 != 0)
                    dwCrc32 ^= dwPolynomial;
                dwData <<= 1;
            }
            return dwCrc32;
        }
    }
}
