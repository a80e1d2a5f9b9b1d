/*
 * Parses Intel HEX text into one shared static 512 KiB image and wraps a byte range of that image
 * in IAP_DataBase records, which also carry the address, checksum and flash-selection fields used
 * by device commands. Decode_C51 and Decode_STM32 each clear firmwareBuffer, reset the static
 * start and end bounds, then walk the records. GetFirmware and HexFileEncrypt read whatever the
 * last decode left, so a decode must run before them. HexFileDecode instead reads a packed file
 * whose first 8 bytes hold start and end. DFU_C51 is a base for chip-specific updaters: its
 * virtual members return failure or neutral defaults until overridden, and SetStatusNofify reports
 * progress through two optional callbacks.
 */
namespace Fennovel.BP.DeviceFirmwareUpdate
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds one unit of firmware data with its target address, length, checksum and flash
    /// selection. The command classes turn these fields into frame bytes.
    /// </summary>
    public class IAP_DataBase : ICloneable
    {
        public int Address;
        public int Length;
        /// <summary>
        /// The Checksum command sends only the low 16 bits of this value, high byte first.
        /// </summary>
        public int Checksum;
        public int State;
        /// <summary>
        /// Each command that uses this field sends it as a single byte at frame offset 5.
        /// </summary>
        public FlashConEnum FlashCon;
        public bool IsContinuous;

        // 引用类型数据，必须深拷贝
        public byte[] Data = new byte[32];

        /// <summary>
        /// Copies the value fields and gives the copy its own Data array of the same length, so
        /// later writes to either object's Data do not reach the other. A null Data throws when its
        /// Length is read.
        /// </summary>
        public object Clone()
        {
            IAP_DataBase copy = new IAP_DataBase();
            copy.Address = this.Address;
            copy.Length = this.Length;
            copy.Checksum = this.Checksum;
            copy.State = this.State;
            copy.FlashCon = this.FlashCon;
            copy.IsContinuous = this.IsContinuous;
            copy.Data = new byte[this.Data.Length];
            Buffer.BlockCopy(this.Data, 0, copy.Data, 0, copy.Data.Length);
            return copy;
        }
    }

    /// <summary>
    /// Base for an updater bound to one channel index. Callers use StartAddress and EndAddress,
    /// while subclasses override the protected getters behind them.
    /// </summary>
    public abstract class DFU_C51
    {
        /// <summary>
        /// Receives (index, length) on each SetStatusNofify call; left null, it is skipped.
        /// </summary>
        public ProgressBarNotify<long> ProBar1;
        /// <summary>
        /// Receives messageHeader followed by "index/length"; left null, it is skipped.
        /// </summary>
        public Action<string> Label1;
        protected string messageHeader;
        public readonly int ChannelIndex;

        /// <summary>
        /// Reports progress to both callbacks. For example, with messageHeader "Erase ", index 3
        /// and length 10, Label1 gets "Erase 3/10".
        /// </summary>
        protected void SetStatusNofify(long index, long length)
        {
            if (this.ProBar1 != null)
            {
                this.ProBar1(index, length);
            }

            if (this.Label1 != null)
            {
                this.Label1(this.messageHeader + index.ToString() + '/' + length.ToString());
            }
        }

        public virtual bool CheckIAPVersion()
        {
            return false;
        }

        public virtual bool StartDeviceFirmwareUpdate(IAP_DataBase Firmware_Code, IAP_DataBase Firmware_E2ROM)
        {
            return false;
        }

        public virtual bool DeviceReset()
        {
            return false;
        }

        /// <summary>
        /// Defaults from the getters give the range 0 to 0xffffffff, the whole 32-bit space, unless
        /// a subclass narrows it.
        /// </summary>
        public uint StartAddress
        {
            get { return this.GetStartAddress(); }
        }

        public uint EndAddress
        {
            get { return this.GetEndAddress(); }
        }

        public virtual SelectIC GetDeviceType()
        {
            return SelectIC.NULL;
        }

        /// <summary>
        /// A result of -1 means no version is known.
        /// </summary>
        public virtual int GetDFUVersion()
        {
            return -1;
        }

        protected virtual uint GetStartAddress()
        {
            return 0;
        }

        protected virtual uint GetEndAddress()
        {
            return 0xffffffff;
        }

        public DFU_C51(int ChannelIndex)
        {
            this.ChannelIndex = ChannelIndex;
        }
    }

    /// <summary>
    /// All state is static, so every caller shares one buffer and one pair of bounds, and each
    /// decode overwrites the previous result.
    /// </summary>
    class FWHexDecode
    {
        /// <summary>
        /// Both decoders write here: C51 at the record address itself, STM32 at the address minus
        /// 0x08000000. Any index of 524288 or more throws an index exception.
        /// </summary>
        private static byte[] firmwareBuffer = new byte[524288];

        private const bool GenerateFile = false;

        private const int EncryptKey = 1516790127;

        private const int lenCount = 8;

        /// <summary>
        /// Lowest data-record address seen. Each decode resets it to 0xffffffff so that the first
        /// data record lowers it.
        /// </summary>
        private static uint _startAddr = 0;

        public static uint StartAddr
        {
            get { return _startAddr; }
        }

        /// <summary>
        /// One past the last byte of the highest-ending data record. Each decode resets it to 0.
        /// </summary>
        private static uint _endAddr = 0;

        public static uint EndAddr
        {
            get { return _endAddr; }
        }

        /// <summary>
        /// Hands back the shared buffer itself rather than a copy, so writes through the returned
        /// array change the decoded image.
        /// </summary>
        public static void GetFirmware(ref uint StartAddr, ref uint EndAddr, ref byte[] buffer)
        {
            StartAddr = FWHexDecode.StartAddr;
            EndAddr = FWHexDecode.EndAddr;
            buffer = firmwareBuffer;
        }
        /// <summary>
        /// Packs the most recent decode result into an image: an 8-byte header holding start and
        /// end in machine byte order, then the buffer from the start address on. The header is
        /// then read back, as HexFileDecode does. The filename argument is not read here.
        /// </summary>
        public static void HexFileEncrypt(string filename, ref IAP_DataBase iap)
        {
            // This 1024-byte array is replaced by the shared buffer in GetFirmware before it is
            // read.
            byte[] buffer = new byte[1024];
            uint startAddress = 0;
            uint endAddress = 0;
            GetFirmware(ref startAddress, ref endAddress, ref buffer);
            byte[] image = new byte[buffer.Length + 8];
            Array.Copy(BitConverter.GetBytes(startAddress), image, 4);
            Array.Copy(BitConverter.GetBytes(endAddress), 0, image, 4, 4);
            // Both decoders keep an address at its offset modulo the buffer's length (C51 from 0,
            // STM32 from 0x08000000).
            int offset = (int)(startAddress % (uint)buffer.Length);
            // Copies from the start's offset to the end of the buffer. The image's final offset
            // bytes stay zero.
            Array.Copy(buffer, offset, image, 8, buffer.Length - offset);
            int start = BitConverter.ToInt32(image, 0);
            int end = BitConverter.ToInt32(image, 4);
            // For example, start 0x0100 and end 0x0180 give length 128, taken from image offset 8,
            // which holds buffer[0x100].
            int length = end - start;
            iap = new IAP_DataBase();
            iap.Address = start;
            iap.Length = length;
            iap.Data = new byte[length];
            Buffer.BlockCopy(image, 8, iap.Data, 0, length);
        }

        /// <summary>
        /// Returns the whole file decoded as GB2312. A missing path returns a fixed message string
        /// instead of throwing, so callers get text either way.
        /// </summary>
        public static string ReadFile(string Path)
        {
            string BackStr = "";
            if (!File.Exists(Path))
            {
                BackStr = "不存在相应的目录";
                return BackStr;
            }
            StreamReader sr = new StreamReader(Path, Encoding.GetEncoding("gb2312"));
            BackStr = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return BackStr;
        }

        /// <summary>
        /// Expects the HexFileEncrypt layout: two Int32 values in machine byte order, then data
        /// from offset 8. If end is below start, creating the negative-size array throws. If the
        /// length runs past the file, BlockCopy throws.
        /// </summary>
        public static void HexFileDecode(string filename, ref IAP_DataBase iap)
        {
            byte[] buffer = File.ReadAllBytes(filename);
            int start = BitConverter.ToInt32(buffer, 0);
            int end = BitConverter.ToInt32(buffer, 4);
            int length = end - start;
            iap = new IAP_DataBase();
            iap.Address = start;
            iap.Length = length;
            iap.Data = new byte[length];
            Buffer.BlockCopy(buffer, 8, iap.Data, 0, length);
        }

        /// <summary>
        /// Only lines beginning with ':' are parsed. Record type 00 stores data, 04 sets the upper
        /// address, and 01 ends the loop; other types are skipped. A checksum mismatch returns
        /// false and leaves iap untouched. Success yields the range [start, end).
        /// </summary>
        public static bool Decode_C51(FileStream file, ref IAP_DataBase iap)
        {
            _startAddr = 0xffffffff;
            _endAddr = 0;
            StreamReader reader = new StreamReader(file);
            // Clearing makes gaps between records read as zero in the result.
            Array.Clear(firmwareBuffer, 0, firmwareBuffer.Length);
            string line;
            // Holds the type-04 value times 65536. It stays 0 until such a record appears.
            uint highaddr = 0;

            while ((line = reader.ReadLine()) != null)
            {
                // The running sum covers the length, both offset bytes and the data bytes, but not
                // the type byte. For type 00 the type byte is zero, so leaving it out does not
                // change the check.
                uint checkSum = 0;
                if (line.IndexOf(':') == 0)
                {
                    line = line.Remove(0, 1);
                    char[] cArr = line.ToCharArray();
                    char[] ch = new Char[80];
                    Array.Clear(ch, 0, ch.Length);
                    ch[0] = cArr[0];
                    ch[1] = cArr[1];
                    ch[2] = '\0';
                    string temp = new string(ch);
                    uint recordLength = uint.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                    checkSum += recordLength;
                    ch[0] = cArr[2];
                    ch[1] = cArr[3];
                    ch[2] = cArr[4];
                    ch[3] = cArr[5];
                    ch[4] = '\0';
                    temp = new string(ch);
                    uint memOffset = uint.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                    checkSum += memOffset & 0xff;
                    checkSum += (memOffset >> 8) & 0xff;
                    // Stops at the end-of-file record, so no later line is read.
                    if (cArr[6] == '0' && cArr[7] == '1')
                        break;
                    if (cArr[6] == '0' && cArr[7] == '4')
                    {
                        Array.Clear(ch, 0, ch.Length);
                        ch[0] = cArr[8];
                        ch[1] = cArr[9];
                        ch[2] = cArr[10];
                        ch[3] = cArr[11];
                        ch[4] = '\0';
                        temp = new string(ch);
                        // For example, ":020000040001F9" sets highaddr to 0x10000. C51 data then
                        // lands at buffer index 0x10000 plus the offset.
                        highaddr = ushort.Parse(temp, System.Globalization.NumberStyles.HexNumber) * 65536u;
                    }
                    else if (cArr[6] == '0' && cArr[7] == '0')
                    {
                        // This is the record's first-byte address, which may lower the start
                        // bound.
                        uint address = highaddr + memOffset;
                        if (_startAddr > address)
                        {
                            _startAddr = address;
                        }
                        Array.Clear(ch, 0, ch.Length);
                        uint k = 0;
                        // Data digits begin at character 8, after the length (2), offset (4) and
                        // type (2) fields.
                        uint j = 8;
                        while (k < recordLength)
                        {
                            ch[0] = cArr[j++];
                            ch[1] = cArr[j++];
                            temp = new string(ch);
                            byte dataByte = (byte)(uint.Parse(temp, System.Globalization.NumberStyles.HexNumber));
                            checkSum += dataByte;
                            uint m = highaddr + (memOffset);
                            firmwareBuffer[m] = dataByte;
                            // Advancing the offset per byte leaves it one past the record, which
                            // the end bound then uses.
                            memOffset++;
                            k++;
                        }
                        ch[0] = cArr[j++];
                        ch[1] = cArr[j++];
                        temp = new string(ch);
                        byte recordChecksum = (byte)(uint.Parse(temp, System.Globalization.NumberStyles.HexNumber));
                        // For example, a 3-byte record at 0x0030 ends at 0x0033, which is
                        // exclusive.
                        address = highaddr + (memOffset);
                        if (_endAddr < address)
                        {
                            _endAddr = address;
                        }
                        checkSum &= 0xff;
                        // For example, ":0300300002337A1E" gives 3+0x00+0x30+0x02+0x33+0x7A =
                        // 0xE2, and 0xE2+0x1E = 0x100, whose low byte is 0, so the record passes.
                        if (((checkSum + recordChecksum) & 0xff) != 0)
                        {
                            // Closing the reader also closes the caller's FileStream. The buffer
                            // and bounds keep what was read before the bad record.
                            reader.Close();
                            return false;
                        }
                    }
                }
            }

            // With no data records, start stays 0xffffffff and end stays 0. The unsigned
            // difference then wraps to 1, and Address becomes -1; the copy starts at the start's
            // offset in the buffer, which is the last byte then.
            int len = (int)(_endAddr - _startAddr);
            iap = new IAP_DataBase();
            iap.Address = (int)_startAddr;
            iap.Length = len;
            iap.Data = new byte[len];
            // For any start below 524288, the modulo leaves it unchanged, so the copy begins
            // exactly where the first data byte was written.
            Buffer.BlockCopy(firmwareBuffer, (int)(_startAddr % (uint)firmwareBuffer.Length), iap.Data, 0, len);

            reader.Close();
            return true;
        }

        /// <summary>
        /// Parses the same way as Decode_C51 but only fills the shared buffer and bounds; results
        /// are read through GetFirmware or HexFileEncrypt. Neither return path here closes the
        /// reader.
        /// </summary>
        public static bool Decode_STM32(FileStream file)
        {
            _startAddr = 0xffffffff;
            _endAddr = 0;
            StreamReader reader = new StreamReader(file);
            Array.Clear(firmwareBuffer, 0, firmwareBuffer.Length);
            string line;
            uint highaddr = 0;

            while ((line = reader.ReadLine()) != null)
            {
                uint checkSum = 0;
                if (line.IndexOf(':') == 0)
                {
                    line = line.Remove(0, 1);
                    char[] cArr = line.ToCharArray();
                    char[] ch = new Char[80];
                    Array.Clear(ch, 0, ch.Length);
                    ch[0] = cArr[0];
                    ch[1] = cArr[1];
                    ch[2] = '\0';
                    string temp = new string(ch);
                    uint recordLength = uint.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                    checkSum += recordLength;
                    ch[0] = cArr[2];
                    ch[1] = cArr[3];
                    ch[2] = cArr[4];
                    ch[3] = cArr[5];
                    ch[4] = '\0';
                    temp = new string(ch);
                    uint memOffset = uint.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                    checkSum += memOffset & 0xff;
                    checkSum += (memOffset >> 8) & 0xff;
                    if (cArr[6] == '0' && cArr[7] == '1')
                        break;
                    if (cArr[6] == '0' && cArr[7] == '4')
                    {
                        Array.Clear(ch, 0, ch.Length);
                        ch[0] = cArr[8];
                        ch[1] = cArr[9];
                        ch[2] = cArr[10];
                        ch[3] = cArr[11];
                        ch[4] = '\0';
                        temp = new string(ch);
                        highaddr = ushort.Parse(temp, System.Globalization.NumberStyles.HexNumber) * 65536u;
                    }
                    else if (cArr[6] == '0' && cArr[7] == '0')
                    {
                        uint address = highaddr + memOffset;
                        if (_startAddr > address)
                        {
                            _startAddr = address;
                        }
                        Array.Clear(ch, 0, ch.Length);
                        uint k = 0;
                        uint j = 8;
                        while (k < recordLength)
                        {
                            ch[0] = cArr[j++];
                            ch[1] = cArr[j++];
                            temp = new string(ch);
                            byte dataByte = (byte)(uint.Parse(temp, System.Globalization.NumberStyles.HexNumber));
                            checkSum += dataByte;
                            // Maps 0x08000000 to index 0, so 0x08000100 goes to buffer[0x100]. An
                            // address below 0x08000000 wraps to a huge unsigned index and throws.
                            uint m = highaddr + memOffset - 0x08000000;
                            firmwareBuffer[m] = dataByte;
                            memOffset++;
                            k++;
                        }

                        ch[0] = cArr[j++];
                        ch[1] = cArr[j++];
                        temp = new string(ch);
                        byte recordChecksum = (byte)(uint.Parse(temp, System.Globalization.NumberStyles.HexNumber));
                        // Unlike the buffer index, the bounds keep full addresses.
                        // HexFileEncrypt's modulo maps 0x08000000 back to index 0 because it is an
                        // exact multiple of 524288.
                        address = highaddr + memOffset;
                        if (_endAddr < address)
                        {
                            _endAddr = address;
                        }
                        checkSum &= 0xff;
                        if (((checkSum + recordChecksum) & 0xff) != 0)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;

        }
    }

}
