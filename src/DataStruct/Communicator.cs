/*
 * Sends commands and data to a device through one of ten USB objects, chosen per method, and keeps
 * each thread's last read result in thread-static fields. Create stores those ten objects in
 * static fields that all threads share, and the instance it returns holds no state of its own. A
 * caller runs a read method and then fetches the result with GetByte, GetDualByte or GetBuffer on
 * the same thread. Multi-byte values go out and come back in reversed BitConverter order, which is
 * big-endian on a little-endian machine. Each Async form runs the same call on a pool thread:
 * reads go through RunAsync so their results reach the awaiting thread, and writes use Task.Run
 * directly.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Fennovel.BP.DataStruct
{
    class Communicator
    {
        /// <summary>
        /// These are static, so every thread and every Communicator instance shares them. They are
        /// non-null only after Create runs, and any call through a null one throws
        /// NullReferenceException.
        /// </summary>
        private static USB usb_ControlCMD;
        private static USB usb_SingleByte;
        private static USB usb_DualByte;
        private static USB usb_MultiByte;
        private static USB usb_MultiByteSep;
        private static USB usb_MultiByteNoCRC;
        private static USB usb_MultiByteNoCheckSum;
        private static USB usb_MultiByteNoInc;
        private static USB usb_MultiByteBackUp;
        private static USB usb_MultiByteFlash;

        /// <summary>
        /// These keep the last result of the calls made on each thread, so a call on another thread
        /// cannot overwrite them. An Async form hands its pool thread's results on to the thread
        /// that goes on after its await.
        /// </summary>
        [ThreadStatic]
        private static byte _byte;
        [ThreadStatic]
        private static ushort _dualByte;
        [ThreadStatic]
        private static byte[] _buffer;

        /// <summary>
        /// Returns the word from this thread's last RW_ControlCMD, ReadWord or ReadBuffer call.
        /// ReadBackUp and ReadFlaahData leave it unchanged, and on a thread that has made none of
        /// these calls it is 0, since ThreadStatic fields start at their defaults on each thread.
        /// </summary>
        public static ushort GetDualByte()
        {
            return _dualByte;
        }

        /// <summary>
        /// Only ReadByte sets this value on the calling thread, and it is 0 until then.
        /// </summary>
        public static byte GetByte()
        {
            return _byte;
        }

        /// <summary>
        /// This returns the live array, not a copy; the thread's next call that sets _buffer
        /// replaces it.
        /// </summary>
        public static byte[] GetBuffer()
        {
            return _buffer;
        }

        /// <summary>
        /// Runs the read on a pool thread, then copies that thread's results into the fields of
        /// the thread that goes on after the await.
        /// </summary>
        private static async Task<bool> RunAsync(Func<bool> read)
        {
            // Locals carry the results out because the lambda runs on a pool thread whose
            // ThreadStatic fields are not the caller's. They are copied inside the lambda right
            // after read(), before that pool thread can run anything else.
            byte b = 0;
            ushort word = 0;
            byte[] buffer = null;
            bool res = await Task.Run(() => {
                bool r = read();
                b = _byte;
                word = _dualByte;
                buffer = _buffer;
                return r;
            });
            // These assignments run after the await, so they land on whichever thread resumes
            // here: the context's thread when there is a SynchronizationContext, and possibly a
            // pool thread otherwise.
            _byte = b;
            _dualByte = word;
            _buffer = buffer;
            return res;
        }

        public static bool RW_ControlCMD(int ChannelIndex, uint cmd)
        {
            // GetBytes uses machine byte order, so the reversal gives big-endian on a
            // little-endian machine: 0x12345678 becomes 12 34 56 78. The same array goes to Read
            // by ref and receives the reply.
            _buffer = BitConverter.GetBytes(cmd).Reverse().ToArray();
            bool res = usb_ControlCMD.Read(ChannelIndex, ref _buffer);
            // Reversing the whole array and reading from index 0 takes the last two bytes as a
            // big-endian word, so a reply of 12 34 56 78 gives 0x5678. This step runs even when
            // Read returns false, and it throws if the array now holds fewer than two bytes.
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }

        public static async Task<bool> RW_ControlCMDAsync(int ChannelIndex, uint cmd)
        {
            // RunAsync moves the blocking call to a pool thread and brings its results back.
            // Nothing here serializes access to the adapter.
            return await RunAsync(() => {
                return RW_ControlCMD(ChannelIndex, cmd);
            });
        }

        /// <summary>
        /// Works the same as the channel form but calls the Read overload that takes no channel
        /// index.
        /// </summary>
        public static bool RW_ControlCMD(uint cmd)
        {
            _buffer = BitConverter.GetBytes(cmd).Reverse().ToArray();
            bool res = usb_ControlCMD.Read(ref _buffer);
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> RW_ControlCMDAsync(uint cmd)
        {
            return await RunAsync(() => {
                return RW_ControlCMD(cmd);
            });
        }

        public static bool RW_ControlCMD(int ChannelIndex, ushort cmd)
        {
            // With a ushort the array is two bytes, so 0x0102 goes out as 01 02, and the word read
            // back covers the whole reply: 01 02 gives 0x0102.
            _buffer = BitConverter.GetBytes(cmd).Reverse().ToArray();
            bool res = usb_ControlCMD.Read(ChannelIndex, ref _buffer);
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> RW_ControlCMDAsync(int ChannelIndex, ushort cmd)
        {
            return await RunAsync(() => {
                return RW_ControlCMD(ChannelIndex, cmd);
            });
        }

        public static bool RW_ControlCMD(ushort cmd)
        {
            _buffer = BitConverter.GetBytes(cmd).Reverse().ToArray();
            bool res = usb_ControlCMD.Read(ref _buffer);
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> RW_ControlCMDAsync(ushort cmd)
        {
            return await RunAsync(() => {
                return RW_ControlCMD(cmd);
            });
        }

        public static bool ReadByte(int ChannelIndex, byte cmd)
        {
            // The current thread's _byte is passed by ref, so Read stores the reply straight into
            // it, and no result needs converting afterwards.
            return usb_SingleByte.Read(ChannelIndex, cmd, ref _byte);
        }
        public static async Task<bool> ReadByteAsync(int ChannelIndex, byte cmd)
        {
            return await RunAsync(() =>
            {
                return ReadByte(ChannelIndex, cmd);
            });
        }

        public static bool ReadByte(byte cmd)
        {
            return usb_SingleByte.Read(cmd, ref _byte);
        }
        public static async Task<bool> ReadByteAsync(byte cmd)
        {
            return await RunAsync(() => {
                return ReadByte(cmd);
            });
        }

        public static bool WriteByte(int ChannelIndex, byte cmd, byte data)
        {
            return usb_SingleByte.Write(ChannelIndex, cmd, data);
        }
        public static async Task<bool> WriteByteAsync(int ChannelIndex, byte cmd, byte data)
        {
            // Plain Task.Run is enough here because WriteByte sets none of the ThreadStatic
            // fields, so there is nothing to carry back.
            return await Task.Run(() => {
                return WriteByte(ChannelIndex, cmd, data);
            });
        }

        public static bool WriteByte(byte cmd, byte data)
        {
            return usb_SingleByte.Write(cmd, data);
        }
        public static async Task<bool> WriteByteAsync(byte cmd, byte data)
        {
            return await Task.Run(() => {
                return WriteByte(cmd, data);
            });
        }

        public static bool ReadWord(int ChannelIndex, byte cmd)
        {
            // Each call makes a fresh two-byte array, so an array that GetBuffer returned earlier
            // is not handed to this read.
            _buffer = new byte[2];
            bool res = usb_DualByte.Read(ChannelIndex, cmd, ref _buffer);
            // Bytes 01 02 give 0x0102 (258) on a little-endian machine, since the first reply byte
            // becomes the high byte.
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> ReadWordAsync(int ChannelIndex, byte cmd)
        {
            return await RunAsync(() => {
                return ReadWord(ChannelIndex, cmd);
            });
        }

        public static bool ReadWord(byte cmd)
        {
            _buffer = new byte[2];
            bool res = usb_DualByte.Read(cmd, ref _buffer);
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> ReadWordAsync(byte cmd)
        {
            return await RunAsync(() => {
                return ReadWord(cmd);
            });
        }

        public static bool WriteWord(int ChannelIndex, byte cmd, ushort data)
        {
            // The high byte is sent first on a little-endian machine, so 0x0102 goes out as 01 02,
            // matching how ReadWord decodes.
            return usb_DualByte.Write(ChannelIndex, cmd, BitConverter.GetBytes(data).Reverse().ToArray());
        }

        public static bool WriteMultibyteNoCRC(int ChannelIndex, byte cmd, byte[] data)
        {
            // ToArray hands the channel a copy, so nothing the channel does to it reaches the
            // caller's array. A null data throws ArgumentNullException here.
            return usb_MultiByteNoCRC.Write(ChannelIndex, cmd, data.ToArray());
        }

        public static bool WriteMultiByteNoCheckSum(int ChannelIndex, byte cmd, byte[] data)
        {
            return usb_MultiByteNoCheckSum.Write(ChannelIndex, cmd, data.ToArray());
        }

        public static bool ReadMultibyteNoCRC(int ChannelIndex, byte cmd, byte[] data)
        {
            // Here data is not copied and the parameter is passed by value, so if Read swaps in a
            // new array the caller never sees it. The caller gets results only through bytes that
            // Read writes into the array it passed.
            return usb_MultiByteNoCRC.Read(ChannelIndex, cmd, ref data);
        }

        public static bool WriteMultiByteNoInc(int ChannelIndex, byte cmd, byte[] data)
        {
            return usb_MultiByteNoInc.Write(ChannelIndex, cmd, data.ToArray());
        }

        public static async Task<bool> WriteWordAsync(int ChannelIndex, byte cmd, ushort data)
        {
            return await Task.Run(() => {
                return WriteWord(ChannelIndex, cmd, data);
            });
        }

        public static bool WriteWord(byte cmd, ushort data)
        {
            return usb_DualByte.Write(cmd, BitConverter.GetBytes(data).Reverse().ToArray());
        }
        public static async Task<bool> WriteWordAsync(byte cmd, ushort data)
        {
            return await Task.Run(() => {
                return WriteWord(cmd, data);
            });
        }

        public static bool ReadBuffer(int ChannelIndex, byte cmd, byte length)
        {
            // Because length is a byte, the array holds 0 to 255 bytes. With fewer than 2, the
            // word step after the read throws unless Read has replaced the array with a longer
            // one.
            _buffer = new byte[length];
            bool res = usb_MultiByte.Read(ChannelIndex, cmd, ref _buffer);
            // The word comes from the last two bytes, high byte first, so a 6-byte reply ending AB
            // CD gives 0xABCD. The whole reply stays in _buffer for GetBuffer.
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> ReadBufferAsync(int ChannelIndex, byte cmd, byte length)
        {
            return await RunAsync(() => {
                return ReadBuffer(ChannelIndex, cmd, length);
            });
        }

        public static bool ReadBuffer(byte cmd, byte length)
        {
            _buffer = new byte[length];
            bool res = usb_MultiByte.Read(cmd, ref _buffer);
            _dualByte = BitConverter.ToUInt16(_buffer.Reverse().ToArray(), 0);
            return res;
        }
        public static async Task<bool> ReadBufferAsync(byte cmd, byte length)
        {
            return await RunAsync(() => {
                return ReadBuffer(cmd, length);
            });
        }

        public static bool ReadBackUp(int ChannelIndex, ushort cmd, int length)
        {
            // The int length allows more than 255 bytes, and a negative value throws
            // OverflowException here. This read does not update _dualByte.
            _buffer = new byte[length];
            return usb_MultiByteBackUp.Read(ChannelIndex, cmd, ref _buffer);
        }
        public static async Task<bool> ReadBackUpAsync(int ChannelIndex, ushort cmd, int length)
        {
            return await RunAsync(() => {
                return ReadBackUp(ChannelIndex, cmd, length);
            });
        }

        public static bool ReadFlaahData(int ChannelIndex, byte classNo, byte length)
        {
            _buffer = new byte[length];
            // The channel receives classNo and length together with a buffer sized to length.
            // _dualByte is not updated.
            return usb_MultiByteFlash.Read(ChannelIndex, classNo, length, 0x00, ref _buffer);
        }

        public static async Task<bool> ReadFlaahDataAsync(int ChannelIndex, byte classNo, byte length)
        {
            return await RunAsync(() => {
                return ReadFlaahData(ChannelIndex, classNo, length);
            });
        }

        public static bool WriteFlashData(int ChannelIndex, byte classNo, byte[] buffer)
        {
            // Casting the length to byte wraps it, so a 300-byte buffer is sent with a length of
            // 44 and a 256-byte one with 0. A null buffer throws at buffer.Length.
            return usb_MultiByteFlash.Write(ChannelIndex, classNo, (byte)buffer.Length, 0x00, buffer);
        }

        public static async Task<bool> WriteFlashDataAsync(int ChannelIndex, byte classNo, byte[] buffer)
        {
            return await Task.Run(() => {
                return WriteFlashData(ChannelIndex, classNo, buffer);
            });
        }

        public static bool WriteBuffer(int ChannelIndex, byte cmd, byte[] buffer)
        {
            // This uses the usb_MultiByteSep channel and passes the caller's own array, unlike the
            // multibyte writes above, which copy it first.
            return usb_MultiByteSep.Write(ChannelIndex, cmd, buffer);
        }
        public static async Task<bool> WriteBufferAsync(int ChannelIndex, byte cmd, byte[] buffer)
        {
            return await Task.Run(() => {
                return WriteBuffer(ChannelIndex, cmd, buffer);
            });
        }

        public static bool WriteBuffer(byte cmd, byte[] buffer)
        {
            return usb_MultiByteSep.Write(cmd, buffer);
        }
        public static async Task<bool> WriteBufferAsync(byte cmd, byte[] buffer)
        {
            return await Task.Run(() => {
                return WriteBuffer(cmd, buffer);
            });
        }

        /// <summary>
        /// Only the first five channels are set to null here; the other five keep whatever they
        /// held.
        /// </summary>
        private Communicator()
        {
            usb_ControlCMD = null;
            usb_SingleByte = null;
            usb_DualByte = null;
            usb_MultiByte = null;
            usb_MultiByteSep = null;
        }

        private Communicator(USB usb_ControlCMD, USB usb_SingleByte, USB usb_DualByte, USB usb_MultiByte, USB usb_MultiByteSep,
            USB usb_MultiByteNoCRC, USB usb_MultiByteNoCheckSum, USB usb_MultiByteNoInc, USB usb_MultiByteBackUp, USB usb_MultiByteFlash)
        {
            // The fields share the parameters' names, so the Communicator. prefix is what makes
            // each assignment reach the static field rather than the parameter.
            Communicator.usb_ControlCMD = usb_ControlCMD;
            Communicator.usb_SingleByte = usb_SingleByte;
            Communicator.usb_DualByte = usb_DualByte;
            Communicator.usb_MultiByte = usb_MultiByte;
            Communicator.usb_MultiByteSep = usb_MultiByteSep;
            Communicator.usb_MultiByteNoCRC = usb_MultiByteNoCRC;
            Communicator.usb_MultiByteNoInc = usb_MultiByteNoInc;
            Communicator.usb_MultiByteNoCheckSum = usb_MultiByteNoCheckSum;
            Communicator.usb_MultiByteBackUp = usb_MultiByteBackUp;
            Communicator.usb_MultiByteFlash = usb_MultiByteFlash;
        }

        /// <summary>
        /// Every call replaces all ten channels for every thread, which also affects any instance
        /// made earlier. The returned object adds nothing, since each member it could reach is
        /// static.
        /// </summary>
        public static Communicator Create(USB usb_ControlCMD, USB usb_SingleByte, USB usb_DualByte, USB usb_MultiByte, USB usb_MultiByteSep,
            USB usb_MultiByteNoCRC, USB usb_MultiByteNoCheckSum, USB usb_MultiByteNoInc, USB usb_MultiByteBackUp, USB usb_MultiByteFlash)
        {
            return new Communicator(usb_ControlCMD, usb_SingleByte, usb_DualByte, usb_MultiByte, usb_MultiByteSep,
            usb_MultiByteNoCRC, usb_MultiByteNoCheckSum, usb_MultiByteNoInc, usb_MultiByteBackUp, usb_MultiByteFlash);
        }
    }
}
