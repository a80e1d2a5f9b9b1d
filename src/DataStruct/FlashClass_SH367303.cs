/*
 * Builds the flash class dictionary for the SH367303 device: ten parameter classes read and
 * written over USB, five sealed classes holding masked bytes in shuffled order, and eight unsealed
 * classes laid out by chip address. Each sealed byte maps through a shuffle table to one chip
 * address inside an unsealed class, and the unseal and seal hooks convert between the two views
 * with XOR. The after-write hook computes a checksum over a fixed list of classes and compares it
 * with the value the chip reports after a reset sequence. Factory registers both the classes and
 * these hooks, so it must run before any hook is used.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.DataStruct
{
    class FlashClass_SH367303 : FlashClass
    {
        /// <summary>
        /// Class IDs folded into the after-write checksum, in this order; the order changes the CRC
        /// but not the byte sum.
        /// </summary>
        private static readonly byte[] CheckSum_ClassArray =
        {
            0x02, 0x22, 0x24, 0x31, 0x38, 0x40, 0x44, 0x51, 0x6B,
            0x70, 0x30, 0x3A, 0x42, 0x27, 0x7B, 0x7C, 0x7D, 0x7E, 0x7F
        };
        /// <summary>
        /// Running CRC8 shared across calls of AfterWriteAFI_Preform; reset to zero at the start of
        /// each run.
        /// </summary>
        private static byte crc = 0;

        /// <summary>
        /// Start chip addresses of the unsealed classes; each covers ChipAddress up to ChipAddress
        /// + ClassLen - 1, e.g. 0x0182 with length 30 covers 386..415.
        /// </summary>
        private const int XDATAClass82 = 0x0182;
        private const int XDATAClass80 = 0x0260;
        private const int XDATAClass88 = 0x0300;
        private const int XDATAClass85 = 0x0320;
        private const int XDATAClass108 = 0x0340;
        private const int XDATAClass89 = 0x0400;
        private const int XDATAClass83 = 0x0420;
        private const int XDATAClass84 = 0x0472;

        #region Factory
        /// <summary>
        /// Nonparametric constructor for building the class dictionary.
        /// </summary>
        public FlashClass_SH367303()
        {
            Factory();
        }

        /// <summary>
        /// Parameter class bound to the SH367303 USB flash-class read and write handlers, with no
        /// chip address or shuffle table.
        /// </summary>
        private static FlashClassItem Create(String className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass));
        }

        private static FlashClassItem Create(String className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, Int32[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }
        /// <summary>
        /// Sums and CRC8s the first GetClassLength bytes of each listed class, runs a fixed write
        /// and delay sequence on the chip, then reads a reset word and the chip checksum. Success
        /// is reported only when the chip checksum equals the computed one and the reset word is
        /// zero; both checksums are always appended to the text.
        /// </summary>
        private static String AfterWriteAFI_Preform()
        {
            SetProChipFlash("Waiting for device operation...");
            byte chksum = 0;
            crc = 0;
            foreach (byte c in CheckSum_ClassArray)
            {
                var buffer = GetClassBuffer(c);
                for (int i = 0; i < GetClassLength(c); i++)
                {
                    chksum += buffer[i];
                    crc = Utility.CRC8.Cal(crc, buffer[i]);
                }
            }
            // The byte sum wraps modulo 256 and becomes the high byte, with the CRC as the low
            // byte: chksum 0x12 and crc 0x34 give 0x1234.
            ushort AFIChecksum = (ushort)(chksum * 0x100);
            AFIChecksum += crc;

            Communicator.WriteWord(0x00, 0x55FF);
            Utility.Util.Delay(TimeSpan.FromSeconds(1.5));
            SetProChipFlash("Reseting device...");
            Communicator.WriteWord(0x00, 0x0041);
            Utility.Util.Delay(TimeSpan.FromSeconds(1.5));
            Communicator.WriteWord(0x00, 0x55FF);
            Utility.Util.Delay(TimeSpan.FromSeconds(1.0));
            // The word read by GetDualByte right after each control command is taken as that
            // command's result, so each pair stays together and in this order.
            Communicator.RW_ControlCMD(0x0073);
            ushort resetData = Communicator.GetDualByte();
            Communicator.RW_ControlCMD(0x0072);
            ushort checksum = Communicator.GetDualByte();

            StringBuilder sb = new StringBuilder();
            if (checksum == AFIChecksum && resetData == 0x0000)
                sb.Append("AFI Write Success!\n");
            else
                sb.Append("AFI Write Fail!\n");
            sb.Append("AFI Checksum is 0x" + AFIChecksum.ToString("X4") + '\n');
            sb.Append("Chip Checksum is 0x" + checksum.ToString("X4") + '\n');
            return sb.ToString();
        }

        /// <summary>
        /// Unseals: for each sealed class and each index j, the chip address in ShuffleTable[j]
        /// picks the unsealed class whose range contains it. Sealed byte j is XORed with the low
        /// bytes of that address and of the sealed class ID, then stored at the address's offset
        /// within that class.
        /// </summary>
        private static void ConvertAFItoUFI()
        {
            var unsealedClasses = FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Unsealed367303).Select(x => x.Value).ToList();
            foreach (var sealedItem in FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed367303).Select(x => x.Value))
            {
                for (var j = 0; j < sealedItem.ShuffleTable.Length; j++)
                {
                    int chipAddress = sealedItem.ShuffleTable[j];
                    // ElementAt(0) throws ArgumentOutOfRangeException when no unsealed class
                    // covers the address; if ranges overlapped, the first match in dictionary
                    // order would be used.
                    var unsealedItem = unsealedClasses.Where(c => chipAddress >= c.ChipAddress && chipAddress < c.ChipAddress + c.ClassLen).ElementAt(0);
                    byte data = sealedItem.GetClassBuffer()[j];
                    // Only the low byte of the address takes effect: for address 397 (low byte
                    // 0x8D) in class 0x7B, a sealed 0x00 becomes 0x00 ^ 0x8D ^ 0x7B = 0xF6, stored
                    // in GaugeSwitch at offset 397 - 386 = 11.
                    data = (byte)(data ^ chipAddress);
                    data = (byte)(data ^ sealedItem.ClassID.Value);
                    unsealedItem.SetClassBufferValue((ushort)(chipAddress - unsealedItem.ChipAddress), data);
                }
            }
        }

        /// <summary>
        /// Seals: the exact inverse of ConvertAFItoUFI, since XOR with the same two masks in either
        /// order restores the byte; each sealed index j reads its unsealed byte through the same
        /// shuffle-table address lookup.
        /// </summary>
        private static void ConvertUFItoAFI()
        {
            var unsealedClasses = FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Unsealed367303).Select(x => x.Value).ToList();
            foreach (var sealedItem in FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed367303).Select(x => x.Value))
            {
                for (var j = 0; j < sealedItem.ShuffleTable.Length; j++)
                {
                    int chipAddress = sealedItem.ShuffleTable[j];
                    var unsealedItem = unsealedClasses.Where(c => chipAddress >= c.ChipAddress && chipAddress < c.ChipAddress + c.ClassLen).ElementAt(0);
                    byte data = unsealedItem.GetClassBuffer()[(ushort)(chipAddress - unsealedItem.ChipAddress)];
                    data = (byte)(data ^ sealedItem.ClassID.Value);
                    data = (byte)(data ^ chipAddress);
                    sealedItem.SetClassBufferValue(j, data);
                }
            }
        }

        public static void Factory()
        {
            // Each dictionary key passed to AddClass equals the class ID given to Create.
            AddClass(0, Create("SysPara", 0, 47));
            AddClass(1, Create("SysInfo", 1, 49));
            AddClass(2, Create("ChgPara", 2, 17));
            AddClass(3, Create("DsgPara", 3, 20));
            AddClass(5, Create("DsgPWMPara", 5, 4));
            AddClass(6, Create("HighTempPara", 6, 10));
            AddClass(7, Create("LowTempPara", 7, 8));
            AddClass(8, Create("BalPara", 8, 7));
            AddClass(10, Create("AFEPara", 10, 3));
            AddClass(11, Create("CaliPara", 11, 10));

            // Shuffle-table entries are chip addresses, consumed in consecutive slices: four of 96
            // and one of 30, for 414 entries in total.
            var source = new int[]
            {
                397, 1166, 689, 1096, 1195, 676, 1026, 411, 837, 691, 842, 657, 792, 620, 1098, 1024, 776, 855, 1084, 621,
                1037, 1038, 1203, 414, 1089, 1143, 804, 861, 808, 404, 846, 683, 1092, 1175, 1069, 1145, 1106, 777, 1102,
                1179, 857, 795, 1161, 680, 1174, 815, 405, 820, 390, 387, 677, 396, 797, 1104, 1211, 1080, 1050, 631, 609,
                825, 1151, 667, 768, 1052, 1185, 1208, 1124, 858, 1041, 824, 1118, 1188, 813, 781, 1189, 673, 1094, 856,
                1109, 1117, 1180, 672, 1101, 839, 1150, 1176, 697, 646, 834, 668, 1061, 388, 783, 1093, 633, 1204, 1108,
                666, 1035, 1142, 1113, 848, 1198, 772, 850, 642, 1157, 1034, 619, 702, 1119, 1058, 1065, 1158, 611, 634,
                401, 1162, 1137, 1135, 1078, 826, 1140, 612, 638, 799, 1141, 779, 853, 1149, 1082, 1130, 1194, 1132, 1039,
                627, 785, 770, 654, 774, 645, 1048, 393, 675, 775, 1197, 1167, 1128, 1138, 847, 849, 821, 780, 1100, 695,
                798, 663, 614, 806, 1200, 658, 688, 1027, 651, 1160, 394, 1191, 1183, 1163, 789, 1049, 835, 1133, 671,
                669, 787, 1064, 1154, 632, 1136, 1090, 1215, 1086, 629, 805, 389, 398, 641, 1129, 682, 1156, 391, 1172,
                1107, 647, 1131, 1201, 649, 1028, 684, 696, 851, 622, 802, 1063, 1134, 692, 415, 1030, 812, 639, 1088,
                771, 1036, 811, 769, 625, 1057, 1083, 1081, 1181, 679, 803, 699, 816, 1079, 662, 827, 1043, 1103, 1206,
                698, 814, 1192, 616, 1182, 1120, 831, 623, 840, 794, 1059, 386, 1127, 1087, 796, 819, 1067, 791, 822, 407,
                1146, 778, 1155, 1116, 859, 1076, 1190, 1066, 833, 412, 793, 823, 1047, 1110, 1032, 693, 809, 694, 617,
                1125, 1111, 1212, 686, 1159, 1205, 635, 1075, 655, 1070, 1095, 1216, 800, 392, 1060, 838, 1187, 1044, 701,
                640, 1210, 1053, 644, 1168, 608, 685, 626, 852, 1099, 400, 636, 700, 1207, 1164, 395, 652, 790, 830, 1199,
                1055, 1122, 845, 660, 1091, 678, 690, 817, 630, 1148, 1072, 1085, 1153, 836, 637, 832, 661, 703, 1115, 650,
                665, 1209, 653, 843, 1152, 624, 1077, 844, 1056, 409, 829, 1196, 399, 1045, 610, 1213, 1173, 1025, 1054,
                674, 782, 659, 1202, 860, 615, 1165, 670, 1184, 854, 1046, 1031, 613, 1062, 1177, 410, 1178, 818, 1051,
                788, 1144, 1123, 807, 1073, 1214, 403, 828, 784, 1126, 1029, 1121, 628, 1097, 1170, 801, 1040, 687, 1033,
                1074, 1193, 1217, 810, 773, 413, 643, 1114, 1169, 402, 1068, 1042, 681, 1186, 1139, 656, 406, 1147, 648,
                786, 1171, 841, 618, 1112, 408, 664, 1071, 1105
            };
            var destination = new int[96];
            int srcOffset = 0;

            // srcOffset advances by 96 after each slice, so class 0x7B gets entries 0..95, 0x7C
            // gets 96..191, and so on; each class name carries its starting offset.
            Array.Copy(source, srcOffset, destination, 0, 96);
            srcOffset += 96;
            AddClass(0x7B, Create("shuffletable[0]", 0x7B, 96, ClassTypes.Sealed367303, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass), null, destination));

            destination = new int[96];
            Array.Copy(source, srcOffset, destination, 0, 96);
            srcOffset += 96;
            AddClass(0x7C, Create("shuffletable[96]", 0x7C, 96, ClassTypes.Sealed367303, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass), null, destination));

            destination = new int[96];
            Array.Copy(source, srcOffset, destination, 0, 96);
            srcOffset += 96;
            AddClass(0x7D, Create("shuffletable[192]", 0x7D, 96, ClassTypes.Sealed367303, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass), null, destination));

            destination = new int[96];
            Array.Copy(source, srcOffset, destination, 0, 96);
            srcOffset += 96;
            AddClass(0x7E, Create("shuffletable[288]", 0x7E, 96, ClassTypes.Sealed367303, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass), null, destination));

            // The last slice starts at offset 384 and has 30 entries, matching the class length of
            // 30.
            var shuffle5 = new int[30];
            Array.Copy(source, srcOffset, shuffle5, 0, 30);
            AddClass(0x7F, Create("shuffletable[384]", 0x7F, 30, ClassTypes.Sealed367303, USB.Create(USBR_367303.ReadFlashClass, USBW_367303.WriteFlashClass), null, shuffle5));

            // Unsealed classes get no USB handlers and are placed by chip address only; their
            // contents come from the conversions, so the shuffle addresses must fall inside these
            // ranges.
            AddClass(82, Create("GaugeSwitch", 0x0052, 30, ClassTypes.Unsealed367303, null, XDATAClass82, null));
            AddClass(83, Create("Chem ID", 0x0053, 82, ClassTypes.Unsealed367303, null, XDATAClass83, null));
            AddClass(84, Create("OCV B 0", 0x0054, 80, ClassTypes.Unsealed367303, null, XDATAClass84, null));
            AddClass(88, Create("Cell0 R_a flag", 0x0058, 32, ClassTypes.Unsealed367303, null, XDATAClass88, null));
            AddClass(89, Create("xCell0 R_a flag", 0x0059, 32, ClassTypes.Unsealed367303, null, XDATAClass89, null));
            AddClass(85, Create("Rb_Hi 0", 0x55, 32, ClassTypes.Unsealed367303, null, XDATAClass85, null));
            AddClass(108, Create("Rb_Lo 0", 0x6C, 30, ClassTypes.Unsealed367303, null, XDATAClass108, null));
            AddClass(80, Create("Load Select", 0x0050, 96, ClassTypes.Unsealed367303, null, XDATAClass80, null));

            // Hooks on the base class: sealing converts unsealed data to sealed (UFI to AFI) and
            // unsealing does the reverse.
            AfterWriteAFI = AfterWriteAFI_Preform;
            SealFlashClass = ConvertUFItoAFI;
            UnsealFlashClass = ConvertAFItoUFI;
        }
        #endregion
    }
}
