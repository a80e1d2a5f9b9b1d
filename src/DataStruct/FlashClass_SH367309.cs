/*
 * Builds the flash class dictionary for the SH367309 device from six parameter classes, each read
 * and written through the SH367309 USB flash-class handlers.
 */
using System;

namespace Fennovel.BP.DataStruct
{
    class FlashClass_SH367309 : FlashClass
    {
        #region Factory
        /// <summary>
        /// Nonparametric constructor for building the class dictionary.
        /// </summary>
        public FlashClass_SH367309()
        {
            Factory();
        }

        private static readonly byte[] CheckSum_ClassArray =
        {
            0x02, 0x22, 0x24, 0x31, 0x38, 0x40, 0x44, 0x51, 0x6B,
            0x70, 0x30, 0x3A, 0x42, 0x27, 0x7B, 0x7C, 0x7D, 0x7E, 0x7F
        };

        private static FlashClassItem Create(String className, ushort classID, ushort classLen)
        {
            // Binds a class to the SH367309 read and write handlers; the class ID and length pass
            // through unchanged.
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_367309.ReadFlashClass, USBW_367309.WriteFlashClass));
        }

        private static FlashClassItem Create(String className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, Int32[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }
        /// <summary>
        /// Each dictionary key equals the class ID; registration order differs from ID order, with
        /// class 8 added before 3.
        /// </summary>
        public static void Factory()
        {
            AddClass(0, Create("SysPara", 0, 49));
            AddClass(1, Create("SysInfo", 1, 49));
            AddClass(2, Create("ChgPara", 2, 5));
            AddClass(8, Create("BalPara", 8, 7));
            AddClass(3, Create("DsgPara", 3, 3));
            AddClass(11, Create("CaliPara", 11, 12));
        }
        #endregion
    }
}
