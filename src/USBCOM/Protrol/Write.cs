/*
 * Wraps single write calls on the adapter t into commands that return a USBStateCode. Every class
 * has one method that takes the USB lock, checks the link with LinkDrive.DoCommand, makes one call
 * on t, maps a false result to WriteErr, and releases the lock in finally unless LockUSB itself
 * failed. The byte overload of WriteMultiByte and the command overload of WriteControlCMD only
 * forward to that method. The classes differ mainly in which adapter method carries the bytes:
 * single byte, dual byte, the multi-byte variants, or a combined write-then-read. Each 367309
 * class inherits its 367303 class without changes.
 */
using Fennovel.BP.USBCOM.Adapter;

namespace Fennovel.BP.USBCOM.Protrol
{
    internal class Protrol367303_WriteCMD : USBWrite
    {
        /// <summary>
        /// Writes one byte. The ushort command is narrowed to its low byte, as in the read
        /// commands, so 0x0177 reaches the adapter as 0x77.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, byte data)
        {
            // Because the check is only for EnterLockErr, UnlockUSB runs for every other outcome,
            // including an exception that leaves RetState Undefined.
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
                else if (!t.WriteSingleByte((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteCMD : Protrol367303_WriteCMD
    {
    }
    internal class Protrol367303_WriteSMData : USBWrite
    {
        /// <summary>
        /// Two-byte write through WriteDualByte to the low byte of command. The flash and control
        /// classes use other writers, while this one passes data through unchanged.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteDualByte((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteSMData : Protrol367303_WriteSMData
    {
    }
    internal class Protrol367303_WriteMultiByte : USBWrite
    {
        /// <summary>
        /// Widens command to ushort and forwards, so both overloads share the one locked body. The
        /// body narrows it back, so command 200 arrives as 200. This is the overload the flash
        /// write loop reaches with its byte packetCommand.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte command, byte[] data)
        {
            return DoCommand1<T>(t, (ushort)command, data);
        }

        /// <summary>
        /// The locked body behind both overloads. A byte command passes through the widening and
        /// narrowing with no change.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteMultiByte_CmdInc((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiByte : Protrol367303_WriteMultiByte
    {
    }
    internal class Protrol367303_WriteMultiByteNoInc : USBWrite
    {
        /// <summary>
        /// Same as WriteMultiByte's locked body, except that it calls WriteMultiByte_NoInc.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteMultiByte_NoInc((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiByteNoInc : Protrol367303_WriteMultiByteNoInc
    {
    }
    internal class Protrol367303_WriteMultiByteNoCRC : USBWrite
    {
        /// <summary>
        /// Calls WriteMultiByte_NoCRC and otherwise keeps the same lock, link and error mapping.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteMultiByte_NoCRC((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiByteNoCRC : Protrol367303_WriteMultiByteNoCRC
    {
    }
    internal class Protrol367303_WriteMultiByte_NoCheckSum : USBWrite
    {
        /// <summary>
        /// Calls WriteMultiByte_NoCheckSum and otherwise keeps the same lock, link and error
        /// mapping.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteMultiByte_NoCheckSum((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiByte_NoCheckSum : Protrol367303_WriteMultiByte_NoCheckSum
    {
    }
    internal class Protrol367303_WriteMultiByteSep : USBWrite
    {
        /// <summary>
        /// Calls WriteMultiByte_Speical and otherwise keeps the same lock, link and error mapping.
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
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    RetState = USBStateCode.LinkErr;
                }
                else if (!t.WriteMultiByte_Speical((byte)command, data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiByteSep : Protrol367303_WriteMultiByteSep
    {
    }
    internal class Protrol367303_WriteMultiReadMulti : USBRead
    {
        /// <summary>
        /// Sends the command bytes and receives into data in a single adapter call,
        /// WriteMultiReadMulti. A false result from that call is reported as WriteErr, so this
        /// class has no ReadErr outcome.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte[] command, ref byte[] data)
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
                else if (!t.WriteMultiReadMulti(command, ref data))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteMultiReadMulti : Protrol367303_WriteMultiReadMulti
    {
    }
    internal class Protrol367303_WriteControlCMD : USBWrite
    {
        /// <summary>
        /// The command argument is dropped and only data is forwarded. Every write from this class
        /// therefore goes to command 0, whatever command the caller passes.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return DoCommand1<T>(t, data);
        }

        /// <summary>
        /// Here the parameter named command is the two-byte payload, written to command 0 through
        /// WriteDualByte. ReadWorkStatus passes {0, 13} this way.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte[] command)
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
                else if (!t.WriteDualByte(0, command))
                {
                    RetState = USBStateCode.WriteErr;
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
    internal class Protrol367309_WriteControlCMD : Protrol367303_WriteControlCMD
    {
    }
}
