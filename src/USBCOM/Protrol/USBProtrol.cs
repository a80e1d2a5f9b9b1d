/*
 * Base types for the USB read and write protocols, plus the factories that pick one. A concrete
 * protocol overrides only the DoCommand1 forms it serves, and every other form returns
 * USBStateCode.Undefined. Callers go through DoCommand, which passes the transport as USB_Base and
 * turns the state code into a bool that is true only for OK. Create maps each ProtR or ProtW id of
 * the 367303 or 367309 set to a new protocol object and throws on any other value. LinkDrive
 * forwards to the transport's own LinkDrive before a transfer.
 */
using System;

namespace Fennovel.BP.USBCOM.Protrol
{
    #region 协议基类
    /// <summary>
    /// Base of the read protocols. Each protocol overrides the DoCommand1 forms it serves; the
    /// others report Undefined. DoCommand is what USB calls with the channel's transport.
    /// </summary>
    internal abstract class USBRead
    {
        /// <summary>
        /// A form that a subclass does not override answers Undefined, so DoCommand reports false
        /// for it, exactly as it does for a failed transfer.
        /// </summary>
        public virtual USBStateCode DoCommand1<T>(T t, ushort command, ref byte data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, ushort command, ref byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, ref byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        /// <summary>
        /// classNo, readLen and startIndex pass through unchanged; what they mean is up to the
        /// subclass that overrides this form.
        /// </summary>
        public virtual USBStateCode DoCommand1<T>(T t, byte classNo, byte readLen, byte startIndex, ref byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, byte[] command, ref byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        /// <summary>
        /// Each wrapper calls the DoCommand1 form with the same parameter list, with T bound to
        /// USB_Base. Any state other than OK becomes false, so the caller cannot tell Undefined
        /// from a transfer error.
        /// </summary>
        public bool DoCommand(USB_Base usb, ushort command, ref byte data)
        {
            return DoCommand1(usb, command, ref data) == USBStateCode.OK;
        }

        /// <summary>
        /// data is passed by ref, so an override can replace the whole array and the caller sees
        /// the new one.
        /// </summary>
        public bool DoCommand(USB_Base usb, ref byte[] data)
        {
            return DoCommand1(usb, ref data) == USBStateCode.OK;
        }

        public bool DoCommand(USB_Base usb, ushort command, ref byte[] data)
        {
            return DoCommand1(usb, command, ref data) == USBStateCode.OK;
        }

        public bool DoCommand(USB_Base usb, byte classNo, byte readLen, byte startIndex, ref byte[] data)
        {
            return DoCommand1(usb, classNo, readLen, startIndex, ref data) == USBStateCode.OK;
        }

        public bool DoCommand(USB_Base usb, byte[] command, ref byte[] data)
        {
            return DoCommand1(usb, command, ref data) == USBStateCode.OK;
        }

        /// <summary>
        /// Builds the protocol class of the same name.
        /// </summary>
        public static USBRead Create(ProtR_367303 id)
        {
            // The switch either returns a new object or throws, so callers never receive null. A
            // cast number that matches no case ends in the exception.
            switch (id)
            {
                case ProtR_367303.ReadSM: return new Protrol367303_ReadSMData();
                case ProtR_367303.ReadControl: return new Protrol367303_ReadControlCMD();
                case ProtR_367303.ReadConStatus: return new Protrol367303_ReadControlStatus();
                case ProtR_367303.ReadWorkS: return new Protrol367303_ReadWorkStatus();
                case ProtR_367303.ReadCMD: return new Protrol367303_ReadCMD();
                case ProtR_367303.ReadMultiByte: return new Protrol367303_ReadMultiByte();
                case ProtR_367303.WriteMultiReadMulti: return new Protrol367303_WriteMultiReadMulti();
                default: throw new Exception("Wrong 303&305&306 ProtRead Code!");
            }
        }

        /// <summary>
        /// The two id enums are separate types, so overload resolution picks this factory from the
        /// type of the id alone.
        /// </summary>
        public static USBRead Create(ProtR_367309 id)
        {
            switch (id)
            {
                case ProtR_367309.ReadSM: return new Protrol367309_ReadSMData();
                case ProtR_367309.ReadControl: return new Protrol367309_ReadControlCMD();
                case ProtR_367309.ReadConStatus: return new Protrol367309_ReadControlStatus();
                case ProtR_367309.ReadWorkS: return new Protrol367309_ReadWorkStatus();
                case ProtR_367309.ReadCMD: return new Protrol367309_ReadCMD();
                case ProtR_367309.ReadMultiByte: return new Protrol367309_ReadMultiByte();
                case ProtR_367309.WriteMultiReadMulti: return new Protrol367309_WriteMultiReadMulti();
                default: throw new Exception("Wrong 309 ProtRead Code!");
            }
        }
    }

    /// <summary>
    /// Base of the write protocols, in the same way as USBRead.
    /// </summary>
    internal abstract class USBWrite
    {
        /// <summary>
        /// The write forms take data by value, except the class-number form, which takes it by ref
        /// like the read side.
        /// </summary>
        public virtual USBStateCode DoCommand1<T>(T t, ushort command, byte data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, ushort command, byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        /// <summary>
        /// No DoCommand wrapper calls this form or the byte[]-only form below, so they are reached
        /// only through DoCommand1 directly.
        /// </summary>
        public virtual USBStateCode DoCommand1<T>(T t, byte command, byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, byte[] command) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public virtual USBStateCode DoCommand1<T>(T t, byte classNo, byte len, byte startIndex, ref byte[] data) where T : IUSB
        {
            return USBStateCode.Undefined;
        }

        public bool DoCommand(USB_Base usb, ushort command, byte data)
        {
            return DoCommand1(usb, command, data) == USBStateCode.OK;
        }

        public bool DoCommand(USB_Base usb, ushort command, byte[] data)
        {
            return DoCommand1(usb, command, data) == USBStateCode.OK;
        }

        /// <summary>
        /// The value named readLen here goes into the override's len parameter.
        /// </summary>
        public bool DoCommand(USB_Base usb, byte classNo, byte readLen, byte startIndex, ref byte[] data)
        {
            return DoCommand1(usb, classNo, readLen, startIndex, ref data) == USBStateCode.OK;
        }

        /// <summary>
        /// Builds the protocol class of the same name.
        /// </summary>
        public static USBWrite Create(ProtW_367303 id)
        {
            // Each call builds a fresh instance; no protocol object is cached or shared between
            // calls.
            switch (id)
            {
                case ProtW_367303.WriteSM: return new Protrol367303_WriteSMData();
                case ProtW_367303.WriteControl: return new Protrol367303_WriteControl();
                case ProtW_367303.WriteCMD: return new Protrol367303_WriteCMD();
                case ProtW_367303.WriteMultiByte: return new Protrol367303_WriteMultiByte();
                case ProtW_367303.WriteCalibreate: return new Protrol367303_WriteCalibrate();
                case ProtW_367303.WriteMultiByteNoCRC: return new Protrol367303_WriteMultiByteNoCRC();
                default: throw new Exception("Wrong 303&305&306 ProtWrite Code!");
            }
        }

        public static USBWrite Create(ProtW_367309 id)
        {
            switch (id)
            {
                case ProtW_367309.WriteSM: return new Protrol367309_WriteSMData();
                case ProtW_367309.WriteControl: return new Protrol367309_WriteControl();
                case ProtW_367309.WriteCMD: return new Protrol367309_WriteCMD();
                case ProtW_367309.WriteMultiByte: return new Protrol367309_WriteMultiByte();
                case ProtW_367309.WriteCalibreate: return new Protrol367309_WriteCalibrate();
                case ProtW_367309.WriteMultiByteNoCRC: return new Protrol367309_WriteMultiByteNoCRC();
                default: throw new Exception("Wrong 309 ProtWrite Code!");
            }
        }
    }

    /// <summary>
    /// Links the transport (opens its port) before a transfer.
    /// </summary>
    internal static class LinkDrive
    {
        /// <summary>
        /// Returns whatever the transport's LinkDrive reports, and adds no retry or check of its
        /// own.
        /// </summary>
        public static bool DoCommand<T>(T t) where T : IUSB
        {
            return t.LinkDrive();
        }
    }
    #endregion
}

// The protocol files import this namespace; no adapter type lives in it here (the USB hub
// adapters need a device driver that this program does not hold).
namespace Fennovel.BP.USBCOM.Adapter
{
}
