/*
 * Sends a byte array to one command of the device in a single locked step: take the USB lock,
 * check the link with LinkDrive.DoCommand, then write the bytes with WriteMultiByte_CmdInc. Each
 * failure maps to its own USBStateCode, and the finally block unlocks unless taking the lock
 * failed. The 367309 class inherits this unchanged.
 */
using Fennovel.BP.USBCOM.Adapter;

namespace Fennovel.BP.USBCOM.Protrol
{
    internal class Protrol367303_WriteCalibrate : USBWrite
    {
        public override USBStateCode DoCommand1<T>(T t, byte command, byte[] data)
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
                else if (!t.WriteMultiByte_CmdInc(command, data))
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

    internal class Protrol367309_WriteCalibrate : Protrol367303_WriteCalibrate
    {
    }
}
