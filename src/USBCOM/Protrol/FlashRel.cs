/*
 * Reads and writes a byte range inside a numbered class of device data that the device serves as
 * 32-byte packets. Each method holds the USB lock for the whole sequence. It first writes command
 * 119 with classNo, then works out which packets cover startIndex through startIndex +
 * data.Length, and walks them with commands counting up from 120 + startIndex / 32. Reads copy the
 * wanted slice of each packet into data, while writes read each packet, patch the slice from data
 * and write the packet back. The 367309 classes repeat the 367303 bodies but build their helpers
 * from the 367309 factory keys.
 */
using System;
using Fennovel.BP.USBCOM.Adapter;
using Fennovel.BP.USBCOM.Protrol;

namespace Fennovel.BP.USBCOM.Protrol
{
    internal class Protrol367303_ReadFlashValue : USBRead
    {
        /// <summary>
        /// Fills data with data.Length bytes of class classNo, starting at byte startIndex of the
        /// class. The result is the state of the first step that is not OK, or OK once every
        /// covering packet has been read. After a failed packet read, data keeps what was copied
        /// before the failure and zeros after it.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte classLen, byte startIndex, ref byte[] data)
        {
            // RetState starts as Undefined, and the finally block checks only for EnterLockErr. So
            // UnlockUSB runs in every case except a failed LockUSB, including when an exception
            // leaves the state Undefined.
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else
                {
                    // These helpers call LockUSB and UnlockUSB themselves, inside the section this
                    // method has already locked.
                    USBWrite protW_WriteCMD = USBWrite.Create(ProtW_367303.WriteCMD);
                    USBRead protR_ReadMultiByte = USBRead.Create(ProtR_367303.ReadMultiByte);
                    USBRead protR_ReadCMD = USBRead.Create(ProtR_367303.ReadCMD);
                    // Clearing first means any bytes not reached because of an early break read as
                    // zero.
                    Array.Clear(data, 0, data.Length);

                    // The class is selected by writing classNo with command 119, and packets are
                    // read only if that write returned OK.
                    RetState = protW_WriteCMD.DoCommand1(t, (ushort)119, classNo);
                    if (RetState == USBStateCode.OK)
                    {
                        // Example: startIndex 40 and data.Length 30 give firstPacket 1 and
                        // packetOffset 8. Since 8 + 30 = 38 spans one full packet plus 6 bytes,
                        // packetCount becomes 2 below.
                        byte firstPacket = (byte)(startIndex / 32);
                        byte packetOffset = (byte)(startIndex % 32);
                        byte remaining = (byte)data.Length;

                        // This rounds (packetOffset + remaining) / 32 up, giving the number of
                        // packets touched from the first packet's start through the last wanted
                        // byte.
                        int packetCount = (packetOffset + remaining) / 32;
                        if (((packetOffset + remaining) % 32) > 0)
                        {
                            packetCount++;
                        }
                        // Packet n of the class is read with command 120 + n, so the example
                        // starts at command 121.
                        byte packetCommand = (byte)(120 + firstPacket);

                        // classLen becomes the class length left from the first touched packet
                        // onward. With classLen 100 and firstPacket 1 it is 68.
                        classLen -= (byte)(firstPacket * 32);
                        byte curPos = 0;
                        while (packetCount > 0)
                        {
                            // Each packet is 32 bytes unless fewer than 32 class bytes are left,
                            // in which case it is shorter. In the example both packets are 32
                            // long, with classLen going from 68 to 36.
                            byte packetLen = (byte)Math.Min(classLen, (byte)32);
                            byte[] packet = new byte[packetLen];
                            Array.Clear(packet, 0, packet.Length);

                            System.Threading.Thread.Sleep(15);
                            // packet is passed by ref, so the copy below reads whatever array
                            // packet refers to after the call.
                            RetState = protR_ReadMultiByte.DoCommand1<T>(t, (ushort)packetCommand, ref packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            // Only the first packet is copied from offset packetOffset. packetOffset
                            // is reset to 0 below, so later packets are copied from their start.
                            byte copyLen = (byte)Math.Min(packetLen - packetOffset, remaining);

                            // In the example the first pass copies packet[8..31] into data[0..23]
                            // (copyLen = min(24, 30) = 24), and the second copies packet[0..5]
                            // into data[24..29].
                            Array.Copy(packet, packetOffset, data, curPos, copyLen);

                            // All counters advance together so packetCommand, classLen, remaining
                            // and curPos stay aligned. After the example's first pass, remaining
                            // is 6, curPos is 24, classLen is 36 and packetCommand is 122.
                            packetCount--;
                            packetCommand++;
                            packetOffset = 0;
                            classLen -= packetLen;
                            remaining -= copyLen;
                            curPos += copyLen;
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
    internal class Protrol367309_ReadFlashValue : Protrol367303_ReadFlashValue
    {
        /// <summary>
        /// The sequence matches the 367303 override step for step, but the WriteCMD and
        /// ReadMultiByte helpers come from the 367309 factory keys. The same packet arithmetic, 15
        /// ms pause per packet and partial-fill-on-failure behavior apply.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte classLen, byte startIndex, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else
                {
                    USBWrite protW_WriteCMD = USBWrite.Create(ProtW_367309.WriteCMD);
                    USBRead protR_ReadMultiByte = USBRead.Create(ProtR_367309.ReadMultiByte);
                    USBRead protR_ReadCMD = USBRead.Create(ProtR_367309.ReadCMD);
                    // As in the 367303 version, clearing first leaves zeros wherever an early
                    // break stops the copy.
                    Array.Clear(data, 0, data.Length);

                    RetState = protW_WriteCMD.DoCommand1(t, (ushort)119, classNo);
                    if (RetState == USBStateCode.OK)
                    {
                        byte firstPacket = (byte)(startIndex / 32);
                        byte packetOffset = (byte)(startIndex % 32);
                        byte remaining = (byte)data.Length;

                        int packetCount = (packetOffset + remaining) / 32;
                        if (((packetOffset + remaining) % 32) > 0)
                        {
                            packetCount++;
                        }
                        byte packetCommand = (byte)(120 + firstPacket);

                        classLen -= (byte)(firstPacket * 32);
                        byte curPos = 0;
                        while (packetCount > 0)
                        {
                            byte packetLen = (byte)Math.Min(classLen, (byte)32);
                            byte[] packet = new byte[packetLen];
                            Array.Clear(packet, 0, packet.Length);

                            System.Threading.Thread.Sleep(15);
                            RetState = protR_ReadMultiByte.DoCommand1<T>(t, (ushort)packetCommand, ref packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            byte copyLen = (byte)Math.Min(packetLen - packetOffset, remaining);

                            Array.Copy(packet, packetOffset, data, curPos, copyLen);

                            packetCount--;
                            packetCommand++;
                            packetOffset = 0;
                            classLen -= packetLen;
                            remaining -= copyLen;
                            curPos += copyLen;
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
    internal class Protrol367303_WriteFlashValue : USBWrite
    {
        /// <summary>
        /// Writes data into class classNo starting at startIndex, using the same packet layout as
        /// the flash read. Each covering packet is read first, the slice from data is copied over
        /// it, and the whole packet is written back. Class bytes in that packet outside the range
        /// are therefore written back with the values just read.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte classLen, byte startIndex, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else
                {
                    USBWrite protW_WriteCMD = USBWrite.Create(ProtW_367303.WriteCMD);
                    USBWrite protW_WriteMultiByte = USBWrite.Create(ProtW_367303.WriteMultiByte);
                    USBRead protR_ReadCMD = USBRead.Create(ProtR_367303.ReadCMD);
                    USBRead protR_ReadMultiByte = USBRead.Create(ProtR_367303.ReadMultiByte);

                    // No packet is read or written unless the classNo write with command 119
                    // returned OK.
                    RetState = protW_WriteCMD.DoCommand1(t, (ushort)119, classNo);
                    if (RetState == USBStateCode.OK)
                    {
                        byte firstPacket = (byte)(startIndex / 32);
                        byte packetOffset = (byte)(startIndex % 32);
                        byte remaining = (byte)data.Length;

                        int packetCount = (packetOffset + remaining) / 32;
                        if (((packetOffset + remaining) % 32) > 0)
                        {
                            packetCount++;
                        }
                        byte packetCommand = (byte)(120 + firstPacket);
                        classLen -= (byte)(firstPacket * 32);
                        byte curPos = 0;

                        while (packetCount > 0)
                        {
                            byte packetLen = (byte)Math.Min(classLen, (byte)32);
                            byte[] packet = new byte[packetLen];
                            Array.Clear(packet, 0, packet.Length);

                            System.Threading.Thread.Sleep(15);
                            // The read supplies the packet's current contents, which remain in the
                            // bytes before packetOffset and after the copied slice.
                            RetState = protR_ReadMultiByte.DoCommand1<T>(t, (ushort)packetCommand, ref packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            // When packetOffset + remaining ends inside this packet, copyLen stops
                            // at the end of the range rather than the packet, so the packet's tail
                            // keeps its read values.
                            byte copyLen = (byte)Math.Min(packetLen - packetOffset, remaining);

                            // The copy runs the other way from the read method, from
                            // data[curPos..] into packet at packetOffset. With startIndex 40 and
                            // 30 bytes, the first pass puts data[0..23] into packet[8..31] of
                            // command 121, and the second puts data[24..29] into packet[0..5] of
                            // command 122.
                            Array.Copy(data, curPos, packet, packetOffset, copyLen);
                            System.Threading.Thread.Sleep(2);
                            // packetCommand is a byte, so this goes through the byte overload. The
                            // loop stops at the first failure. Packets already written keep the new
                            // bytes, and later packets are left as they were.
                            RetState = protW_WriteMultiByte.DoCommand1(t, packetCommand, packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            // The counters advance only after a packet was both read and written,
                            // so after a break packetCommand still names the packet whose step
                            // failed.
                            packetCount--;
                            packetCommand++;
                            packetOffset = 0;
                            classLen -= packetLen;
                            remaining -= copyLen;
                            curPos += copyLen;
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
    internal class Protrol367309_WriteFlashValue : Protrol367303_WriteFlashValue
    {
        /// <summary>
        /// This is the same read, patch and write-back loop as the 367303 override, with every
        /// helper built from the 367309 factory keys.
        /// </summary>
        public override USBStateCode DoCommand1<T>(T t, byte classNo, byte classLen, byte startIndex, ref byte[] data)
        {
            USBStateCode RetState = USBStateCode.Undefined;
            try
            {
                if (!t.LockUSB())
                {
                    RetState = USBStateCode.EnterLockErr;
                }
                else
                {
                    USBWrite protW_WriteCMD = USBWrite.Create(ProtW_367309.WriteCMD);
                    USBWrite protW_WriteMultiByte = USBWrite.Create(ProtW_367309.WriteMultiByte);
                    USBRead protR_ReadCMD = USBRead.Create(ProtR_367309.ReadCMD);
                    USBRead protR_ReadMultiByte = USBRead.Create(ProtR_367309.ReadMultiByte);

                    // As on the 367303 side, the packet loop runs only if the class selection with
                    // command 119 returned OK.
                    RetState = protW_WriteCMD.DoCommand1(t, (ushort)119, classNo);
                    if (RetState == USBStateCode.OK)
                    {
                        byte firstPacket = (byte)(startIndex / 32);
                        byte packetOffset = (byte)(startIndex % 32);
                        byte remaining = (byte)data.Length;

                        int packetCount = (packetOffset + remaining) / 32;
                        if (((packetOffset + remaining) % 32) > 0)
                        {
                            packetCount++;
                        }
                        byte packetCommand = (byte)(120 + firstPacket);
                        classLen -= (byte)(firstPacket * 32);
                        byte curPos = 0;

                        while (packetCount > 0)
                        {
                            byte packetLen = (byte)Math.Min(classLen, (byte)32);
                            byte[] packet = new byte[packetLen];
                            Array.Clear(packet, 0, packet.Length);

                            System.Threading.Thread.Sleep(15);
                            RetState = protR_ReadMultiByte.DoCommand1(t, (ushort)packetCommand, ref packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            byte copyLen = (byte)Math.Min(packetLen - packetOffset, remaining);

                            // data[curPos..] is copied into the freshly read packet at
                            // packetOffset. Only the first pass has a nonzero offset, because
                            // packetOffset is reset after it.
                            Array.Copy(data, curPos, packet, packetOffset, copyLen);
                            System.Threading.Thread.Sleep(2);
                            RetState = protW_WriteMultiByte.DoCommand1<T>(t, packetCommand, packet);
                            if (RetState != USBStateCode.OK)
                            {
                                break;
                            }

                            packetCount--;
                            packetCommand++;
                            packetOffset = 0;
                            classLen -= packetLen;
                            remaining -= copyLen;
                            curPos += copyLen;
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
}
