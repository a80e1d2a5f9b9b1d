/*
 * Declares IUSB, the device-access contract. It covers opening and linking, locking and unlocking,
 * and single, dual and multi-byte reads and writes. Every member except test reports success as a
 * bool. USBStateCode supplies the status values.
 */
using System;
using System.Windows.Forms;


using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;


namespace Fennovel.BP.USBCOM
{
    #region USB交互模块-接口定义
    /// <summary>
    /// 通用USB读写方法，实际有只读与只写和读写三种.
    /// </summary>
    internal interface IUSB
    {
        
        #region for test development.
        void test();//For Dev Use

        #endregion
        #region 打开与否
        bool OpenDevice();
        bool LinkDrive();
        #endregion
        #region usb 读写锁定处理------------------------------------------------
        bool LockUSB();
        bool UnlockUSB();
        /// <summary>
        /// Obtained Data is twi7adr.
        /// </summary>
        /// <param name="twiadr"></param>
        /// <returns></returns>
        bool GetTWIADR(out byte twiadr);
        #endregion
        #region 可选择的读写方法-----------------------------------------------
        //SingleByte
        bool WriteSingleByte(byte Command, byte Data);
        /// <summary>
        /// Reads return data through ref parameters, so the caller supplies the variable or array
        /// that receives the result.
        /// </summary>
        bool ReadSingleByte(byte Command, ref byte Data);
        //DualBytes
        bool WriteDualByte(byte Command, byte[] Data);
        bool ReadDualByte(byte Command, ref byte[] Data);
        //MultiBytes
        bool WriteMultiByte_CmdInc(byte Command, byte[] Data);
        bool WriteMultiByte_NoInc(byte Command, byte[] Data);
        bool WriteMultiByte_NoCRC(byte Command, byte[] Data);
        bool WriteMultiByte_NoCheckSum(byte Command, byte[] Data);
        bool WriteMultiByte_Speical(byte Command, byte[] Data);
        bool WriteMultiByte_CRC(byte Command, byte[] Data);
        bool ReadMultiByte_CmdInc(byte Command, ref byte[] Data);
        bool ReadMultiByte_NoInc(byte Command, ref byte[] Data);
        bool ReadMultiByte_NoCRC(byte Command, ref byte[] Data);
        bool ReadMultiByte_Speical(byte Command, ref byte[] Data);
        /// <summary>
        /// Takes the command as a byte array rather than a single byte and returns the reply
        /// through the ref array.
        /// </summary>
        bool WriteMultiReadMulti(byte[] Command, ref byte[] Data);

        #endregion
    }
    #endregion
    /// <summary>
    /// Values run from OK 0 to ICRespondErr 6 in order rather than as single bits, so in bitwise
    /// terms LinkErr (3) equals Undefined | EnterLockErr.
    /// </summary>
    [Flags]
    internal enum USBStateCode
    {
        OK,Undefined,EnterLockErr,LinkErr,ReadErr,WriteErr,ICRespondErr
    }
}
