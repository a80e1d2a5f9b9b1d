/*
 * Reads and writes device flash in 32-byte chunks, reads a backup area in 128-byte chunks while
 * counting records marked with 0x5A, and sends calibration commands with retries, for two device
 * families that differ only in the ProtW_/ProtR_ factory sets they use. Every operation first
 * takes the USB lock through t.LockUSB(). A try/finally releases the lock on every exit except a
 * failed lock attempt. Multi-chunk transfers first send the class or area number with code 0x77.
 * They then send one command per chunk, with codes counting up from 0x78. Calibration classes
 * check the link with LinkDrive.DoCommand and then retry a Write*Calibrate command up to five
 * times.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
namespace Fennovel.BP.USBCOM.Protrol
{
    /// <summary>
    /// Reads one flash class of the 367303 family into a caller-supplied buffer, chunk by chunk.
    /// </summary>
    class Protrol367303_ReadFlashClass : USBRead
    {
        /// <summary>
        /// data must be able to hold readLen bytes from index 0. On success the first readLen bytes
        /// are filled, and nothing beyond them is touched.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte readLen, byte startIndex, ref byte[] data)
        {
            // Starting at Undefined rather than EnterLockErr means that if anything throws after
            // the lock is taken, the finally block still unlocks.
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    // The lock was never taken, so this value also tells the finally block to skip
                    // UnlockUSB.
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    // Only cmdClassNo and readMultiByte take part in the transfer below.
                    USBWrite cmdClassNo = USBWrite.Create(ProtW_367303.WriteCMD);
                    USBRead readMultiByte = USBRead.Create(ProtR_367303.ReadMultiByte);
                    USBRead rspCommand = USBRead.Create(ProtR_367303.ReadCMD);
                    USBWrite writeCommand = USBWrite.Create(ProtW_367303.WriteMultiByte);
                    int index = 0;
                    // The first chunk uses code 0x78. Each later chunk uses the next code, so
                    // chunk n is read with 0x78 + n.
                    byte commandCode = 0x78;
                    // This is a ceiling division together with the remainder check below. For
                    // example, readLen 70 gives 70 / 32 = 2, plus 1 for the remainder 6, so 3
                    // commands read 32, 32 and 6 bytes with codes 0x78, 0x79 and 0x7A.
                    int commandCount = readLen / 32;
                    // The class number goes out with code 0x77 before any chunk is read. If this
                    // fails, its status is returned and no chunk read is attempted.
                    result = cmdClassNo.DoCommand1(t, 0x77, classNo);
                    if (result == USBStateCode.OK)
                    {
                        if (readLen % 32 != 0)
                        {
                            commandCount += 1;
                        }
                        // With readLen 0 the count is 0, so the loop is skipped and OK is returned
                        // after the class select alone.
                        while (commandCount > 0)
                        {
                            // This is the byte overload of Math.Min. Every chunk is 32 bytes
                            // except possibly the last, which takes whatever is left.
                            byte subReadLen = Math.Min(readLen, (byte)32);
                            byte[] buff = new byte[subReadLen];
                            Array.Clear(buff, 0, buff.Length);
                            // A 15 ms pause comes before every chunk read, including the first one
                            // right after the class select.
                            Thread.Sleep(15);
                            // The chunk read fills buff, which is sized exactly to this chunk's
                            // length.
                            result = readMultiByte.DoCommand1(t, commandCode, ref buff);
                            if (result != USBStateCode.OK)
                            {
                                // Returning here still runs the finally block and unlocks. Chunks
                                // copied before the failure stay in data, and later ones are not
                                // read.
                                return result;
                            }
                            // The chunk lands at the running offset index, so chunks end up
                            // consecutive in data.
                            Array.Copy(buff, 0, data, index, subReadLen);
                            commandCount--;
                            commandCode++;
                            // readLen and index move by the same amount, which keeps the sum of
                            // remaining length and offset equal to the original readLen.
                            readLen -= subReadLen;
                            index += subReadLen;
                        }
                        result = USBStateCode.OK;
                    }
                }
            }
            finally
            {
                // Every outcome except a failed lock releases the USB lock, including early
                // returns and exceptions.
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
            return result;
        }
    }
    /// <summary>
    /// 对6B/6F/73/74/75设备同样适用，扇区读取
    /// </summary>
    class Protrol367309_ReadFlashClass : Protrol367303_ReadFlashClass
    {
        /// <summary>
        /// The body is the same as the 367303 read, but it does not call the base version. Only the
        /// ProtW_367309/ProtR_367309 factories differ, so chunk size, codes and timing are
        /// identical.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte readLen, byte startIndex, ref byte[] data)
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    // The 367309 factories replace the 367303 ones. The rest of the sequence
                    // matches the base class line for line.
                    USBWrite cmdClassNo = USBWrite.Create(ProtW_367309.WriteCMD);
                    USBRead readMultiByte = USBRead.Create(ProtR_367309.ReadMultiByte);
                    USBRead rspCommand = USBRead.Create(ProtR_367309.ReadCMD);
                    USBWrite writeCommand = USBWrite.Create(ProtW_367309.WriteMultiByte);
                    int index = 0;
                    byte commandCode = 0x78;
                    int commandCount = readLen / 32;
                    result = cmdClassNo.DoCommand1(t, 0x77, classNo);
                    if (result == USBStateCode.OK)
                    {
                        if (readLen % 32 != 0)
                        {
                            commandCount += 1;
                        }
                        while (commandCount > 0)
                        {
                            byte subReadLen = Math.Min(readLen, (byte)32);
                            byte[] buff = new byte[subReadLen];
                            Array.Clear(buff, 0, buff.Length);
                            Thread.Sleep(15);
                            result = readMultiByte.DoCommand1(t, commandCode, ref buff);
                            if (result != USBStateCode.OK)
                            {
                                return result;
                            }
                            Array.Copy(buff, 0, data, index, subReadLen);
                            commandCount--;
                            commandCode++;
                            readLen -= subReadLen;
                            index += subReadLen;
                        }
                        result = USBStateCode.OK;
                    }
                }
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Writes one flash class of the 367303 family from a caller buffer, in 32-byte chunks.
    /// </summary>
    class Protrol367303_WriteFlashClass : USBWrite
    {
        /// <summary>
        /// The first writeLen bytes of data are sent. data must hold at least writeLen bytes, or
        /// Array.Copy throws.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte writeLen, byte startIndex, ref byte[] data)
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    // Only cmdClassNo and writeMultiByte are used for the transfer.
                    USBWrite cmdClassNo = USBWrite.Create(ProtW_367303.WriteCMD);
                    USBWrite writeMultiByte = USBWrite.Create(ProtW_367303.WriteMultiByte);
                    USBRead rspCmdClassNo = USBRead.Create(ProtR_367303.ReadCMD);
                    USBRead rspCommand = USBRead.Create(ProtR_367303.ReadMultiByte);
                    int index = 0;
                    byte commandCode = 0x78;
                    // The chunk count follows the same ceiling rule as the reads. For example,
                    // writeLen 64 gives exactly 2 commands, 0x78 and 0x79, of 32 bytes each.
                    int commandCount = writeLen / 32;
                    // The class number is selected with code 0x77 before any chunk is written. A
                    // failure here ends the call with that status.
                    result = cmdClassNo.DoCommand1(t, 0x77, classNo);
                    if (result == USBStateCode.OK)
                    {
                        if (writeLen % 32 != 0)
                        {
                            commandCount += 1;
                        }
                        while (commandCount > 0)
                        {
                            byte subWriteLen = Math.Min(writeLen, (byte)32);
                            byte[] buff = new byte[subWriteLen];
                            // Each chunk is copied out of data at the running offset, so data
                            // itself is never modified.
                            Array.Copy(data, index, buff, 0, subWriteLen);
                            // There is a 2 ms pause before each chunk write and a 15 ms pause
                            // after it. The 15 ms wait happens even when the write failed, before
                            // the status is checked.
                            Thread.Sleep(2);
                            result = writeMultiByte.DoCommand1(t, commandCode, buff);
                            Thread.Sleep(15);
                            if (result != USBStateCode.OK)
                            {
                                // A failed chunk stops the write. Earlier chunks have already been
                                // sent, and the finally block still unlocks.
                                return result;
                            }
                            commandCount--;
                            commandCode++;
                            writeLen -= subWriteLen;
                            index += subWriteLen;
                        }
                        // OK is reported only after every chunk has been written, or after the
                        // class select alone when writeLen is 0.
                        result = USBStateCode.OK;
                    }
                }
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
            return result;
        }
    }
    /// <summary>
    /// 对6B/6F/73/74/75设备同样适用，扇区写入
    /// </summary>
    class Protrol367309_WriteFlashClass : Protrol367303_WriteFlashClass
    {
        /// <summary>
        /// This repeats the 367303 write sequence with the 367309 factories and does not call the
        /// base version.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte writeLen, byte startIndex, ref byte[] data)
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    // Only the factory set differs. The 2 ms and 15 ms pauses and the 0x77/0x78
                    // codes are the same as in the base class.
                    USBWrite cmdClassNo = USBWrite.Create(ProtW_367309.WriteCMD);
                    USBWrite writeMultiByte = USBWrite.Create(ProtW_367309.WriteMultiByte);
                    USBRead rspCmdClassNo = USBRead.Create(ProtR_367309.ReadCMD);
                    USBRead rspCommand = USBRead.Create(ProtR_367309.ReadMultiByte);
                    int index = 0;
                    byte commandCode = 0x78;
                    int commandCount = writeLen / 32;
                    result = cmdClassNo.DoCommand1(t, 0x77, classNo);
                    if (result == USBStateCode.OK)
                    {
                        if (writeLen % 32 != 0)
                        {
                            commandCount += 1;
                        }
                        while (commandCount > 0)
                        {
                            byte subWriteLen = Math.Min(writeLen, (byte)32);
                            byte[] buff = new byte[subWriteLen];
                            Array.Copy(data, index, buff, 0, subWriteLen);
                            Thread.Sleep(2);
                            result = writeMultiByte.DoCommand1(t, commandCode, buff);
                            Thread.Sleep(15);
                            if (result != USBStateCode.OK)
                            {
                                return result;
                            }
                            commandCount--;
                            commandCode++;
                            writeLen -= subWriteLen;
                            index += subWriteLen;
                        }
                        result = USBStateCode.OK;
                    }
                }
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 获取指定备份区数据
    /// </summary>
    class Protrol36730X_ReadBackUp : USBRead
    {
        /// <summary>
        /// Only the low byte of command is sent as the area number; for example, 0x0105 goes out as
        /// 0x05. data must be at least 4 bytes long. Bytes 0–3 hold the count and the rest receive
        /// the area contents.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, ref byte[] data)
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    USBWrite cmdClassNo = USBWrite.Create(ProtW_367303.WriteCMD);
                    USBRead cmdMB = USBRead.Create(ProtR_367303.ReadMultiByte);
                    USBRead rspCommandClassNo = USBRead.Create(ProtR_367303.ReadCMD);
                    USBWrite cmdWriteMB = USBWrite.Create(ProtW_367303.WriteMultiByte);

                    // The count is an int, so buff1.Length is 4. That length decides both the
                    // header size and where copying starts.
                    int noUseCount = 0;
                    byte[] buff1 = BitConverter.GetBytes(noUseCount);
                    // Only the 4-byte header is cleared. Bytes past the area that is actually read
                    // keep whatever the caller passed in.
                    Array.Clear(data, 0, buff1.Length);
                    int startIndex = buff1.Length; //记录要拷贝的起始位置
                    int totalCount = data.Length - buff1.Length; //记录准备拷贝的数据的长度
                    // The number of 128-byte reads needed to fill data after the header. For
                    // example, a 260-byte data array gives totalCount 256 and 2 commands.
                    int commandCount = totalCount / 128; //记录计划发送命令次数
                    if (totalCount % 128 != 0)
                    {
                        commandCount++;
                    }
                    // The area number is selected with code 0x77, and failure ends the call with
                    // that status.
                    result = cmdClassNo.DoCommand1(t, 0x77, (byte)command);
                    if (result == USBStateCode.OK)
                    {
                        // Codes run from 0x78 to 0x97, so at most 32 reads (4096 bytes) are made
                        // even when commandCount is larger. The loop's own step decrements
                        // commandCount, while commandID is advanced inside the body.
                        for (byte commandID = 0x78; commandID <= 0x97 && commandCount > 0; commandCount--)
                        {
                            // Chunks are 128 bytes, and the last one may be shorter. buff is sized
                            // to match.
                            int subReadLen = Math.Min(totalCount, 128);
                            byte[] buff = new byte[subReadLen];
                            Array.Clear(buff, 0, buff.Length);
                            Thread.Sleep(15);
                            result = cmdMB.DoCommand1(t, commandID, ref buff);
                            if (result != USBStateCode.OK)
                            {
                                // A failed read returns its status. The header then holds the
                                // count from the chunks that came before.
                                return result;
                            }
                            //处理读到的数据，将该部分数据拷贝到指定位置
                            Array.Copy(buff, 0, data, startIndex, subReadLen);
                            commandID++;
                            startIndex += subReadLen;
                            // The scan checks offsets 31, 63, 95 and 127, which are the last byte
                            // of each 32-byte record in the chunk.
                            int i = 31;
                            while (i < subReadLen)
                            {
                                // The first record whose last byte is not 0x5A ends the whole
                                // read. Later chunks are not fetched.
                                if (buff[i] != 0x5A)
                                {
                                    result = USBStateCode.OK;
                                    // Adds the bytes of the records before the failing one in this
                                    // chunk. For example, a mismatch at i = 95 adds 64, so a full
                                    // 0x5A-marked first chunk plus this gives 128 + 64 = 192.
                                    noUseCount += i - 31;
                                    // The count is written in BitConverter's machine byte order
                                    // and is overwritten after each chunk, so the header always
                                    // holds the latest total.
                                    byte[] backBuff = BitConverter.GetBytes(noUseCount);
                                    //将计数的字节拷贝到data的开头位置，提供给调用者，比对用
                                    Array.Copy(backBuff, 0, data, 0, backBuff.Length);
                                    return result;
                                }
                                i += 32;
                            }
                            // If every checked byte in the chunk is 0x5A, the whole chunk length
                            // is added. This includes any trailing bytes of a chunk shorter than
                            // one full record.
                            noUseCount += subReadLen;
                            byte[] bk = BitConverter.GetBytes(noUseCount);
                            //将计数的字节拷贝到data的开头位置，提供给调用者，比对用
                            Array.Copy(bk, 0, data, 0, bk.Length);
                            totalCount -= subReadLen;
                        }
                        // OK is reached when the chunk budget or the 0x97 code limit runs out
                        // without finding a record that is not 0x5A.
                        result = USBStateCode.OK;
                    }
                }

                // The return sits inside the try, so the finally block's unlock runs after the
                // return value has been fixed.
                return result;
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    /// <summary>
    /// Holds the 367303 calibration codes and a shared retrying sender that the small subclasses
    /// below call with a fixed code.
    /// </summary>
    class CaliCMD367303 : USBWrite
    {
        /// <summary>
        /// Several names share one byte value. For example, 0xA1 is used for CMD_CellVoltCalibrate,
        /// CMD_TS1TemperCalibrate and CMD_Volt1Calibrate, so classes using them send the same code.
        /// </summary>
        public static readonly byte CMD_TotalVoltCalibrate = 0xA0;
        public static readonly byte CMD_CellVoltCalibrate = 0xA1;
        public static readonly byte CMD_TS1TemperCalibrate = 0xA1;
        public static readonly byte CMD_TS2TemperCalibrate = 0xA2;
        public static readonly byte CMD_WorkCur1Calibrate = 0xA3;
        public static readonly byte CMD_ZeroCur1Calibrate = 0xA4;
        public static readonly byte CMD_WorkCur2Calibrate = 0xA6;
        public static readonly byte CMD_ZeroCur2Calibrate = 0xA7;
        public static readonly byte CMD_RTCCalibrate = 0xAF;
        public static readonly byte CMD_Volt1Calibrate = 0xA1;
        public static readonly byte CMD_Volt2Calibrate = 0xA2;
        public static readonly byte CMD_Volt3Calibrate = 0xA3;
        public static readonly byte CMD_Volt4Calibrate = 0xA4;
        public static readonly byte CMD_Volt5Calibrate = 0xA5;
        public static readonly byte CMD_Volt6Calibrate = 0xA6;
        public static readonly byte CMD_Volt7Calibrate = 0xA7;
        public static readonly byte CMD_Volt8Calibrate = 0xA8;
        public static readonly byte CMD_Volt9Calibrate = 0xA9;
        public static readonly byte CMD_Volt10Calibrate = 0xAA;

        /// <summary>
        /// Sends caliCMD with data through Protrol367303_WriteCalibrate, under the USB lock, after
        /// checking the link.
        /// </summary>
        protected USBStateCode DoCalibrate<T>(T t, byte[] data, byte caliCMD) where T : IUSB
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    // If LinkDrive.DoCommand reports failure, no calibration is attempted and the
                    // result is LinkErr.
                    if (LinkDrive.DoCommand(t))
                    {
                        Protrol367303_WriteCalibrate WriteC = new Protrol367303_WriteCalibrate();
                        // attempts-- > 0 runs the body for the values 5, 4, 3, 2 and 1, which
                        // gives five tries at most.
                        int attempts = 5;
                        while (attempts-- > 0)
                        {
                            result = WriteC.DoCommand1(t, caliCMD, data);
                            if (result == USBStateCode.OK)
                            {
                                break;
                            }
                            // There is a 20 ms pause between tries, and after the fifth failed try
                            // as well.
                            Thread.Sleep(20);
                        }
                        // Any failure left after all tries is reported as ICRespondErr, whichever
                        // code the last try returned.
                        if (result != USBStateCode.OK)
                        {
                            result = USBStateCode.ICRespondErr;
                        }
                    }
                    else
                    {
                        result = USBStateCode.LinkErr;
                    }
                }
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }

            }
            return result;
        }
    }

    /// <summary>
    /// Sends the 367303 zero-current code (0xA4) with its own loop instead of DoCalibrate.
    /// </summary>
    class Protrol367303_CalibrateBoardOffset : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {

            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    if (LinkDrive.DoCommand(t))
                    {
                        Protrol367303_ReadControlStatus READC = new Protrol367303_ReadControlStatus();
                        Protrol367303_WriteCalibrate WriteC = new Protrol367303_WriteCalibrate();

                        // Up to five tries with a 50 ms pause. Unlike DoCalibrate, the status of
                        // the last failed try is returned unchanged and is not mapped to
                        // ICRespondErr.
                        int attempts = 5;
                        while (attempts-- > 0)
                        {
                            result = WriteC.DoCommand1(t, CMD_ZeroCur1Calibrate, data);
                            if (result == USBStateCode.OK) break;
                            Thread.Sleep(50);
                        }
                    }
                    else
                    {
                        result = USBStateCode.LinkErr;
                    }
                }
                return result;
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }

    /// <summary>
    /// This and each class below pass one fixed code to DoCalibrate. They return its LinkErr,
    /// ICRespondErr, EnterLockErr or OK unchanged.
    /// </summary>
    class Protrol367303_CalibrateZeroCurrent1 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_ZeroCur1Calibrate);
        }
    }

    class Protrol367303_CalibrateZeroCurrent2 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_ZeroCur2Calibrate);
        }
    }
    /// <summary>
    /// Sends 0xA3, the same code as Protrol367303_CalibrateCurrent1.
    /// </summary>
    class Protrol367303_CalibrateCurrent1Int16 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_WorkCur1Calibrate);
        }
    }
    /// <summary>
    /// Sends 0xA6, the same code as Protrol367303_CalibrateCurrent2.
    /// </summary>
    class Protrol367303_CalibrateCurrent2Int16 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_WorkCur2Calibrate);
        }
    }
    class Protrol367303_CalibrateCurrent1 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_WorkCur1Calibrate);
        }
    }
    class Protrol367303_CalibrateCurrent2 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_WorkCur2Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TotalVoltCalibrate);
        }
    }
    /// <summary>
    /// Sends 0xA1, which is also sent by the TS1 temperature and Volt1 classes.
    /// </summary>
    class Protrol367303_CalibrateCellVolt : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_CellVoltCalibrate);
        }
    }
    class Protrol367303_CalibrateExtTemper1 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TS1TemperCalibrate);
        }
    }
    class Protrol367303_CalibrateExtTemper2 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TS2TemperCalibrate);
        }
    }
    /// <summary>
    /// Sends 0xAF, the highest code in this family's table.
    /// </summary>
    class Protrol367303_CalibrateRTC : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_RTCCalibrate);
        }
    }
    /// <summary>
    /// The Volt1–Volt10 classes send 0xA1 to 0xAA in order. The values overlap with the temperature
    /// and current codes above, for example Volt4 and zero-current 1 both send 0xA4.
    /// </summary>
    class Protrol367303_CalibrateVoltage1 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt1Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage2 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt2Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage3 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt3Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage4 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt4Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage5 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt5Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage6 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt6Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage7 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt7Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage8 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt8Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage9 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt9Calibrate);
        }
    }
    class Protrol367303_CalibrateVoltage10 : CaliCMD367303
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_Volt10Calibrate);
        }
    }

    /// <summary>
    /// Holds the 367309 calibration codes, whose values differ from the 367303 table, and a
    /// retrying sender built on Protrol367309_WriteCalibrate.
    /// </summary>
    class CaliCMD367309 : USBWrite
    {
        public static readonly byte CMD_TotalVoltCalibrate = 0xA0;
        /// <summary>
        /// In this family, external current is 0xA1 and its zero point is 0xA2. The three
        /// temperature inputs follow as 0xA3 to 0xA5.
        /// </summary>
        public static readonly byte CMD_ExtCurCalibrate = 0xA1;
        public static readonly byte CMD_ExtCurZeroCalibrate = 0xA2;
        public static readonly byte CMD_TS1TemperCalibrate = 0xA3;
        public static readonly byte CMD_TS2TemperCalibrate = 0xA4;
        public static readonly byte CMD_TS3TemperCalibrate = 0xA5;
        public static readonly byte CMD_RTCCalibrate = 0xAF;

        /// <summary>
        /// This follows the same sequence as the 367303 DoCalibrate: lock, link check, five tries
        /// 20 ms apart, and ICRespondErr once all tries have failed.
        /// </summary>
        protected USBStateCode DoCalibrate<T>(T t, byte[] data, byte caliCMD) where T : IUSB
        {
            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    if (LinkDrive.DoCommand(t))
                    {
                        Protrol367309_WriteCalibrate WriteC = new Protrol367309_WriteCalibrate();
                        int attempts = 5;
                        while (attempts-- > 0)
                        {
                            result = WriteC.DoCommand1(t, caliCMD, data);
                            if (result == USBStateCode.OK)
                            {
                                break;
                            }
                            Thread.Sleep(20);
                        }
                        if (result != USBStateCode.OK)
                        {
                            result = USBStateCode.ICRespondErr;
                        }
                    }
                    else
                    {
                        result = USBStateCode.LinkErr;
                    }
                }
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }

            }
            return result;
        }
    }

    /// <summary>
    /// Sends the 367309 zero-current code (0xA2) with a 50 ms retry loop. As in the 367303 version,
    /// the last try's own status is returned.
    /// </summary>
    class Protrol367309_CalibrateBoardOffset : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {

            USBStateCode result = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    result = USBStateCode.EnterLockErr;
                }
                else
                {
                    if (LinkDrive.DoCommand(t))
                    {
                        Protrol367309_ReadControlStatus READC = new Protrol367309_ReadControlStatus();
                        Protrol367309_WriteCalibrate WriteC = new Protrol367309_WriteCalibrate();

                        int attempts = 5;
                        while (attempts-- > 0)
                        {
                            result = WriteC.DoCommand1(t, CMD_ExtCurZeroCalibrate, data);
                            if (result == USBStateCode.OK) break;
                            Thread.Sleep(50);
                        }
                    }
                    else
                    {
                        result = USBStateCode.LinkErr;
                    }
                }
                return result;
            }
            finally
            {
                if (result != USBStateCode.EnterLockErr)
                {
                    t.UnlockUSB();
                }
            }
        }
    }
    /// <summary>
    /// Uses DoCalibrate, so it sends the same 0xA2 code as the board-offset class, but with 20 ms
    /// pauses and ICRespondErr on final failure.
    /// </summary>
    class Protrol367309_CalibrateZeroCurrent : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_ExtCurZeroCalibrate);
        }
    }
    class Protrol367309_CalibrateCurrent : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_ExtCurCalibrate);
        }
    }
    class Protrol367309_CalibrateVoltage : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TotalVoltCalibrate);
        }
    }
    class Protrol367309_CalibrateExtTemper1 : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TS1TemperCalibrate);
        }
    }
    class Protrol367309_CalibrateExtTemper2 : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TS2TemperCalibrate);
        }
    }
    /// <summary>
    /// Sends 0xA5, a temperature input that the 367303 table does not have.
    /// </summary>
    class Protrol367309_CalibrateExtTemper3 : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_TS3TemperCalibrate);
        }
    }
    /// <summary>
    /// Sends 0xAF, the same RTC code value as the 367303 family.
    /// </summary>
    class Protrol367309_CalibrateRTC : CaliCMD367309
    {
        public override USBStateCode DoCommand1<T>(T t, UInt16 command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_RTCCalibrate);
        }
    }
}
