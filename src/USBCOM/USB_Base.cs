using System;
using Fennovel.BP.USBCOM.Modbus;
using Fennovel.BP.USBCOM.UART;

namespace Fennovel.BP.USBCOM
{
    #region USB交互模块-传输基类
    /// <summary>
    /// One transport per channel. It keeps the device address, the status text and the adapter
    /// data; the transfers themselves belong to the subclass (UART_SH367303 for a serial port).
    /// </summary>
    internal abstract class USB_Base : IUSB
    {
        private byte m_twiadr;
        private string m_usbStatus = StatusBar_Info.USB_DISCONNECTED;
        protected readonly int m_index;
        protected ushort m_pid;

        protected USB_Base()
        {
        }

        protected USB_Base(int index, ushort PID)
        {
            m_index = index;
            m_pid = PID;
        }

        /// <summary>
        /// Builds the transport of one channel. Only the serial-port adapter (UARTPorts with the
        /// UART bus) has a driver here; the USB hub adapters need a device API that this program
        /// does not hold.
        /// </summary>
        public static USB_Base Create(HUBType hubType, MODBUS modbus, int index, int subIndex)
        {
            if (hubType == HUBType.UARTPorts && modbus == MODBUS.UARTMODE)
            {
                USB_Base usb = new UART_SH367303(index);
                usb.USBSubChannel = subIndex;
                // The serial line carries the chip's own ISP frames.
                usb.CanIAP = true;
                return usb;
            }
            throw new NotSupportedException("No driver for " + hubType + "/" + modbus + "!");
        }

        #region 适配器信息
        /// <summary>
        /// Set by Create for the adapters that can update the chip's firmware (IAP) or their own
        /// (DFU).
        /// </summary>
        public bool CanIAP { get; private set; }

        public bool CanDFU { get; private set; }

        public bool SetPID(ushort pid)
        {
            m_pid = pid;
            return true;
        }

        public string USBStatus
        {
            get { return m_usbStatus; }
        }

        public int USBSubChannel { get; private set; }

        protected void SetUSBStatus(string status)
        {
            m_usbStatus = status;
        }

        protected void SetTWIADR(byte twiadr)
        {
            m_twiadr = twiadr;
        }

        public bool GetTWIADR(out byte twiadr)
        {
            twiadr = m_twiadr;
            return true;
        }
        #endregion

        #region IUSB
        public virtual void test()
        {
        }

        public virtual bool OpenDevice()
        {
            return LinkDrive();
        }

        public abstract bool LinkDrive();
        public abstract bool LockUSB();
        public abstract bool UnlockUSB();
        public abstract bool WriteSingleByte(byte Command, byte Data);
        public abstract bool ReadSingleByte(byte Command, ref byte Data);
        public abstract bool WriteDualByte(byte Command, byte[] Data);
        public abstract bool ReadDualByte(byte Command, ref byte[] Data);
        public abstract bool WriteMultiByte_CmdInc(byte Command, byte[] Data);
        public abstract bool WriteMultiByte_NoInc(byte Command, byte[] Data);
        public abstract bool WriteMultiByte_NoCRC(byte Command, byte[] Data);
        public abstract bool WriteMultiByte_NoCheckSum(byte Command, byte[] Data);
        public abstract bool WriteMultiByte_Speical(byte Command, byte[] Data);
        public abstract bool WriteMultiByte_CRC(byte Command, byte[] Data);
        public abstract bool ReadMultiByte_CmdInc(byte Command, ref byte[] Data);
        public abstract bool ReadMultiByte_NoInc(byte Command, ref byte[] Data);
        public abstract bool ReadMultiByte_NoCRC(byte Command, ref byte[] Data);
        public abstract bool WriteMultiReadMulti(byte[] Command, ref byte[] Data);

        /// <summary>
        /// The special read has the frame of the incrementing read.
        /// </summary>
        public virtual bool ReadMultiByte_Speical(byte Command, ref byte[] Data)
        {
            return ReadMultiByte_CmdInc(Command, ref Data);
        }
        #endregion
    }
    #endregion
}
