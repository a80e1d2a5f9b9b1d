/*
 * Holds one channel's data as binding lists of backup, SBS, flash-page and control-command rows,
 * and picks a chip-specific subclass through Create. Static members map a channel index to its
 * Data instance, expose a shared command-name table, and pass reading lookups on to SBSDataStruct.
 * The instance enumerators flatten the lists lazily in a fixed order, and the flash enumerators
 * filter rows by ClassTypes flags. The lists must be assigned before any enumerator is iterated,
 * because a foreach over a null list throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Fennovel.BP.DataStruct
{
    // 每个Channel的Data类，里面包含多个数据类型
    internal class Data
    {
        /// <summary>
        /// Set once by the protected constructor, so it is fixed for the instance's lifetime.
        /// </summary>
        public readonly int ChannelIndex;
        /// <summary>
        /// Static, so all instances share one channel-to-Data table keyed by channel index; it
        /// stays null until something assigns it.
        /// </summary>
        protected static Dictionary<int, Data> dictData;
        /// <summary>
        /// Static command table keyed by a ushort code; GetDictCMD hands out this same reference,
        /// so a caller's change is seen by every other caller.
        /// </summary>
        protected static Dictionary<ushort, string> dictCMD;

        /// <summary>
        /// These reading getters keep no state of their own and forward the index unchanged to
        /// SBSDataStruct, which returns the value as a string.
        /// </summary>
        public static string GetCurrent(int index)=>SBSDataStruct.GetCurrent(index);

        public static string GetVoltage(int index) => SBSDataStruct.GetVoltage(index);

        public static string GetTemper1(int index) => SBSDataStruct.GetTemper1(index);

        public static string GetTemper2(int index) => SBSDataStruct.GetTemper2(index);

        public static string GetTemper3(int index) => SBSDataStruct.GetTemper3(index);

        public static string GetSBSSOC(int index) => SBSDataStruct.GetSBSSOC(index);

        public static string GetBatteryStatus(int index) => SBSDataStruct.GetSBSBatteryStatus(index);

        protected Data(int index)
        {
            this.ChannelIndex = index;
        }

        /// <summary>
        /// Returns null both while the table is unassigned and when the index has no entry, so
        /// callers must check for null.
        /// </summary>
        public static Data GetData(int index)
        {
            if (dictData == null)
                return null;
            if (dictData.Keys.Contains(index))
                return dictData[index];
            else
                return null;
        }

        /// <summary>
        /// Returns a new instance and does not add it to dictData. For example, SH39F004 yields
        /// DataSturct_SH367303, SH39F005 yields DataStruct_SH367309, and any unlisted chip yields
        /// null.
        /// </summary>
        public static Data Create(SelectIC code,int index)
        {
            switch (code)
            {
                case SelectIC.SH367303:
                case SelectIC.SH367305:
                case SelectIC.SH367306:
                case SelectIC.SH39F003:
                case SelectIC.SH39F004:
                    return new DataSturct_SH367303(index);
                case SelectIC.SH367309:
                case SelectIC.SH39F005:
                    return new DataStruct_SH367309(index);
                default:
                    return null;
            }
        }

        public static Dictionary<ushort, string> GetDictCMD() => dictCMD;

        /// <summary>
        /// A lazy iterator, so Control0 is read only when enumeration starts and not when this
        /// method is called.
        /// </summary>
        public IEnumerable<ControlCMDList> EnumControlList()
        {
            foreach (ControlCMDList item in this.Control0)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Yields every SBS0 row and then every SBS1 row, so SBS1 indices follow SBS0's count.
        /// </summary>
        public IEnumerable<SBSDataListItem> EnumSBSList()
        {
            foreach (SBSDataListItem item in this.SBS0)
            {
                yield return item;
            }
            foreach (SBSDataListItem item in this.SBS1)
            {
                yield return item;
            }
        }

        public IEnumerable<BackUpDataListItem> EnumBackUpList()
        {
            foreach (BackUpDataListItem item in this.BackUp)
            {
                yield return item;
            }
        }

        public BindingList<BackUpDataListItem> BackUp;
        public BindingList<SBSDataListItem> SBS0;
        public BindingList<SBSDataListItem> SBS1;

        public BindingList<FlashDataListItem> FlashPage1_0;
        public BindingList<FlashDataListItem> FlashPage1_1;
        public BindingList<FlashDataListItem> FlashPage2_0;
        public BindingList<FlashDataListItem> FlashPage2_1;
        public BindingList<FlashDataListItem> FlashPage3_0;
        public BindingList<FlashDataListItem> FlashPage3_1;
        public BindingList<FlashDataListItem> FlashPage4_0;
        public BindingList<FlashDataListItem> FlashPage4_1;
        public BindingList<FlashDataListItem> FlashPageAFI;
        public BindingList<FlashDataListItem> FlashPageUFI;

        protected List<ControlCMDList> Control0;

        /// <summary>
        /// Page order is 1 through 4, each _0 before _1, then AFI and then UFI; all filtering
        /// enumerators keep this order.
        /// </summary>
        private IEnumerable<FlashDataListItem> EnumFlashList()
        {
            foreach (FlashDataListItem item in this.FlashPage1_0)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage1_1)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage2_0)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage2_1)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage3_0)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage3_1)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage4_0)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPage4_1)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPageAFI)
            {
                yield return item;
            }

            foreach (FlashDataListItem item in this.FlashPageUFI)
            {
                yield return item;
            }

        }

        /// <summary>
        /// HasFlag is true only when every bit of type is set on the item, so a combined mask
        /// requires all of its flags, and a zero value matches every item.
        /// </summary>
        public IEnumerable<FlashDataListItem> EnumFlashListWithType(ClassTypes type)
        {
            foreach (FlashDataListItem item in this.EnumFlashList())
            {
                if (item.ClassType.HasFlag(type))
                    yield return item;
            }
        }

        /// <summary>
        /// Yields exactly the rows that EnumFlashListWithType rejects for the same type, so the two
        /// results never overlap.
        /// </summary>
        public IEnumerable<FlashDataListItem> EnumFlashListWithoutType(ClassTypes type)
        {
            foreach (FlashDataListItem item in this.EnumFlashList())
            {
                if (!item.ClassType.HasFlag(type))
                    yield return item;
            }
        }

        public IEnumerable<FlashDataListItem> EnumFlashListAll()
        {
            // Items that carry either flag, in page order.
            return EnumFlashList().Where(item => (item.ClassType & (ClassTypes.Normal | ClassTypes.Sealed367303)) != 0);
        }

        /// <summary>
        /// Same as EnumFlashListWithType(ClassTypes.Normal).
        /// </summary>
        public IEnumerable<FlashDataListItem> EnumFlashListNormal()
        {
            return EnumFlashListWithType(ClassTypes.Normal);
        }
    }
}
