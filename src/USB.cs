/*
 * Keeps one process-wide registry of transport objects keyed by channel index, and builds
 * reader/writer protocol pairs that run over those transports. SetUSB fills the registry under a
 * lock, and USBChan picks the default channel used by the overloads that take no index. The Create
 * factories map read, write or calibration codes to protocol objects held by a USB instance. That
 * instance's Read and Write look up the channel's transport and pass it to the chosen DoCommand,
 * so SetUSB must run for a channel before its commands can succeed. The HUB_ helpers leave the
 * last hub they found in a static field that TestInterface uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fennovel.BP.USBCOM;
using Fennovel.BP.USBCOM.Modbus;
using Fennovel.BP.USBCOM.Protrol;
using Fennovel.BP.USBCOM.UART;
using System.IO.Ports;

namespace Fennovel.BP
{
    /// <summary>
    /// Static members form the channel registry shared by every caller. Instances carry only a
    /// reader and a writer protocol object, so one instance can run against any registered channel.
    /// </summary>
    class USB
    {
        /// <summary>
        /// Registry of transports keyed by channel index. It stays null until SetUSB first runs,
        /// and GetUSB and GetStatus treat that null as an empty registry.
        /// </summary>
        private static Dictionary<int,USB_Base> m_usb;
        /// <summary>
        /// Reads the flag straight from the registered entry. The dictionary indexer throws
        /// KeyNotFoundException when no SetUSB call has registered index. A null registry throws
        /// here too, unlike GetUSB, which returns null.
        /// </summary>
        public static bool CanIAP(int index)
        {
            return m_usb[index].CanIAP;
        }
        /// <summary>
        /// Same check on the current default channel, so it needs USBChan to be registered.
        /// </summary>
        public static bool CanIAP()
        {
            return CanIAP(USBChan);
        }

        /// <summary>
        /// Same lookup and failure rules as CanIAP(int), reading the CanDFU flag instead.
        /// </summary>
        public static bool CanDFU(int index)
        {
            return m_usb[index].CanDFU;
        }
        public static bool CanDFU()
        {
            return CanDFU(USBChan);
        }
        /// <summary>
        /// 大平台设置的通道指标
        /// </summary>
        private static int ChannelIndex = 0;
        /// <summary>
        /// Default channel for every overload without a channel index. The setter goes through
        /// SetUSBChannel, which does no range or registry check. A value for an unregistered
        /// channel is accepted here and only shows up later, when a lookup finds no entry.
        /// </summary>
        public static int USBChan
        {
            get
            { return ChannelIndex; }
            set { SetUSBChannel(value); }
        }

        /// <summary>
        /// 设置大平台通道指标
        /// </summary>
        /// <param name="index"></param>
        public static void SetUSBChannel( int index)
        {
            // Plain store with no lock; ChannelIndex starts at 0.
            ChannelIndex = index;
        }
        /// <summary>
        /// Serialises registry changes so the lazy creation of m_usb and the add-or-replace step
        /// cannot interleave between threads.
        /// </summary>
        static object LockSetUSB = new object();
        /// <summary>
        /// 初始化USB接口
        /// </summary>
        /// <param name="index"></param>
        /// <param name="modbus"></param>
        /// <param name="hubType"></param>
        /// <param name="subindex"></param>
        public static void SetUSB( int index, MODBUS modbus, HUBType hubType, int subindex)
        {
            lock (LockSetUSB)
            {
                // Lazy creation happens inside the lock, so two first callers cannot each create
                // and publish a separate dictionary.
                if (m_usb == null)
                {
                    m_usb = new Dictionary<int, USB_Base>();
                }


                // Adds a new entry or replaces the existing one, building the transport in both
                // branches with USB_Base.Create from hub type, bus mode, index and sub index.
                // Calling SetUSB twice for index 1 leaves only the second object registered.
                if (!m_usb.Keys.Contains(index))
                {
                    m_usb.Add(index, USB_Base.Create(hubType, modbus, index, subindex));

                }
                else
                {
                    m_usb[index] = USB_Base.Create(hubType, modbus, index, subindex);

                }

            }
        }
        /// <summary>
        /// 用于读取Sm数据时
        /// </summary>
        /// <param name="index"></param>
        public static void SetUSBSubChannel(int index)
        {
            lock (LockSetUSB)
            {
                if (m_usb == null)
                {
                    m_usb = new Dictionary<int, USB_Base>();
                }
                if (m_usb.Keys.Contains(index))
                {
                }
            }
        }

        /// <summary>
        /// Forwards pid to the default channel's transport and returns its result; like CanIAP it
        /// needs that channel to be registered.
        /// </summary>
        public static bool SetPID( UInt16 pid) { return m_usb[USBChan].SetPID(pid); }

        /// <summary>
        /// 获得相应USB结构
        /// </summary>
        /// <returns></returns>
        public static USB_Base GetUSB()
        {
            // Returns null when the default channel has no entry, following GetUSB(int).
            return GetUSB(USBChan);
        }
        /// <summary>
        /// 获得大平台ModBUS结构
        /// </summary>
        /// <returns></returns>
        public static UART_SH367303 GetUART()
        {
            // Builds a fresh UART_SH367303 for the current default channel on each call. Nothing
            // is cached, so a later change to USBChan does not affect an object already returned.
            return new UART_SH367303(ChannelIndex);
        }
        /// <summary>
        /// 获得相应USB结构
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static USB_Base GetUSB(int index)
        {
            // A missing registry and a missing key both give null, so the HUB_ helpers can test
            // the result instead of catching an exception.
            if (m_usb == null)
            {
                return null;
            }
            if (m_usb.Keys.Contains(index) == false)
            {
                return null;
            }
            return m_usb[index];
        }
        /// <summary>
        /// Returns the text "NULL" when the registry or the entry is missing; otherwise returns the
        /// entry's USBStatus string.
        /// </summary>
        public static string GetStatus(int index)
        {
            if (m_usb == null)
            {
                return "NULL";
            }
            if (!m_usb.Keys.Contains(index))
            {
                return "NULL";
            }
            return m_usb[index].USBStatus;
        }
        /// <summary>
        /// 获得串口的连接状态
        /// </summary>
        /// <param name="uart"></param>
        /// <returns></returns>
        public static bool GetLinkStatus(SerialPort uart)
        {
            // Result is just uart.IsOpen; a null uart throws NullReferenceException.
            if (uart.IsOpen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 检查串口是否已打开
        /// </summary>
        /// <param name="uart"></param>
        /// <returns></returns>
        public static bool LinkUSB(SerialPort uart)
        {
            // Only reports whether the port is already open and does not open it, so it returns
            // the same value as GetLinkStatus.
            if (uart.IsOpen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Leaves both protocol objects null, so every Read and Write on this instance returns
        /// false without touching a channel.
        /// </summary>
        public USB()
        {
            usbr = null;
            usbw = null;
        }


        /// <summary>
        /// Reader protocol; when the factory chose none it is null, and every Read returns false.
        /// </summary>
        USBRead usbr;

        /// <summary>
        /// Writer protocol; when the factory chose none it is null, and every Write returns false.
        /// </summary>
        USBWrite usbw;

        public USB(USBRead usbr, USBWrite usbw)
        {
            this.usbr = usbr;
            this.usbw = usbw;
        }


        /// <summary>
        /// Reader-only factory: the NULL write code yields a null writer, so Write on the result
        /// always returns false.
        /// </summary>
        public static USB Create(USBR_367303 ID_R)
        {
            return Create(ID_R, USBW_367303.NULL);
        }

        /// <summary>
        /// Two-stage switch. Each read case stores its reader and jumps with goto case to the NULL
        /// case, where the write switch runs. Each write case stores its writer and jumps to its
        /// own NULL case, which returns the pair. For example, Create(ReadSM, WriteSM) gives a
        /// Protrol367303_ReadSMData reader and a Protrol367303_WriteSMData writer.
        /// Create(USBR_367303.NULL, WriteByte) gives a null reader and a Protrol367303_WriteCMD
        /// writer.
        /// </summary>
        public static USB Create(USBR_367303 ID_R, USBW_367303 ID_W)
        {
            USBRead usbr_ = null;
            USBWrite usbw_ = null;
            switch (ID_R)
            {
                case USBR_367303.ReadControl:
                    usbr_ = new Protrol367303_ReadControlCMD();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadSM:
                    usbr_ = new Protrol367303_ReadSMData();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadByte:
                    usbr_ = new Protrol367303_ReadCMD();
                    goto case USBR_367303.NULL;
                case USBR_367303.RWConsAtom:
                    usbr_ = new Protrol367303_AtomReadWriteControlStatus();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadMultiByte:
                    usbr_ = new Protrol367303_ReadMultiByte();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadMultiByteNoInc:
                    usbr_ = new Protrol367303_ReadMultiByteNoInc();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadInt32:
                    usbr_ = new Protrol367303_ReadInt32();
                    goto case USBR_367303.NULL;
                case USBR_367303.WriteMultiReadMulti:
                    usbr_ = new Protrol367303_WriteMultiReadMulti();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadFlashClass:
                    usbr_ = new Protrol367303_ReadFlashClass();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadFlashValue:
                    usbr_ = new Protrol367303_ReadFlashValue();
                    goto case USBR_367303.NULL;
                case USBR_367303.ReadBackUp:
                    // This backup reader class is the one protocol type shared with the 309
                    // factory.
                    usbr_ = new Protrol36730X_ReadBackUp();
                    goto case USBR_367303.NULL;

                // A read code without a case throws before the write code is looked at, so a bad
                // read code is reported even when the write code is valid.
                default:
                    throw new Exception("Wrong 303&305&306 USBRead Code!");

                case USBR_367303.NULL:


                    // Keeps usbw_ null for the NULL write code, which falls straight through to
                    // the return.
                    usbw_ = null;
                    switch (ID_W)
                    {
                        case USBW_367303.WriteSM:
                            usbw_=new Protrol367303_WriteSMData();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteControl:
                            usbw_=new Protrol367303_WriteControl();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteByte:
                            usbw_=new Protrol367303_WriteCMD();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteMultiByte:
                            usbw_ = new Protrol367303_WriteMultiByte();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteMultiByteNoInc:
                            usbw_ = new Protrol367303_WriteMultiByteNoInc();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteMultiByteNoCRC:
                            usbw_=new Protrol367303_WriteMultiByteNoCRC();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteMultiByteNoCheckSum:
                            usbw_ = new Protrol367303_WriteMultiByte_NoCheckSum();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteMultiByteSep:
                            usbw_ = new Protrol367303_WriteMultiByteSep();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteFlashClass:
                            usbw_ = new Protrol367303_WriteFlashClass();
                            goto case USBW_367303.NULL;

                        case USBW_367303.WriteFlashValue:
                            usbw_ = new Protrol367303_WriteFlashValue();
                            goto case USBW_367303.NULL;

                        // An unknown write code throws even though a reader may already have been
                        // built; that reader is discarded with the exception.
                        default:
                            throw new Exception("Wrong 303&305&306 USBWrite Code!");

                        case USBW_367303.NULL:
                            // Single exit of the method: every valid path ends here after both
                            // switches, which is why the outer switch needs no trailing return.
                            return new USB( usbr_, usbw_);

                    }
                

            }
        }

        /// <summary>
        /// Reader-only factory for the 309 codes; the NULL write code gives a null writer.
        /// </summary>
        public static USB Create(USBR_367309 ID_R)
        {
            return Create(ID_R, USBW_367309.NULL);
        }

        /// <summary>
        /// Mirrors the 303/305/306 factory case by case, with the 309 protocol classes and the same
        /// goto-based flow. ReadBackUp again maps to Protrol36730X_ReadBackUp.
        /// </summary>
        public static USB Create( USBR_367309 ID_R, USBW_367309 ID_W)
        {
            USBRead usbr_ = null;
            USBWrite usbw_ = null;

            switch (ID_R)
            {
                case USBR_367309.ReadControl:
                    usbr_ = new Protrol367309_ReadControlCMD();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadSM:
                    usbr_ = new Protrol367309_ReadSMData();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadByte:
                    usbr_ = new Protrol367309_ReadCMD();
                    goto case USBR_367309.NULL;

                case USBR_367309.RWConsAtom:
                    usbr_ = new Protrol367309_AtomReadWriteControlStatus();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadMultiByte:
                    usbr_ = new Protrol367309_ReadMultiByte();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadMultiByteNoInc:
                    usbr_ = new Protrol367309_ReadMultiByteNoInc();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadInt32:
                    usbr_ = new Protrol367309_ReadInt32();
                    goto case USBR_367309.NULL;

                case USBR_367309.WriteMultiReadMulti:
                    usbr_ = new Protrol367309_WriteMultiReadMulti();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadFlashClass:
                    usbr_ = new Protrol367309_ReadFlashClass();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadFlashValue:
                    usbr_ = new Protrol367309_ReadFlashValue();
                    goto case USBR_367309.NULL;

                case USBR_367309.ReadBackUp:
                    usbr_ = new Protrol36730X_ReadBackUp();
                    goto case USBR_367309.NULL;

                default:
                    // Unknown read codes throw here with a 309-specific message, before the write
                    // code is checked.
                    throw new Exception("Wrong 309 USBRead Code!");

                case USBR_367309.NULL:


                    usbw_ = null;
                    switch (ID_W)
                    {
                        case USBW_367309.WriteSM:
                            usbw_ = new Protrol367309_WriteSMData();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteControl:
                            usbw_ = new Protrol367309_WriteControl();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteByte:
                            usbw_ = new Protrol367309_WriteCMD();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteMultiByte:
                            usbw_ = new Protrol367309_WriteMultiByte();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteMultiByteNoInc:
                            usbw_ = new Protrol367309_WriteMultiByteNoInc();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteMultiByteNoCRC:
                            usbw_ = new Protrol367309_WriteMultiByteNoCRC();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteMultiByteNoCheckSum:
                            usbw_ = new Protrol367309_WriteMultiByte_NoCheckSum();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteMultiByteSep:
                            usbw_ = new Protrol367309_WriteMultiByteSep();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteFlashClass:
                            usbw_ = new Protrol367309_WriteFlashClass();
                            goto case USBW_367309.NULL;

                        case USBW_367309.WriteFlashValue:
                            usbw_ = new Protrol367309_WriteFlashValue();
                            goto case USBW_367309.NULL;

                        default:
                            // Unknown write codes throw with a 309-specific message, discarding
                            // any reader already built.
                            throw new Exception("Wrong 309 USBWrite Code!");


                        case USBW_367309.NULL:
                            return new USB(usbr_, usbw_);
                    }
                   

            }

        }



        /// <summary>
        /// Builds a write-only command for a calibration code; the reader is never set, so Read on
        /// the result returns false. The chip selection picks the table: SH367303, SH367305 and
        /// SH367306 share one, and SH367309 has a smaller one. Any other SelectIC value skips both
        /// tables and returns an instance whose Read and Write both return false.
        /// </summary>
        public static USB Create(DataStruct.CaliCMD ID_Cali,SelectIC id)
        {
            USBRead usbr_ = null;
            USBWrite usbw_ = null;
            if (id == SelectIC.SH367303 ||id == SelectIC.SH367305 || id == SelectIC.SH367306)
            {
                switch (ID_Cali)
                {
                    // CaliCMD.NULL is accepted and leaves the writer null instead of throwing.
                    case DataStruct.CaliCMD.NULL:
                        break;
                    case DataStruct.CaliCMD.CaliBOR:
                        usbw_ = new Protrol367303_CalibrateBoardOffset();
                        break;
                    case DataStruct.CaliCMD.CaliZeroCur1:
                        usbw_ = new Protrol367303_CalibrateZeroCurrent1();
                        break;
                    case DataStruct.CaliCMD.CaliZeroCur2:
                        usbw_ = new Protrol367303_CalibrateZeroCurrent2();
                        break;
                    case DataStruct.CaliCMD.CaliCUR1Int16:
                        usbw_ = new Protrol367303_CalibrateCurrent1Int16();
                        break;
                    case DataStruct.CaliCMD.CaliCUR2Int16:
                        usbw_ = new Protrol367303_CalibrateCurrent2Int16();
                        break;
                    case DataStruct.CaliCMD.CaliCUR1:
                        usbw_ = new Protrol367303_CalibrateCurrent1();
                        break;
                    case DataStruct.CaliCMD.CaliCUR2:
                        usbw_ = new Protrol367303_CalibrateCurrent2();
                        break;
                    case DataStruct.CaliCMD.CaliVOLTotal:
                        usbw_ = new Protrol367303_CalibrateVoltage();
                        break;
                    case DataStruct.CaliCMD.CaliCellVolt:
                        usbw_ = new Protrol367303_CalibrateCellVolt();
                        break;
                    case DataStruct.CaliCMD.CaliTemp1:
                        usbw_ = new Protrol367303_CalibrateExtTemper1();
                        break;
                    case DataStruct.CaliCMD.CaliTemp2:
                        usbw_ = new Protrol367303_CalibrateExtTemper2();
                        break;
                    case DataStruct.CaliCMD.CaliVOL1:
                        usbw_ = new Protrol367303_CalibrateVoltage1();
                        break;
                    case DataStruct.CaliCMD.CaliVOL2:
                        usbw_ = new Protrol367303_CalibrateVoltage2();
                        break;
                    case DataStruct.CaliCMD.CaliVOL3:
                        usbw_ = new Protrol367303_CalibrateVoltage3();
                        break;
                    case DataStruct.CaliCMD.CaliVOL4:
                        usbw_ = new Protrol367303_CalibrateVoltage4();
                        break;
                    case DataStruct.CaliCMD.CaliVOL5:
                        usbw_ = new Protrol367303_CalibrateVoltage5();
                        break;
                    case DataStruct.CaliCMD.CaliVOL6:
                        usbw_ = new Protrol367303_CalibrateVoltage6();
                        break;
                    case DataStruct.CaliCMD.CaliVOL7:
                        usbw_ = new Protrol367303_CalibrateVoltage7();
                        break;
                    case DataStruct.CaliCMD.CaliVOL8:
                        usbw_ = new Protrol367303_CalibrateVoltage8();
                        break;
                    case DataStruct.CaliCMD.CaliVOL9:
                        usbw_ = new Protrol367303_CalibrateVoltage9();
                        break;
                    case DataStruct.CaliCMD.CaliVOL10:
                        usbw_ = new Protrol367303_CalibrateVoltage10();
                        break;
                    case DataStruct.CaliCMD.CaliRTC:
                        usbw_ = new Protrol367303_CalibrateRTC();
                        break;
                    // A code not listed throws, for example CaliTemp3, which only the 309 table
                    // handles.
                    default:
                        throw new Exception("Wrong 303&305&306 USBCali Code!");

                }
            }

            // The 309 table has single zero-current and current codes plus a third temperature
            // sensor. Codes such as CaliCUR2, CaliCellVolt or CaliVOL1 hit the default and throw.
            if (id == SelectIC.SH367309)
            {
                switch (ID_Cali)
                {
                    case DataStruct.CaliCMD.NULL:
                        break;
                    case DataStruct.CaliCMD.CaliBOR:
                        usbw_ = new Protrol367309_CalibrateBoardOffset();
                        break;
                    case DataStruct.CaliCMD.CaliZeroCur1:
                        usbw_ = new Protrol367309_CalibrateZeroCurrent();
                        break;
                    case DataStruct.CaliCMD.CaliCUR1:
                        usbw_ = new Protrol367309_CalibrateCurrent();
                        break;
                    case DataStruct.CaliCMD.CaliVOLTotal:
                        usbw_ = new Protrol367309_CalibrateVoltage();
                        break;
                    case DataStruct.CaliCMD.CaliTemp1:
                        usbw_ = new Protrol367309_CalibrateExtTemper1();
                        break;
                    case DataStruct.CaliCMD.CaliTemp2:
                        usbw_ = new Protrol367309_CalibrateExtTemper2();
                        break;
                    case DataStruct.CaliCMD.CaliTemp3:
                        usbw_ = new Protrol367309_CalibrateExtTemper3();
                        break;
                    case DataStruct.CaliCMD.CaliRTC:
                        usbw_ = new Protrol367309_CalibrateRTC();
                        break;
                    default:
                        throw new Exception("Wrong 309 USBCali Code!");

                }
            }
            // Reached on every non-throwing path, including an unsupported chip where both
            // protocol objects stay null.
            return new USB(usbr_, usbw_);

        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits in order. A missing reader, a channel not in the
        /// registry or a null entry each return false before DoCommand runs. Only then does the
        /// reader drive the channel's transport, so a false result does not tell the caller which
        /// step failed.
        /// </summary>
        public bool Read(int ChanIndex, ushort command, ref byte data) { return usbr != null && m_usb.Keys.Contains(ChanIndex) && m_usb[ChanIndex] != null && usbr.DoCommand(m_usb[ChanIndex], command, ref data); }

        /// <summary>
        /// Same guard chain; the reader decides what to fill into data, with no command code given.
        /// </summary>
        public bool Read(int ChanIndex,  ref byte[] data) { return usbr != null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbr.DoCommand(m_usb[ChanIndex], ref data); }

        public bool Read(int ChanIndex, ushort command, ref byte[] data) { return usbr != null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbr.DoCommand( m_usb[ChanIndex], command, ref data); }

        /// <summary>
        /// Class-based read: classNo, readLen and startIndex pass through unchanged for the reader
        /// to frame.
        /// </summary>
        public bool Read(int ChanIndex, byte classNo, byte readLen, byte startIndex, ref byte[] data) { return usbr!=null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbr.DoCommand( m_usb[ChanIndex], classNo, readLen, startIndex, ref data); }

        /// <summary>
        /// Raw command bytes go to the reader as given, after the same guard chain.
        /// </summary>
        public bool Read(int ChanIndex, byte[] command, ref byte[] data) { return usbr != null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbr.DoCommand( m_usb[ChanIndex], command, ref data); }

        /// <summary>
        /// The write side uses the same guard chain against usbw, so a reader-only instance returns
        /// false here.
        /// </summary>
        public bool Write(int ChanIndex, ushort command, byte data) { return usbw != null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbw.DoCommand(m_usb[ChanIndex], command, data); }

        public bool Write(int ChanIndex, ushort command, byte[] data) { return usbw != null && m_usb.Keys.Contains(ChanIndex) && m_usb[ChanIndex] != null && usbw.DoCommand(m_usb[ChanIndex], command, data); }

        /// <summary>
        /// data is handed on by ref to fit the writer's DoCommand signature. Because the parameter
        /// holds its own copy of the reference, the caller does not see a reassignment inside
        /// DoCommand, though writes into the array's elements do reach it.
        /// </summary>
        public bool Write(int ChanIndex, byte classNo, byte readLen, byte startIndex, byte[] data) { return usbw!=null && m_usb.Keys.Contains( ChanIndex) && m_usb[ChanIndex] != null && usbw.DoCommand(m_usb[ChanIndex], classNo, readLen, startIndex, ref data); }


        /// <summary>
        /// Overloads without a channel bind to USBChan at call time, so changing the default
        /// channel redirects later calls on the same instance.
        /// </summary>
        public bool Read(ushort command, ref byte data) { return Read(USBChan, command, ref data); }

        public bool Read(ref byte[] data) { return Read(USBChan, ref data); }

        public bool Read(ushort command, ref byte[] data) { return Read(USBChan, command, ref data); }

        public bool Read(byte classNo, byte readLen, byte startIndex, ref byte[] data) { return Read(USBChan, classNo, readLen, startIndex, ref data); }

        public bool Write(ushort command, byte data) { return Write(USBChan, command, data); }

        /// <summary>
        /// The byte command is widened to ushort, so 0x12 goes out as command 0x0012.
        /// </summary>
        public bool Write(byte command, byte[] data) { return Write(USBChan, (ushort)command, data); }

        /// <summary>
        /// Forwards classNo, readLen and startIndex to the channel overload for USBChan.
        /// </summary>
        public bool Write(byte classNo, byte readLen, byte length, byte startIndex, byte[] data) { return Write(USBChan, classNo, readLen, startIndex, data); }


        /// <summary>
        /// Uses usbhub, which is set only as a side effect of a HUB_ helper finding a hub; until
        /// then this returns false. It then calls SetHUB_TWIADR with sub channel 0 and the value 22
        /// on whichever hub was found last, not on USBChan's entry.
        /// </summary>
        public static bool TestInterface()
        {
            if (usbhub == null)
                return false;
            return usbhub.SetHUB_TWIADR(0, 22);
        }
        /// <summary>
        /// Shared by all HUB_ helpers and TestInterface. Each helper overwrites it with the hub it
        /// just looked up, so the last successful lookup wins.
        /// </summary>
        private static IHUB usbhub;
        /// <summary>
        /// Gets the hub status.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns></returns>
        public static bool HUB_GetStatus( int channel)
        {
            // GetUSB returns null for an unknown channel, and null is not IHUB. Unknown channels
            // and non-hub transports both return false and leave usbhub unchanged.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            // The hub is addressed by the entry's own USBSubChannel, not by the channel index
            // passed in.
            return usbhub.GetHUB_Status(usb.USBSubChannel);
        }
        /// <summary>
        /// Gets the hub selection CRC.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="CRC1">The CRC1.</param>
        /// <returns></returns>
        public static bool HUB_GetSelectionCRC( int channel, out uint CRC1)
        {
            // The out parameter must be assigned on every path, so it is preset before the early
            // false return; callers see 0xFFFFFFFF when no hub was found.
            CRC1 = 0xFFFFFFFF;
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.GetHUB_SelectionCRC(usb.USBSubChannel,out CRC1);
        }
        /// <summary>
        /// Sets the hub selection list.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="cmd">The command.</param>
        /// <param name="isChosen">if set to <c>true</c> [is chosen].</param>
        /// <param name="bufferOffset">The buffer offset.</param>
        /// <returns></returns>
        public static bool HUB_SetSelectionList( int channel, uint cmd, bool isChosen, ushort bufferOffset)
        {
            // Same lookup and caching pattern as HUB_GetStatus; cmd, isChosen and bufferOffset
            // pass through unchanged.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.SetHUB_SelectionList(usb.USBSubChannel, cmd, isChosen, bufferOffset);
        }
        /// <summary>
        /// Sets the hub channel onoff.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="isOpen">if set to <c>true</c> [is open].</param>
        /// <returns></returns>
        public static bool HUB_SetChannelOnoff( int channel, bool isOpen)
        {
            // Same lookup and caching pattern; isOpen is forwarded as given for this entry's sub
            // channel.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.SetHUB_ChannelOnoff(usb.USBSubChannel, isOpen);
        }
        /// <summary>
        /// Sets the hub address.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="twiadr">The twiadr.</param>
        /// <returns></returns>
        public static bool HUB_SetTWIADR( int channel,  byte twiadr)
        {
            // Same call as in TestInterface, but aimed at the given channel's sub channel and with
            // the caller's twiadr.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.SetHUB_TWIADR(usb.USBSubChannel, twiadr);
        }
        /// <summary>
        /// Sets the hub COM mode.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="mod1">The mod1.</param>
        /// <returns></returns>
        public static bool HUB_SetCOMMode( int channel, MODBUS mod1)
        {
            // Same lookup and caching pattern; the bus mode mod1 is forwarded to the hub for this
            // sub channel.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.SetHUB_COMMode(usb.USBSubChannel, mod1);

        }
        /// <summary>
        /// Gets the hub selection buffer.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="addr">The addr.</param>
        /// <param name="buf">The buf.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="len">The length.</param>
        /// <returns></returns>
        public static bool HUB_GetSelectionBuffer( int channel, int addr, ref bool[] buf, int offset, int len)
        {
            // buf is passed by ref, so the hub may fill it or replace the array. addr, offset and
            // len are forwarded as given, with no bounds check here.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.GetHUB_SelectionBuffer(usb.USBSubChannel, addr, ref buf, offset, len);
        }
        /// <summary>
        /// Gets the hub channel buffer.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="addr">The addr.</param>
        /// <param name="buf">The buf.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="len">The length.</param>
        /// <returns></returns>
        public static bool HUB_GetChanBuffer( int channel, int addr, ref byte[] buf, int offset, int len)
        {
            // Byte-buffer counterpart of HUB_GetSelectionBuffer, with the same lookup, caching and
            // pass-through of addr, offset and len.
            USB_Base usb = GetUSB(channel);
            if (usb is IHUB)
                usbhub = usb as IHUB;
            else
                return false;
            return usbhub.GetHUB_ChanBuffer(usb.USBSubChannel, addr, ref buf, offset, len);

        }
    }
}
