/*
 * Wraps single transport calls on the adapter t into lock-guarded commands that return a
 * USBStateCode. Most overrides follow one shape: take the USB lock, run LinkDrive.DoCommand, make
 * one read or write call on t, map each failure to its own code, and release the lock in finally
 * unless taking it failed. A few classes compose others instead. ReadMultiByteSep delegates to
 * ReadMultiByte, while ReadControlStatus and ReadWorkStatus chain a control write and a read, each
 * under its own lock. Each 367309 class inherits its 367303 class and overrides only where it must
 * name 367309 helpers.
 */
using Fennovel.BP.USBCOM.Adapter;
using System.Threading;

namespace Fennovel.BP.USBCOM.Protrol
{

    internal class Protrol367303_ReadCMD : USBRead
    {
        /// <summary>
        /// Reads one byte for command into data. The ushort command is cast to byte, so only its
        /// low 8 bits reach the adapter; for example, 0x0177 is sent as 0x77.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, ref byte data)
        {
            // RetState starts as Undefined, so the finally block unlocks in every case except a
            // failed LockUSB, including when an exception leaves it Undefined.
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                // The order is lock, then link check, then transfer. The first step that fails
                // sets the state and skips the rest.
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadSingleByte((byte)command, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadCMD : Protrol367303_ReadCMD
    {
    }
    internal class Protrol367303_ReadSMData : USBRead
    {
        /// <summary>
        /// Two-byte read through ReadDualByte. It uses the same lock, link and read order and the
        /// same error codes as ReadCMD, with data filled through ref.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadDualByte((byte)command, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadSMData : Protrol367303_ReadSMData
    {
    }
    internal class Protrol367303_ReadInt32 : USBRead
    {
        /// <summary>
        /// Reads four bytes for Command through ReadMultiByte_CmdInc.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else
                {
                    // data is replaced by a new 4-byte array before the read, so the length of the
                    // caller's array does not matter. Once the link check passes, the caller's
                    // reference points to this new buffer even if the read then fails.
                    data = new byte[4];
                    if (!t.ReadMultiByte_CmdInc((byte)Command, ref data))
                    {
                        RetState = USBStateCode.ReadErr;
                    }
                    else
                    {
                        RetState = USBStateCode.OK;
                    }
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadInt32 : Protrol367303_ReadInt32
    {
    }
    internal class Protrol367303_ReadMultiByte : USBRead
    {
        /// <summary>
        /// This has the same shape as ReadSMData but goes through ReadMultiByte_CmdInc. data is
        /// passed by ref, so the caller must size it before the call.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadMultiByte_CmdInc((byte)Command, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadMultiByte : Protrol367303_ReadMultiByte
    {
    }
    internal class Protrol367303_ReadMultiByteNoInc : USBRead
    {
        /// <summary>
        /// Differs from ReadMultiByte only in calling ReadMultiByte_NoInc.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadMultiByte_NoInc((byte)Command, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadMultiByteNoInc : Protrol367303_ReadMultiByteNoInc
    {
    }
    internal class Protrol367303_ReadMultiByteSep : USBRead
    {
        /// <summary>
        /// Adds no steps of its own: a new ReadMultiByte does the locking, the link check and the
        /// read. The 367309 subclass inherits this, so it also runs the 367303 ReadMultiByte.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            return new Protrol367303_ReadMultiByte().DoCommand1(t, Command, ref data);
        }
    }
    internal class Protrol367309_ReadMultiByteSep : Protrol367303_ReadMultiByteSep
    {
    }
    internal class Protrol367303_ReadControlCMD : USBRead
    {
        /// <summary>
        /// Two-byte read through ReadDualByte at the low byte of command.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadDualByte((byte)command, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }

        /// <summary>
        /// This overload takes no command and always reads from command 0. ReadWorkStatus and the
        /// 367303 ReadControlStatus chain reach it after their control write.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.ReadDualByte(0, ref data))
                {
                    RetState = USBStateCode.ReadErr;
                }
                else
                {
                    RetState = USBStateCode.OK;
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_ReadControlCMD : Protrol367303_ReadControlCMD
    {
    }
    internal class Protrol367303_AtomReadWriteControlStatus : USBRead
    {
        /// <summary>
        /// Writes data to command 0 and reads the reply back into the same array, all inside one
        /// lock. ReadControlStatus, by contrast, locks its write and read separately.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else
                {
                    bool written;
                    // A 4-byte data is sent as two 2-byte writes to command 0, bytes 0–1 then
                    // bytes 2–3, with 10 ms between them. Any other length goes out in one
                    // WriteDualByte call.
                    if (data.Length == 4)
                    {
                        var tmpBuf = new byte[2];
                        System.Array.Copy(data, 0, tmpBuf, 0, 2);
                        written = t.WriteDualByte(0, tmpBuf);
                        // tmpBuf is reused: it is refilled with bytes 2 and 3 only after the first
                        // write returned true, so a failed first write skips the second.
                        if (written)
                        {
                            System.Array.Copy(data, 2, tmpBuf, 0, 2);
                            Thread.Sleep(10);
                            written = t.WriteDualByte(0, tmpBuf);
                        }
                    }
                    else
                    {
                        written = t.WriteDualByte(0, data);
                    }

                    // A failed write returns WriteErr without reading, so data still holds the
                    // values that were sent.
                    if (!written)
                    {
                        RetState = USBStateCode.WriteErr;
                    }
                    else
                    {
                        // The read follows 20 ms after the last write and overwrites data in
                        // place.
                        Thread.Sleep(20);
                        if (!t.ReadDualByte(0, ref data))
                        {
                            RetState = USBStateCode.ReadErr;
                        }
                        else
                        {
                            RetState = USBStateCode.OK;
                        }
                    }
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_AtomReadWriteControlStatus : Protrol367303_AtomReadWriteControlStatus
    {
    }
    internal class Protrol367303_WriteControl : USBWrite
    {
        /// <summary>
        /// Uses the same split as AtomReadWriteControlStatus for 4-byte data, but writes to the low
        /// byte of command, waits 20 ms between halves, and does not read afterwards. Example: data
        /// {1,2,3,4} with command 5 sends {1,2} and then {3,4}, both to command 5. A false first
        /// write skips the second and returns WriteErr.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else
                {
                    bool written;
                    if (data.Length == 4)
                    {
                        var tmpBuf = new byte[2];
                        System.Array.Copy(data, 0, tmpBuf, 0, 2);
                        written = t.WriteDualByte((byte)command, tmpBuf);
                        if (written)
                        {
                            System.Array.Copy(data, 2, tmpBuf, 0, 2);
                            Thread.Sleep(20);
                            written = t.WriteDualByte((byte)command, tmpBuf);
                        }
                    }
                    else
                    {
                        written = t.WriteDualByte((byte)command, data);
                    }

                    if (!written)
                    {
                        RetState = USBStateCode.WriteErr;
                    }
                    else
                    {
                        RetState = USBStateCode.OK;
                    }
                }
                return RetState;
            }
            finally
            {
                if (RetState != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    internal class Protrol367309_WriteControl : Protrol367303_WriteControl
    {
    }
    /// <summary>
    /// Keeps the command overload inherited from ReadControlCMD and replaces only the overload
    /// without a command.
    /// </summary>
    internal class Protrol367303_ReadControlStatus : Protrol367303_ReadControlCMD
    {
        /// <summary>
        /// First writes a two-byte zero payload to command 0 through the WriteControl writer. The
        /// ReadControl read runs only if that write returned OK. Each step locks and unlocks on its
        /// own, so the pair is not one locked section.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState;
            byte[] tempNullData = new byte[2];
            RetState = USBWrite.Create(ProtW_367303.WriteControl).DoCommand1<T>(t, (ushort)0, tempNullData);
            if (RetState == USBStateCode.OK)
            {
                RetState = USBRead.Create(ProtR_367303.ReadControl).DoCommand1<T>(t, ref data);
            }

            return RetState;
        }
    }
    internal class Protrol367309_ReadControlStatus : Protrol367303_ReadControlStatus
    {
        /// <summary>
        /// Same write-then-read chain as the 367303 version, but both steps are built from the
        /// 367309 factory keys.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState;
            byte[] tempNullData = new byte[2];
            RetState = USBWrite.Create(ProtW_367309.WriteControl).DoCommand1<T>(t, (ushort)0, tempNullData);
            if (RetState == USBStateCode.OK)
            {
                RetState = USBRead.Create(ProtR_367309.ReadControl).DoCommand1<T>(t, ref data);
            }
            return RetState;
        }
    }
    internal class Protrol367303_ReadWorkStatus : Protrol367303_ReadControlCMD
    {
        /// <summary>
        /// Sends the two bytes {0, 13} to command 0, then, only if that returned OK, reads two
        /// bytes from command 0 into data. Each step takes and releases the lock on its own, so the
        /// lock is free between the write and the read.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState;
            byte[] control = new byte[2] {
                0, 13
            };
            // Uses the WriteControlCMD overload without a command, which writes the payload to
            // command 0 itself.
            RetState = new Protrol367303_WriteControlCMD().DoCommand1(t, control);
            if (RetState == USBStateCode.OK)
            {
                // A new ReadControlCMD instance is used for the read, so this runs the base read
                // directly rather than any override on this class.
                RetState = new Protrol367303_ReadControlCMD().DoCommand1(t, ref data);
            }

            return RetState;
        }
    }
    internal class Protrol367309_ReadWorkStatus : Protrol367303_ReadWorkStatus
    {
        /// <summary>
        /// Uses the 367309 classes, which inherit the 367303 behavior unchanged, so the device sees
        /// the same write of {0, 13} followed by the same read.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ref byte[] data)
        {
            USBStateCode RetState;
            byte[] control = new byte[2] {
                0, 13
            };
            RetState = new Protrol367309_WriteControlCMD().DoCommand1(t, control);
            if (RetState == USBStateCode.OK)
            {
                RetState = new Protrol367309_ReadControlCMD().DoCommand1(t, ref data);
            }
            return RetState;
        }
    }
}
