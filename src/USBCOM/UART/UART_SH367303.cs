/*
 * Carries the base class's register reads and writes over one static serial port. Most transfers
 * follow one pattern: discard stale input, write a frame that starts with a device byte (0x0A, or
 * 0x0B for the checksummed writes), and poll the input buffer in 5 ms steps. The wait budget grows
 * with frame length and with slower baud rates. Then the tail of what arrived is read and checked
 * against a CRC8, a byte sum or the 0x5A acknowledge, and the request may be retried up to five
 * times with 10 ms pauses. SetSerialPort must be called before any transfer, and LinkDrive opens
 * the port. Outcomes go to SetUSBStatus and, in some methods, to the static g_TargetState.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Fennovel.BP.USBCOM.Modbus;
using Fennovel.BP.Utility;

namespace Fennovel.BP.USBCOM.UART
{
    /// <summary>
    /// SH367303 串口读写实现
    /// </summary>
    internal class UART_SH367303 : USB_Base
    {
        /// <summary>
        /// 设备地址
        /// </summary>
        private const byte twiadr = 0x0A;

        /// <summary>
        /// First byte of the frames sent by WriteSingleByte, WriteDualByte, WriteMultiByte_CmdInc
        /// and WriteMultiByte_CRC, each of which ends in a CRC8 trailer; all other frames here
        /// start with twiadr (0x0A) instead.
        /// </summary>
        private const byte twiadw = 0x0B;

        //ACK,NACK
        private const byte ack = 0x5A;//0x5A
        private const byte nack = 0xFF;

        //Command
        protected const byte UART8BYTE_COMMAND = 0x01;
        protected const byte UART16BYTE_COMMAND = 0x02;
        protected const byte UART8BYTE_DATA = 0x03;
        protected const byte UART16BYTE_DATA = 0x04;
        protected const byte UART32BYTE_DATA = 0x05;
        protected const byte UART48BYTE_DATA = 0x06;
        protected const byte UARTSELECT_COMMAND = 0x09;
        protected const byte STATUSVERSION_COMMAND = 0x0A;
        protected const byte UART16BYTE_STATUS = 0x0B;
        protected const byte SSP_COMMAND = 0x0C;

        /// <summary>
        /// Used as the polling step in milliseconds and inside each wait budget, as 2 × 5 = 10.
        /// </summary>
        protected const byte LIMIT_TIMES = 5;

        /// <summary>
        /// 重试次数
        /// </summary>
        public const int MaxRetryTime = 5;//重试次数

        /// <summary>
        /// Guards LockUSB and UnlockUSB only. None of the transfer methods below take it
        /// themselves, so exclusion on the port depends on callers pairing LockUSB with UnlockUSB
        /// around their transfers.
        /// </summary>
        protected readonly Mutex mutex_UART = new Mutex();

        /// <summary>
        /// Static, so every instance reads and writes through the same port set by SetSerialPort.
        /// All transfer methods dereference it without a null check, so it must be set before the
        /// first call.
        /// </summary>
        private static SerialPort _serialPort;

        //发送命令后，要等待板子回复的时间
        protected const byte WAIT = 10;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index"></param>
        public UART_SH367303(int index)
        {
            //设置USB设备地址为TWIADR
            SetTWIADR(twiadr);

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="PID"></param>
        public UART_SH367303(int index, ushort PID)
            : base(index, PID)
        {
            //设置USB设备地址为TWIADR
            SetTWIADR(twiadr);

        }
        #endregion

        #region USB操作锁
        /// <summary>
        /// USB使用线程锁定
        /// </summary>
        /// <returns></returns>
        public override bool LockUSB()
        {
            // Waits at most five seconds for the mutex and returns false on timeout. A caller that
            // gets false must not go on to call UnlockUSB expecting to release anything.
            return mutex_UART.WaitOne(TimeSpan.FromSeconds(5));
        }

        /// <summary>
        /// USB解锁
        /// </summary>
        /// <returns></returns>
        public override bool UnlockUSB()
        {
            // ReleaseMutex throws ApplicationException when the calling thread doesn't own the
            // mutex. That case is swallowed, so UnlockUSB always returns true, even after a failed
            // LockUSB.
            try
            {
                mutex_UART.ReleaseMutex();
            }
            catch (ApplicationException) //捕捉未锁定的互斥锁上释放过程发生的错误
            {
                //do nothing
            }
            return true;
        }
        #endregion

        #region 串口打开关闭设置等
        /// <summary>
        /// 设置当前用到的串口
        /// </summary>
        /// <param name="port">串口</param>
        static public void SetSerialPort(SerialPort port)
        {
            // Only stores the reference; it neither opens nor configures the port. LinkDrive is
            // what opens it.
            _serialPort = port;
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns>若正常关闭，返回true，否则，返回false</returns>
        static public bool CloseSerialPort()
        {
            try
            {
                // Closing is skipped when the port is already closed. Any exception is shown in a
                // message box and turned into a false return instead of being rethrown.
                if (_serialPort.IsOpen) { _serialPort.Close(); }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }


        static public bool g_SerialPortOpen = false;

        /// <summary>
        /// 串口是否是打开状态
        /// </summary>
        /// <returns></returns>
        static public bool _SerialPortOpen()
        {
            // Reports the port's IsOpen state directly. With no port set by SetSerialPort this
            // dereferences null.
            if (_serialPort.IsOpen)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Mirrors the last outcome string passed to SetUSBStatus, but only ReadDualByte,
        /// ReadMultiByte_CmdInc, WriteSingleByte, WriteDualByte and WriteMultiByte_CmdInc update
        /// it.
        /// </summary>
        static public string g_TargetState = "USB Connected";

        /// <summary>
        /// Reads whatever is buffered but keeps only the last readLength bytes. In half-duplex mode
        /// the request bytes arrive ahead of the reply, and this drops them.
        /// </summary>
        private void SerialPoartReadAmendment(ref byte[] readBuffer, int readLength)
        {
            // Reading at least readLength bytes means the call still asks for the full reply when
            // fewer bytes have arrived so far.
            int bytes2read = Math.Max(readLength, _serialPort.BytesToRead);
            byte[] buffer = new byte[bytes2read];
            Array.Clear(buffer, 0, buffer.Length);
            _serialPort.Read(buffer, 0, bytes2read);
            // Copies the tail of the buffer. Example: readLength 3 with 6 bytes buffered reads all
            // 6 and copies buffer[3..5] into readBuffer[0..2].
            Array.Copy(buffer, bytes2read - readLength, readBuffer, 0, readLength);
        }   
        #endregion

        #region RS232 强制读操作
        /// <summary>
        /// 读取单字节
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ReadSingleByte(byte cmd, ref byte data)
        {
            bool isSuccess = false;
            data = 0x00;
            isSuccess = true; ;
            if (isSuccess)
            {
                isSuccess = false;
                byte checkSum = 0x00;
                // Each attempt rebuilds the request and reply arrays. A silent board costs up to
                // five attempts, but a checksum mismatch ends the loop at once, without a retry.
                for (int i = 0; i < MaxRetryTime; i++)
                {
                    isSuccess = true;
                    byte offset = 0x00;
                    byte[] bytesSend = new byte[3];
                    Array.Clear(bytesSend, 0, bytesSend.Length);
                    byte[] bytesReceive = new byte[2];
                    Array.Clear(bytesReceive, 0, bytesReceive.Length);
                    int iLenSend = bytesSend.Length;
                    int iLenReceive = bytesReceive.Length;
                    int bytesWaitToRead;
                    // With Program.ComLine set to HalfDuplex, the wait target also counts the 3
                    // request bytes, because they are expected back ahead of the 2 reply bytes,
                    // giving 5. Otherwise the target is 2.
                    if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                    {
                        bytesWaitToRead = iLenReceive + iLenSend;
                    }
                    else
                    {
                        bytesWaitToRead = iLenReceive;
                    }

                    // Request frame is 0x0A, the register command, and a count of 1. The expected
                    // reply is one data byte followed by a CRC8 byte.
                    bytesSend[0] = twiadr;
                    bytesSend[1] = cmd;
                    bytesSend[2] = 0x01;

                    // Clearing the input first keeps bytes left over from an earlier, timed-out
                    // exchange from being taken as this reply.
                    _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                    _serialPort.Write(bytesSend, offset, bytesSend.Length);

                    try
                    {
                        // Polls every 5 ms until the wait target is buffered or the budget 2 × 5 +
                        // 50 + 5 × 3600 / baud runs out. At 9600 baud that is 61.875, so j runs 0,
                        // 5 … 60: thirteen polls, about 65 ms at most.
                        for (int j = 0; j < 2 * LIMIT_TIMES + 50 + (iLenSend + iLenReceive) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                        {
                            Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                            if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                        }
                    }
                    catch (Exception se)
                    {
                        MessageBox.Show(se.Message);
                        isSuccess = false;
                        break;
                    }


                    try
                    {
                        // A partial reply still counts as a reply here. Only a completely empty
                        // buffer marks the attempt as failed and leads to a retry.
                        if (_serialPort.BytesToRead > 0)
                        {
                            SerialPoartReadAmendment(ref bytesReceive, iLenReceive);

                            // The CRC covers the 3 request bytes plus the first reply byte (4
                            // bytes in all), seeded with 0. It is compared with the last reply
                            // byte.
                            byte[] bytesCheckSum = new byte[iLenSend + 1];
                            Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend);
                            Array.Copy(bytesReceive, 0, bytesCheckSum, iLenSend, bytesCheckSum.Length - iLenSend);
                            checkSum = CRC8.Cal(checkSum, bytesCheckSum, 0, bytesCheckSum.Length);

                        }
                        else
                        {
                            isSuccess = false;
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        isSuccess = false;
                        break;
                    }

                    // Reached only when nothing arrived. The loop pauses WAIT milliseconds and
                    // sends the same request again.
                    if (!isSuccess)
                    {
                        Thread.Sleep(WAIT);
                        continue;
                    }
                    else
                    {
                        // On a match the data byte is returned and the loop ends. On a mismatch
                        // data is zeroed and the loop also ends, so a corrupted reply is not
                        // retried.
                        if (bytesReceive[bytesReceive.Length - 1] == checkSum)
                        {
                            data = bytesReceive[0];
                            checkSum = 0x00;
                            isSuccess = true;
                            break;
                        }
                        else
                        {
                            data = 0x00;
                            checkSum = 0x00;
                            isSuccess = false;
                            break;
                        }
                    }
                }

            }
            // Only the final outcome is reported. A success after earlier silent attempts still
            // reads as connected.
            if (isSuccess)
                SetUSBStatus("USB Connected");
            else
                SetUSBStatus("Target Board Not Responding");
            return isSuccess;
        }


        /// <summary>
        /// 读取双字节
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ReadDualByte(byte cmd, ref byte[] data)
        {
            bool isSuccess = false;

            // The outer catch swallows anything not handled inside, such as Array.Clear on a null
            // data array, and the method then returns false without updating the status.
            try
            {
                Array.Clear(data, 0, data.Length);
                {
                    byte checkSum = 0x00;
                    // Unlike ReadSingleByte, a checksum mismatch here is retried. Only an
                    // exception from the wait or the read stops the loop early.
                    for (int i = 0; i < MaxRetryTime; i++)
                    {
                        byte offset = 0x00;
                        if (cmd == 0x07)
                            offset = 0x00;
                        // Request frame is 0x0A, cmd, 0x02. The reply is expected as two data
                        // bytes and a CRC8 byte, 3 in all, or 6 with the echoed request in
                        // half-duplex mode.
                        byte[] bytesSend = new byte[3];
                        Array.Clear(bytesSend, 0, bytesSend.Length);
                        byte[] bytesReceive = new byte[3];
                        Array.Clear(bytesReceive, 0, bytesReceive.Length);
                        int iLenSend = bytesSend.Length;
                        int iLenReceive = bytesReceive.Length;
                        int bytesWaitToRead;

                        if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                        {
                            bytesWaitToRead = iLenReceive + iLenSend;
                        }
                        else
                        {
                            bytesWaitToRead = iLenReceive;
                        }

                        bytesSend[0] = twiadr;
                        bytesSend[1] = cmd;
                        bytesSend[2] = 0x02;

                        _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                        _serialPort.Write(bytesSend, offset, iLenSend);

                        try
                        {
                            // Budget is 10 + 50 + 6 × 3600 / baud. At 9600 baud that is 62.25, so
                            // j runs 0 … 60: thirteen polls of 5 ms.
                            for (int j = 0; j < 2 * LIMIT_TIMES + 50 + (iLenSend + iLenReceive) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                                if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                            }
                        }
                        catch (Exception se)
                        {
                            MessageBox.Show(se.Message);
                            isSuccess = false;
                            break;
                        }

                        try
                        {
                            if (_serialPort.BytesToRead > 0)
                            {
                                if (bytesWaitToRead > iLenReceive)
                                {
                                    if (_serialPort.BytesToRead > 3 + iLenSend)
                                        iLenReceive = 3;
                                }
                                else if (_serialPort.BytesToRead > 3)
                                    iLenReceive = 3;

                                SerialPoartReadAmendment(ref bytesReceive, iLenReceive);


                                // Checksum input is the 3 request bytes plus the 2 data bytes (3 +
                                // 3 − 1 = 5 bytes), seeded with 0. It must equal reply byte 2.
                                byte[] bytesCheckSum = new byte[iLenSend + iLenReceive - 1];
                                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend);
                                Array.Copy(bytesReceive, 0, bytesCheckSum, iLenSend, bytesCheckSum.Length - iLenSend);
                                checkSum = 0x00;
                                checkSum = CRC8.Cal(checkSum, bytesCheckSum, 0, bytesCheckSum.Length);

                                if (bytesReceive[iLenReceive - 1] == checkSum)
                                {
                                    // data is written only on a match, so a caller never sees
                                    // bytes from a reply whose checksum failed.
                                    data[0] = bytesReceive[0];
                                    data[1] = bytesReceive[1];
                                    isSuccess = true;
                                    break;
                                }
                                else
                                {
                                    isSuccess = false;
                                }
                            }
                            else
                            {
                                isSuccess = false;
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            isSuccess = false;
                            break;
                        }

                        // Runs after every attempt that didn't succeed, including ones where
                        // nothing arrived, giving a 10 ms gap before the next request.
                        Thread.Sleep(WAIT);
                    }
                }
                if (isSuccess)
                {
                    SetUSBStatus("USB Connected");
                    g_TargetState = "USB Connected";
                }
                else
                {
                    // After five failed attempts data is cleared again, so callers get zeros
                    // rather than stale values, and both status fields read "Target Board Not
                    // Responding".
                    Array.Clear(data, 0, data.Length);
                    SetUSBStatus("Target Board Not Responding");
                    g_TargetState = "Target Board Not Responding";
                }
            }
            catch (Exception)
            {
            }
            return isSuccess;
        }

        /// <summary>
        /// 读取多字节，cmd自增
        /// </summary> 
        /// <param name="cmd">寄存器命令地址</param>
        /// <param name="data">字节数组</param>
        /// <returns></returns>
        public override bool ReadMultiByte_CmdInc(byte cmd, ref byte[] data)
        {
            bool isSuccess = false;
            // As in ReadDualByte, the outer catch turns any unhandled exception into a silent
            // false return with no status update.
            try
            {
                Array.Clear(data, 0, data.Length);
                {
                    byte checkSum = 0x00;
                    for (int i = 0; i < MaxRetryTime; i++)
                    {
                        byte offset = 0x00;
                        byte[] bytesSend = new byte[3];
                        Array.Clear(bytesSend, 0, bytesSend.Length);
                        // The reply buffer is one byte longer than data to hold the trailing CRC8.
                        // Example: an 8-byte read expects 9 bytes.
                        byte[] bytesReceive = new byte[data.Length + 1];
                        Array.Clear(bytesReceive, 0, bytesReceive.Length);
                        int iLenSend = bytesSend.Length;
                        int iLenReceive = bytesReceive.Length;
                        int bytesWaitToRead;

                        if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                        {
                            bytesWaitToRead = iLenReceive + iLenSend;
                        }
                        else
                        {
                            bytesWaitToRead = iLenReceive;
                        }

                        bytesSend[0] = twiadr;
                        bytesSend[1] = cmd;
                        // The count travels as a single byte, so data.Length must fit in a byte
                        // for the board to be asked for the right number of bytes.
                        bytesSend[2] = (byte)data.Length;

                        _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                        _serialPort.Write(bytesSend, offset, iLenSend);

                        try
                        {
                            // Budget for an 8-byte read is 10 + 50 + 12 × 3600 / baud. At 9600
                            // baud that is 64.5, so j runs 0 … 60: thirteen polls, about 65 ms.
                            for (int j = 0; j < 2 * LIMIT_TIMES + 50 + (iLenSend + iLenReceive) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                                if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                            }
                        }
                        catch (Exception se)
                        {
                            MessageBox.Show(se.Message);
                            isSuccess = false;
                            break;
                        }

                        try
                        {
                            if (_serialPort.BytesToRead > 0)
                            {
                                SerialPoartReadAmendment(ref bytesReceive, iLenReceive);

                                // Checksum input is the 3 request bytes followed by the
                                // data.Length reply bytes; the CRC byte itself is left out.
                                byte[] bytesCheckSum = new byte[iLenSend + data.Length];
                                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend);
                                Array.Copy(bytesReceive, 0, bytesCheckSum, iLenSend, bytesCheckSum.Length - iLenSend);
                                checkSum = 0x00;
                                checkSum = CRC8.Cal(checkSum, bytesCheckSum, 0, bytesCheckSum.Length);

                                // The CRC sits just past the data, at index data.Length. Data is
                                // copied out only when it matches; otherwise the attempt is
                                // retried after WAIT.
                                if (bytesReceive[data.Length] == checkSum)
                                {
                                    Array.Copy(bytesReceive, 0, data, 0, data.Length);
                                    isSuccess = true;
                                    break;
                                }
                                else
                                {
                                    isSuccess = false;
                                }
                            }
                            else
                            {
                                isSuccess = false;
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            isSuccess = false;
                            break;
                        }
                        Thread.Sleep(WAIT);
                    }
                }

                if (isSuccess)
                {
                    SetUSBStatus("USB Connected");
                    g_TargetState = "USB Connected";
                }
                else
                {
                    // On final failure data is zeroed and both status fields are set to the
                    // not-responding text.
                    Array.Clear(data, 0, data.Length);
                    SetUSBStatus("Target Board Not Responding");
                    g_TargetState = "Target Board Not Responding";
                }
            }
            catch
            {
            }

            return isSuccess;
        }
        /// <summary>
        /// Shares the exact frame and checks of ReadMultiByte_CmdInc; no separate protocol is used
        /// for this variant.
        /// </summary>
        public override bool ReadMultiByte_NoInc(byte cmd, ref byte[] data)
        {
            return ReadMultiByte_CmdInc(cmd, ref data);
        }

        /// <summary>
        /// 读取N个地址的值
        /// 向地址写入指定数据后，无需发送读取地址，数据自动回复
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteMultiReadMulti(byte[] cmd, ref byte[] data)
        {
            bool isSuccess = false;

            // data is cleared first, so on every failure path the caller gets zeros.
            Array.Clear(data, 0, data.Length);

            isSuccess = true;

            for (int i = 0; i < MaxRetryTime; i++)
            {
                isSuccess = true;
                byte offset = 0x00;
                int iCheckSum = 0x00;
                // Frame is 0x0A, then the total frame length (cmd.Length + 2), then the cmd bytes.
                // There is no separate register command, and no checksum on the request.
                byte[] bytesSend = new byte[cmd.Length + 2];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                byte[] bytesReceive = new byte[data.Length + 1];
                Array.Clear(bytesReceive, 0, bytesReceive.Length);
                int iLenSend = bytesSend.Length;
                int iLenReceive = bytesReceive.Length;
                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = iLenReceive + iLenSend;
                }
                else
                {
                    bytesWaitToRead = iLenReceive;
                }

                bytesSend[0] = twiadr;
                bytesSend[1] = (byte)bytesSend.Length;
                // Example: cmd of 4 bytes gives a 6-byte frame whose second byte is 0x06, so the
                // frame length must fit in one byte.
                Array.Copy(cmd, 0, bytesSend, 2, cmd.Length);

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, iLenSend);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 50 + (iLenSend + iLenReceive) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesReceive, iLenReceive);


                        byte[] bytesCheckSum = new byte[iLenSend + data.Length];
                        Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend);
                        Array.Copy(bytesReceive, 0, bytesCheckSum, iLenSend, bytesCheckSum.Length - iLenSend);


                        // The reply is checked by a plain byte sum, not a CRC. Example: data bytes
                        // 0x10, 0x20, 0xF5 sum to 0x125, and the trailing byte must be 0x25.
                        for (int j = 0; j < data.Length; j++)
                        {
                            iCheckSum += bytesReceive[j];
                        }

                        // Clearing the flag here marks that a reply was read, so the branch below
                        // compares the sum instead of retrying.
                        isSuccess = false;
                    }


                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }

                // isSuccess is still true here only when nothing arrived; it is cleared, so five
                // silent attempts end in failure, and the attempt is retried after WAIT. Once a
                // reply has been read, isSuccess was cleared above. The comparison then decides, and
                // the loop ends either way.
                if (isSuccess)
                {
                    isSuccess = false;
                    Thread.Sleep(WAIT);
                    continue;
                }
                else
                {
                    // Only the low byte of the sum is compared. Either outcome ends the loop, so a
                    // wrong sum is not retried.
                    if (bytesReceive[data.Length] == (byte)iCheckSum)
                    {

                        Array.Copy(bytesReceive, 0, data, 0, data.Length);

                        isSuccess = true;
                        break;
                    }
                    else
                    {
                        isSuccess = false;
                        break;
                    }
                }
            }

            if (isSuccess)
                SetUSBStatus("USB Connected");
            else
                SetUSBStatus("Target Board Not Responding");

            return isSuccess;

        }

        // 读取多字节
        /// <summary>
        /// 读取多字节，不带checkSum
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ReadMultiByte_NoCRC(byte cmd, ref byte[] data)
        {
            bool isSuccess = false;
            Array.Clear(data, 0, data.Length);

            isSuccess = true;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                isSuccess = true;
                byte offset = 0x00;
                byte[] bytesSend = new byte[3];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                // One extra byte after the data holds a trailer, which must equal the 0x5A
                // acknowledge value instead of a checksum.
                byte[] bytesReceive = new byte[data.Length + 1];
                Array.Clear(bytesReceive, 0, bytesReceive.Length);
                int iLenSend = bytesSend.Length;
                int iLenReceive = bytesReceive.Length;
                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = iLenReceive + iLenSend;
                }
                else
                {
                    bytesWaitToRead = iLenReceive;
                }

                bytesSend[0] = twiadr;
                bytesSend[1] = cmd;
                // Same request frame as ReadMultiByte_CmdInc: 0x0A, cmd, and the byte count.
                bytesSend[2] = (byte)data.Length;

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, iLenSend);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 50 + (iLenSend + iLenReceive) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesReceive, iLenReceive);

                        byte[] bytesCheckSum = new byte[iLenSend + data.Length];
                        Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend);
                        Array.Copy(bytesReceive, 0, bytesCheckSum, iLenSend, bytesCheckSum.Length - iLenSend);

                        // Cleared once any reply has been read, so the check below inspects the
                        // trailer rather than sending the request again.
                        isSuccess = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }

                // As in WriteMultiReadMulti, a true flag here means no byte came back: it is
                // cleared, and the request is sent again after WAIT.
                if (isSuccess)
                {
                    isSuccess = false;
                    Thread.Sleep(WAIT);
                    continue;
                }
                else
                {
                    // The data is accepted when the byte after it equals 0x5A. Any other value
                    // ends the loop with a failure, without a retry.
                    if (bytesReceive[data.Length] == ack)
                    {

                        Array.Copy(bytesReceive, 0, data, 0, data.Length);

                        isSuccess = true;
                        break;
                    }
                    else
                    {
                        isSuccess = false;
                        break;
                    }
                }
            }

            if (isSuccess)
                SetUSBStatus("USB Connected");
            else
                SetUSBStatus("Target Board Not Responding");

            return isSuccess;

        }
        #endregion

        #region RS232 写操作
        // 写字节
        /// <summary>
        /// 单字节写
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteSingleByte(byte cmd, byte data)
        {
            bool isSuccess = false;
            byte checkSum = 0x00;

            for (int i = 0; i < MaxRetryTime; i++)
            {
                // Frame is five bytes: 0x0B, cmd, count 0x01, the value, and a CRC8 over the first
                // four.
                byte[] bytesSend = new byte[5];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                byte[] bytesBufferCall = new byte[1];
                int iLenSend = bytesSend.Length;
                int bytesWaitToRead;

                // The reply is a single acknowledge byte. In half-duplex mode the 5 request bytes
                // are counted ahead of it, so the wait target is 6.
                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }
                byte offset = 0x00;

                byte bytesFlag = 0x01;
                bytesSend[0] = twiadw;
                bytesSend[1] = cmd;
                bytesSend[2] = bytesFlag;
                bytesSend[3] = data;

                byte[] bytesCheckSum = new byte[iLenSend - 1];
                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend - 1);
                checkSum = 0x00;
                // The CRC is taken straight from bytesSend over its first four bytes and stored in
                // the last slot; bytesCheckSum holds the same bytes.
                checkSum = CRC8.Cal(checkSum, bytesSend, 0, iLenSend - 1);
                bytesSend[4] = checkSum;

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    // Writes get a longer base budget of 70 ms plus 5 × 3600 / baud. At 9600 baud
                    // that is 81.875, so j runs 0 … 80: seventeen polls, about 85 ms.
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesBufferCall, 1);
                        // Success needs the last byte received to be 0x5A. Any other byte, or
                        // nothing at all, leads to a retry after WAIT.
                        if (bytesBufferCall[0] == ack)
                        {
                            isSuccess = true;
                            break;
                        }
                        else
                            isSuccess = false;

                    }
                    else
                        isSuccess = false;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }
                // Reached only after an attempt without an acknowledge, so consecutive tries are
                // spaced at least 10 ms apart plus the polling time.
                Thread.Sleep(WAIT);
            }

            // Both SetUSBStatus and g_TargetState get the outcome, so readers of either see the
            // same text.
            if (isSuccess)
            {
                SetUSBStatus("USB Connected");
                g_TargetState = "USB Connected";
            }
            else
            {
                SetUSBStatus("Target Board Not Responding");
                g_TargetState = "Target Board Not Responding";
            }

            return isSuccess;
        }

        /// <summary>
        /// 向寄存器写入双字节
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteDualByte(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            byte checkSum = 0x00;

            for (int i = 0; i < MaxRetryTime; i++)
            {
                byte[] bytesSend = new byte[6];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                byte[] bytesBufferCall = new byte[1];
                // The count byte is data.Length, while exactly data[0] and data[1] are sent, so
                // data needs at least two entries and normally holds exactly two.
                byte bytesFlag = (byte)data.Length;
                int iLenSend = bytesSend.Length;
                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }
                byte offset = 0x00;


                // Frame is 0x0B, cmd, count, two data bytes, and a CRC8 over the first five bytes
                // in slot 5.
                bytesSend[0] = twiadw;
                bytesSend[1] = cmd;
                bytesSend[2] = bytesFlag;
                bytesSend[3] = data[0];
                bytesSend[4] = data[1];

                byte[] bytesCheckSum = new byte[iLenSend - 1];
                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend - 1);
                checkSum = 0x00;
                checkSum = CRC8.Cal(checkSum, bytesSend, 0, iLenSend - 1);
                bytesSend[5] = checkSum;

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesBufferCall, 1);
                        // The same single-byte 0x5A acknowledge as WriteSingleByte decides
                        // success; otherwise the write is resent after WAIT, up to five times.
                        if (bytesBufferCall[0] == ack)
                        {
                            isSuccess = true;
                            break;
                        }
                        else
                            isSuccess = false;
                    }
                    else
                        isSuccess = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }
                Thread.Sleep(WAIT);
            }

            if (isSuccess)
            {
                SetUSBStatus("USB Connected");
                g_TargetState = "USB Connected";
            }
            else
            {
                SetUSBStatus("Target Board Not Responding");
                g_TargetState = "Target Board Not Responding";
            }

            return isSuccess;
        }
        /// <summary>
        /// 写入多字节，不等待应答
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteMultiByte_NoInc(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            byte offset = 0x00;
            // The flag is set before the loop and never cleared, so the loop body runs once and
            // the method returns true once the frame has been written.
            isSuccess = true;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                // Frame is 0x0A, the total frame length (data.Length + 2), then the data, with no
                // command byte and no checksum.
                byte[] bytesSend = new byte[data.Length + 2];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                int iLenSend = bytesSend.Length;

                byte length = (byte)(bytesSend.Length);
                bytesSend[0] = twiadr;
                bytesSend[1] = length;
                Array.Copy(data, 0, bytesSend, 2, data.Length);

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                // No reply is read; the method only sleeps 5 + 65 + frame length × 11520 / baud
                // ms. Example: 10 data bytes (12-byte frame) at 115200 baud sleep 71.2 ms.
                Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES + 65 + iLenSend * (11520.0 / _serialPort.BaudRate)));
                // Always takes the break, so the else branch with its WAIT pause is never reached.
                if (isSuccess)
                {
                    break;
                }
                else
                {
                    Thread.Sleep(WAIT);
                    continue;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 发送文件时，无检验和
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteMultiByte_NoCRC(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                byte offset = 0x00;
                byte[] bytesSend = new byte[data.Length + 4];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                int iLenSend = bytesSend.Length;
                // A fresh zeroed byte each attempt. If nothing arrives, it stays 0, which doesn't
                // equal 0x5A, and the attempt counts as failed.
                byte[] bytesReceive = new byte[1];

                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }

                // length sets the count byte and also limits the copy, so data must be at most
                // 255 bytes. This frame is 0x0A, cmd, 0x00, count, then the data, with no
                // checksum.
                byte length = (byte)(data.Length);
                bytesSend[0] = twiadr;
                bytesSend[1] = cmd;
                bytesSend[2] = 0x00;
                bytesSend[3] = length;
                Array.Copy(data, 0, bytesSend, 4, length);

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        // Reads the last buffered byte only when something arrived. An exception
                        // here ends the loop, and isSuccess keeps its earlier value.
                        SerialPoartReadAmendment(ref bytesReceive, 1);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    break;
                }

                // Success is judged only on the 0x5A acknowledge, with no checksum on either side
                // of the exchange.
                if (bytesReceive[0] == ack)
                {
                    isSuccess = true;
                    break;
                }

                Thread.Sleep(WAIT);

            }

            if (isSuccess)
                SetUSBStatus("USB Connected");
            else
                SetUSBStatus("Target Board Not Responding");

            return isSuccess;
        }


        /// <summary>
        /// 写入多字节寄存器
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteMultiByte_CmdInc(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            byte checkSum = 0x00;
            byte offset = 0x00;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                // Frame is data.Length + 4 bytes: 0x0B, cmd, count, the data, and a CRC8 in the
                // last slot. Example: 4 data bytes give an 8-byte frame with the CRC at index 7.
                byte[] bytesSend = new byte[data.Length + 4];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                int iLenSend = bytesSend.Length;
                byte[] bytesReceive = new byte[1];

                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }

                byte length = (byte)data.Length;
                bytesSend[0] = twiadw;
                bytesSend[1] = cmd;
                bytesSend[2] = length;
                Array.Copy(data, 0, bytesSend, 3, length);
                byte[] bytesCheckSum = new byte[iLenSend - 1];
                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend - 1);
                checkSum = 0x00;
                // The CRC covers every frame byte but the last, seeded with 0, and is then stored
                // in that last slot.
                checkSum = CRC8.Cal(checkSum, bytesSend, 0, iLenSend - 1);
                bytesSend[iLenSend - 1] = checkSum;

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    // For 4 data bytes at 9600 baud the budget is 80 + 8 × 0.375 = 83, so j runs 0
                    // … 80: seventeen polls of 5 ms.
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesReceive, 1);
                        // A 0x5A acknowledge ends the loop with success; any other byte or no byte
                        // leads to a retry after WAIT.
                        if (bytesReceive[0] == ack)
                        {
                            isSuccess = true;
                            break;
                        }
                        else
                            isSuccess = false;
                    }
                    else
                        isSuccess = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }
                Thread.Sleep(WAIT);
            }

            if (isSuccess)
            {
                SetUSBStatus("USB Connected");
                g_TargetState = "USB Connected";
            }
            else
            {
                SetUSBStatus("Target Board Not Responding");
                g_TargetState = "Target Board Not Responding";
            }

            return isSuccess;
        }

        /// <summary>
        /// 写多字节，带CRC
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool WriteMultiByte_Speical(byte cmd, byte[] data)
        {
            // Sends the same CRC-checked frame as WriteMultiByte_CRC; no separate framing exists
            // for this variant.
            return WriteMultiByte_CRC(cmd, data);
        }

        public override bool WriteMultiByte_CRC(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            byte checkSum = 0x00;
            byte offset = 0x00;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                // Builds the same frame as WriteMultiByte_CmdInc: 0x0B, cmd, count, data, then a
                // CRC8 over all preceding bytes.
                byte[] bytesSend = new byte[data.Length + 4];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                int iLenSend = bytesSend.Length;
                byte[] bytesReceive = new byte[1];

                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }

                byte length = (byte)(data.Length);
                bytesSend[0] = twiadw;
                bytesSend[1] = cmd;
                bytesSend[2] = length;
                Array.Copy(data, 0, bytesSend, 3, length);
                byte[] bytesCheckSum = new byte[iLenSend];
                Array.Copy(bytesSend, 0, bytesCheckSum, 0, iLenSend - 1);
                checkSum = 0x00;
                checkSum = CRC8.Cal(checkSum, bytesSend, 0, iLenSend - 1);
                bytesSend[iLenSend - 1] = checkSum;

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }

                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesReceive, 1);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    break;
                }
                // Judged on the reply byte alone. Since bytesReceive starts at 0 each attempt, a
                // silent board never matches 0x5A, and the write is resent after WAIT.
                if (bytesReceive[0] == ack)
                {
                    isSuccess = true;
                    break;
                }
                Thread.Sleep(WAIT);

            }

            if (isSuccess)
                SetUSBStatus("USB Connected");
            else
                SetUSBStatus("Target Board Not Responding");

            return isSuccess;
        }

        public override bool WriteMultiByte_NoCheckSum(byte cmd, byte[] data)
        {
            bool isSuccess = false;
            byte offset = 0x00;
            for (int i = 0; i < MaxRetryTime; i++)
            {

                // Frame is 0x0A, the total frame length, then the data, like WriteMultiByte_NoInc,
                // but this one waits for an acknowledge.
                byte[] bytesSend = new byte[data.Length + 2];
                Array.Clear(bytesSend, 0, bytesSend.Length);
                int iLenSend = bytesSend.Length;
                byte[] bytesReceive = new byte[1];

                int bytesWaitToRead;

                if (Program.ComLine == USBCOM.UART.Program._ComLine.HalfDuplex)
                {
                    bytesWaitToRead = 1 + iLenSend;
                }
                else
                {
                    bytesWaitToRead = 1;
                }

                byte length = (byte)(bytesSend.Length);
                bytesSend[0] = twiadr;
                bytesSend[1] = length;
                Array.Copy(data, 0, bytesSend, 2, data.Length);

                _serialPort.DiscardInBuffer(); //清空串口输入缓冲区 

                _serialPort.Write(bytesSend, offset, bytesSend.Length);

                try
                {
                    for (int j = 0; j < 2 * LIMIT_TIMES + 70 + (iLenSend + 0) * (3600.0 / _serialPort.BaudRate); j = j + LIMIT_TIMES)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(LIMIT_TIMES));
                        if (_serialPort.BytesToRead >= bytesWaitToRead) break;
                    }
                }
                catch (Exception se)
                {
                    MessageBox.Show(se.Message);
                    isSuccess = false;
                    break;
                }


                try
                {
                    if (_serialPort.BytesToRead > 0)
                    {
                        SerialPoartReadAmendment(ref bytesReceive, 1);
                        // A 0x5A byte ends the loop with success; otherwise the frame is resent
                        // after WAIT, up to five times.
                        if (bytesReceive[0] == ack)
                        {
                            isSuccess = true;
                            break;
                        }
                        else
                            isSuccess = false;
                    }
                    else
                        isSuccess = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isSuccess = false;
                    break;
                }
                Thread.Sleep(WAIT);
            }

            // Unlike the other writes, this method reports nothing through SetUSBStatus or
            // g_TargetState; only the return value carries the outcome.
            return isSuccess;
        }
        #endregion

        #region 硬件相关
        /// <summary>
        /// 链接设备
        /// </summary>
        /// <returns></returns>
        public override bool LinkDrive()
        {
            bool isSuccess = false;
            // With no port set, this returns false at once instead of throwing.
            if (_serialPort == null)
            {
                isSuccess = false;
            }
            else if (_serialPort.IsOpen)
            {
                // An already open port counts as linked; it is not reopened or checked any
                // further.
                isSuccess = true;
            }
            else
            {
                try
                {
                    // Any exception from Open, for example a port name that doesn't exist or a
                    // port held by another process, is caught and turned into a false return.
                    _serialPort.Open();
                    isSuccess = true;
                }
                catch
                {
                    isSuccess = false;
                }
            }
            return isSuccess;

        }

        #endregion
    }
}
