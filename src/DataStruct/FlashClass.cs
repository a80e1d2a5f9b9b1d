/*
 * Keeps a shared, static registry of flash classes keyed by class ID and drives reading and
 * writing them on a chip channel through each FlashClassItem. Callers first mark classes as
 * selected, optionally loading buffer data, and then run a read or write pass. A pass reports
 * per-class results through ProChipFlash and progress through a callback, then clears every
 * selection. MainForm.IsScaning for the channel is set false during a pass and back to true after
 * it. All state is static, so every method uses the dictionary of the most recently constructed
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.DataStruct
{
    class FlashClass
    {

        /// <summary>
        /// Receives status text such as "Read Class5 OK" or "Write Class5 Fail" from the
        /// progress-reporting passes; it is raised only through SetProChipFlash.
        /// </summary>
        public static event LabelTextNotify ProChipFlash;

        /// <summary>
        /// AddClass refuses duplicate keys, so the first item registered under an ID stays in
        /// place.
        /// </summary>
        protected static Dictionary<ushort, FlashClassItem> ClassDict;
        /// <summary>
        /// Each construction replaces the static dictionary, discarding all classes registered
        /// through any earlier instance.
        /// </summary>
        public FlashClass()
        {
            ClassDict = new Dictionary<ushort, FlashClassItem>();
        }
        
        /// <summary>
        /// Several chip codes share one subclass, and any code not listed throws instead of
        /// returning null.
        /// </summary>
        public static FlashClass Create(SelectIC code)
        {
            switch (code)
            {
                case SelectIC.SH367303:
                case SelectIC.SH39F003:
                case SelectIC.SH367305:
                case SelectIC.SH367306:
			    case SelectIC.SH39F004:
                    return new FlashClass_SH367303();
                case SelectIC.SH367309:
                case SelectIC.SH39F005:
                    return new FlashClass_SH367309();
                default:
                    throw new Exception("FlashClass.Init: Wrong SelectIC code!");
            }
        }

        public static Action SealFlashClass = null;
        public static Action UnsealFlashClass = null;

        /// <summary>
        /// Returns false and leaves the existing item untouched when the key is already present;
        /// being protected, only derived types can populate the registry.
        /// </summary>
        protected static bool AddClass(ushort key, FlashClassItem value)
        {
            if (ClassDict.ContainsKey(key))
                return false;

            ClassDict.Add(key, value);
            return true;
        }
        /// <summary>
        /// All three overloads return false for an unknown key without throwing, unlike the
        /// single-class read and write, which throw.
        /// </summary>
        public static bool AddClassSelected(ushort key)
        {
            if (ClassDict.Keys.Contains(key))
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Replaces the item's buffer with the caller's array itself rather than a copy, so later
        /// edits to buf change what gets written.
        /// </summary>
        public static bool AddClassSelected(ushort key, ref byte[] buf)
        {
            if (ClassDict.Keys.Contains(key))
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                ClassDict[key].SetClassBuffer(ref buf); return true;
            }
            return false;
        }
        /// <summary>
        /// Copies buf into the item's existing buffer starting at index and leaves other bytes as
        /// they were; for example, a 96-byte buffer accepts 32 bytes at index 64 but throws for 40.
        /// </summary>
        public static bool AddClassSelected(ushort key, ushort index, byte[] buf)
        {
            if (ClassDict.Keys.Contains(key))
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                ClassDict[key].SetClassBuffer(index, ref buf);
                return true;
            }
            return false;
        }
        public static void ClrAllClassSelected()
        {
            // Resets every item, selected or not; ToList materialises the values before the
            // ForEach mutates them.
            ClassDict.Select(dict => dict.Value).ToList().ForEach(x => x.ClassStatus = ClassStatus.Cleared);
        }

        /// <summary>
        /// Returns the item's live buffer, which may be longer than ClassLen because of page
        /// padding; an unknown key throws KeyNotFoundException.
        /// </summary>
        public static byte[] GetClassBuffer(ushort key)
        {
            return ClassDict[key].GetClassBuffer();
        }
        /// <summary>
        /// Casting the nullable length throws if the item has none.
        /// </summary>
        public static int GetClassLength(ushort key)
        {
            return (int)ClassDict[key].ClassLen;
        }
        /// <summary>
        /// The query is deferred, so it reflects the dictionary's contents at the time it is
        /// enumerated.
        /// </summary>
        public static IEnumerable<ushort> GetAllKeys()
        {
            return from x in ClassDict
                   where !x.Value.ClassType.HasFlag(ClassTypes.Unsealed367303)
                   select x.Key;
        }
        /// <summary>
        /// Enum.HasFlag requires every bit of type to be set on the class type.
        /// </summary>
        public static IEnumerable<ushort> GetAllKeys(ClassTypes type)
        {
            return from x in ClassDict
                   where x.Value.ClassType.HasFlag(type)
                   select x.Key;
        }

        /// <summary>
        /// Throws for an unknown ID rather than returning false; otherwise it returns the USB read
        /// result.
        /// </summary>
        public static bool ReadSingleClassFromChip(int ChannelIndex, ushort key)
        {
            if (ClassDict.ContainsKey(key) == false)
                throw new Exception("ClassID ain't exist!");
            return ClassDict[key].ReadClassFromChip(ChannelIndex);
        }
        public static bool ReadSelectedClassFromChip(int ChannelIndex)
        {
            MainForm.IsScaning[ChannelIndex] = false;
            // All stops at the first class whose read fails, so later selected classes stay
            // unread, and the result is true only if each read succeeded.
            bool ret = (from dict in ClassDict orderby dict.Key ascending
                        where dict.Value.ClassStatus == ClassStatus.Selected
                        select dict.Value)
                .All(cla => cla.ReadClassFromChip(ChannelIndex));
            MainForm.IsScaning[ChannelIndex] = true;

            // Selections are cleared whether or not the pass succeeded.
            ClrAllClassSelected();
            return ret;
        }
        public static bool ReadSelectedClassFromChip(int ChannelIndex,ProgressBarNotify<long> setProgressBar)
        {
            MainForm.IsScaning[ChannelIndex] = false;
            // The query is deferred and runs again for Count and for the foreach; both see the
            // same set because reading does not change ClassStatus.
            var select = (from dict in ClassDict orderby dict.Key ascending
                         where dict.Value.ClassStatus == ClassStatus.Selected
                         select dict.Value);
            int MaxCount = select.Count();
            int CurCount = MaxCount;

            bool ret = true;
            foreach(FlashClassItem cls in select)
            {
                // Reports how many classes finished before this one: with three selected, the bar
                // goes 0/3, 1/3, 2/3, and the final call then shows 3/3.
                setProgressBar(MaxCount - CurCount--, MaxCount);
                ret = cls.ReadClassFromChip(ChannelIndex);
                if (ret)
                    SetProChipFlash("Read Class" + cls.ClassID.ToString() + " OK");
                else
                {
                    SetProChipFlash("Read Class" + cls.ClassID.ToString() + " Fail");
                    break;
                }
            }

            MainForm.IsScaning[ChannelIndex] = true;
            // This runs even after a failure break, so the bar always ends full.
            setProgressBar(MaxCount, MaxCount);
            ClrAllClassSelected();
            return ret;
        }

        /// <summary>
        /// The caller's array becomes the item's buffer before the write, so it must hold at least
        /// ClassLen bytes.
        /// </summary>
        public static bool WriteSingleClassToChip(int ChannelIndex, ushort key, ref byte[] buf)
        {
            if (ClassDict.ContainsKey(key) == false)
                throw new Exception("ClassID ain't exist!");
            ClassDict[key].SetClassBuffer(ref buf);
            return ClassDict[key].WriteClassToChip(ChannelIndex);
        }
        /// <summary>
        /// Writes without progress or read-back and without sorting by key; All stops at the first
        /// failed write, and the selection is cleared either way.
        /// </summary>
        public static bool WriteSelectedClassToChip(int ChannelIndex)
        {
            MainForm.IsScaning[ChannelIndex] = false;
            bool ret = (from dict in ClassDict
                        where dict.Value.ClassStatus == ClassStatus.Selected
                        select dict.Value)
                .ToList().All(x=>x.WriteClassToChip(ChannelIndex));

            MainForm.IsScaning[ChannelIndex] = true;
            ClrAllClassSelected();
            return ret;
        }
        /// <summary>
        /// Writes each selected class in ascending key order, then reads them all back only if
        /// every write succeeded; the result is true only when both passes complete without
        /// failure.
        /// </summary>
        public static bool WriteSelectedClassToChip(int ChannelIndex, ProgressBarNotify<long> setProgressBar)
        {
            MainForm.IsScaning[ChannelIndex] = false;
            var select = (from dict in ClassDict
                          orderby dict.Key ascending
                          where dict.Value.ClassStatus == ClassStatus.Selected
                          select dict.Value);

            int MaxCount = select.Count();
            int CurCount = MaxCount;

            bool WriteRet = true;
            foreach (FlashClassItem cls in select)
            {
                setProgressBar(MaxCount - CurCount--, MaxCount);
                WriteRet = cls.WriteClassToChip(ChannelIndex);
                if(WriteRet)
                    SetProChipFlash("Write Class" + cls.ClassID.ToString() + " OK");
                else
                {
                    SetProChipFlash("Write Class" + cls.ClassID.ToString() + " Fail");
                    break;
                }
                // A 10 ms pause follows each successful write before the next class is sent.
                Thread.Sleep(10);
            }

            bool ReadRet = true;
            if (WriteRet)
            {
                // Resetting the counters makes the progress bar restart from 0 for the read-back
                // pass.
                MaxCount = select.Count();
                CurCount = MaxCount;
                foreach (FlashClassItem cls in select)
                {
                    setProgressBar(MaxCount - CurCount--, MaxCount);
                    ReadRet = cls.ReadClassFromChip(ChannelIndex);
                    if (ReadRet)
                        SetProChipFlash("Read Class" + cls.ClassID.ToString() + " OK");
                    else
                    {
                        SetProChipFlash("Read Class" + cls.ClassID.ToString() + " Fail");
                        break;
                    }
                }
            }

            MainForm.IsScaning[ChannelIndex] = true;
            // If writing failed, MaxCount still holds the write count, so the bar ends full for
            // the aborted pass.
            setProgressBar(MaxCount, MaxCount);
            ClrAllClassSelected();
            return WriteRet && ReadRet;

        }

        /// <summary>
        /// The message is dropped when no handler is subscribed.
        /// </summary>
        protected static void SetProChipFlash(string str)
        {
            if (ProChipFlash != null)
                ProChipFlash(str);
        }

        public static Func<string> AfterWriteAFI = null;
    }
}
