namespace Fennovel.BP.Utility
{
    /// <summary>
    /// CRC-8 with polynomial 0x07 (x^8+x^2+x+1), MSB first, no reflection and no final XOR. The
    /// register starts at the value the caller passes, so a frame can be fed in pieces.
    /// </summary>
    internal static class CRC8
    {
        private const byte Polynomial = 0x07;

        /// <summary>
        /// Feeds one byte into the running value crc.
        /// </summary>
        public static byte Cal(byte crc, byte data)
        {
            crc ^= data;
            for (int i = 0; i < 8; i++)
            {
                if ((crc & 0x80) != 0)
                    crc = (byte)((crc << 1) ^ Polynomial);
                else
                    crc = (byte)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// Feeds length bytes of data, starting at offset, into the running value crc.
        /// </summary>
        public static byte Cal(byte crc, byte[] data, int offset, int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                crc = Cal(crc, data[i]);
            }
            return crc;
        }
    }
}
