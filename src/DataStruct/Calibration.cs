/*
 * Keeps per-channel calibration state in a static dictionary keyed by channel index. Each channel
 * entry owns a map from calibration command to a per-command object that holds a USB link, a
 * selected flag and a data buffer, plus a map from command to SBS data item. A chip-specific
 * Create registers the channel and its commands. AddSBSItem attaches data items, AddSelection
 * turns a string into a buffer and marks the command, and DoCalibrate or DoCellVoltCalibrate write
 * buffers with code 0xAE, reporting progress through two static events. The mutating and
 * calibrating entry points act on CurrentChannel, while the lookup methods take an explicit index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.DataStruct
{
    internal class Calibration
    {
        public readonly int ChannelIndex;

        private static ProgressBarNotify<long> cali_ProBar1;
        public static event ProgressBarNotify<long> ProBar1
        {
            // Lock-free subscribe loop. It reads the current delegate, builds the combined one and
            // swaps it in only if the field is unchanged, otherwise it retries. This keeps
            // concurrent subscribers from overwriting each other.
            add
            {
                ProgressBarNotify<long> backup;
                ProgressBarNotify<long> old_EventHandler;
                do
                {
                    backup = cali_ProBar1;
                    ProgressBarNotify<long> comb = (ProgressBarNotify<long>)Delegate.Combine(backup, value);
                    old_EventHandler = System.Threading.Interlocked.CompareExchange<ProgressBarNotify<long>>
                          (ref cali_ProBar1, comb, backup);
                }
                while (old_EventHandler != backup);
            }
            // Same compare-exchange retry as add, using Delegate.Remove.
            remove
            {
                ProgressBarNotify<long> backup;
                ProgressBarNotify<long> old_EventHandler;
                do
                {
                    backup = cali_ProBar1;
                    ProgressBarNotify<long> remove = (ProgressBarNotify<long>)Delegate.Remove(backup, value);
                    old_EventHandler = System.Threading.Interlocked.CompareExchange<ProgressBarNotify<long>>
                          (ref cali_ProBar1, remove, backup);
                }
                while (old_EventHandler!= backup);
            }
        }

        private static ProgressBarNotify<long> cali_ProBar2;
        public static event ProgressBarNotify<long> ProBar2
        {
            add
            {
                ProgressBarNotify<long> backup;
                ProgressBarNotify<long> old_EventHandler;
                do
                {
                    backup = cali_ProBar2;
                    ProgressBarNotify<long> comb = (ProgressBarNotify<long>)Delegate.Combine(backup, value);
                    old_EventHandler = System.Threading.Interlocked.CompareExchange<ProgressBarNotify<long>>
                          (ref cali_ProBar2, comb, backup);
                }
                while (old_EventHandler != backup);
            }
            remove
            {
                ProgressBarNotify<long> backup;
                ProgressBarNotify<long> old_EventHandler;
                do
                {
                    backup = cali_ProBar2;
                    ProgressBarNotify<long> remove = (ProgressBarNotify<long>)Delegate.Remove(backup, value);
                    old_EventHandler = System.Threading.Interlocked.CompareExchange<ProgressBarNotify<long>>
                          (ref cali_ProBar2, remove, backup);
                }
                while (old_EventHandler != backup);
            }
        }      

        /// <summary>
        /// Shared by every instance and subclass. The chip Create methods set it, and the
        /// instance-free entry points below use it to pick the channel.
        /// </summary>
        public static int CurrentChannel { get; set; }

        /// <summary>
        /// Created lazily by either constructor. A key k always maps to an object whose
        /// ChannelIndex is k, because both constructors insert under their own ChannelIndex.
        /// </summary>
        private static Dictionary<int, Calibration> dict;
        /// <summary>
        /// Returns the channel's own dictionary object, so changes by the caller affect it. Returns
        /// null when no channel exists yet, when the index is unknown, or when no command has been
        /// added.
        /// </summary>
        public static Dictionary<CaliCMD, Calibration> GetCaliCMDDict(int index)
        {
            if (dict == null) return null;
            if(!dict.Keys.Contains<int>(index)) return null;
            return dict[index].dictCaliCMD;

        }

        public static Dictionary<CaliCMD, SBSDataListItem> GetSBSListDict(int index)
        {
            if (dict == null) return null;
            if(!dict.Keys.Contains<int>(index)) return null;
            return dict[index].dictSBSList;
        }

        private Dictionary<CaliCMD, Calibration> dictCaliCMD;
        /// <summary>
        /// The ChannelIndex parameter shadows the field and selects the target channel, whatever
        /// instance this is called on. If the key is already present, Add throws and the first
        /// entry is kept.
        /// </summary>
        private void AddCaliCMD1(int ChannelIndex, CaliCMD key, SelectIC id)
        {
            if (dict[ChannelIndex].dictCaliCMD == null) 
                dict[ChannelIndex].dictCaliCMD = new Dictionary<CaliCMD, Calibration>();
            
            Calibration cali = new Calibration(ChannelIndex, key, USB.Create(key, id));
            try
            {
                dict[ChannelIndex].dictCaliCMD.Add(key, cali);                
            }
            catch (System.ArgumentException)
            {

            }    
        }

        /// <summary>
        /// The instance is looked up through CurrentChannel, so that key must already be in dict or
        /// the indexer throws. The actual work targets ChannelIndex.
        /// </summary>
        protected static void AddCaliCMD(int ChannelIndex, CaliCMD key, SelectIC id)
        {
            dict[CurrentChannel].AddCaliCMD1(ChannelIndex, key, id);
        }

        private Dictionary<CaliCMD, SBSDataListItem> dictSBSList;
        /// <summary>
        /// This is always called on a channel entry, so dict[ChannelIndex] is this object and the
        /// list being initialised is the same one Add uses. Duplicate keys keep the first item.
        /// </summary>
        private void AddSBSItem1(CaliCMD key, SBSDataListItem sbs)
        {
            if (dict[ChannelIndex].dictSBSList == null)
                dict[ChannelIndex].dictSBSList = new Dictionary<CaliCMD, SBSDataListItem>();

            try
            {
                dictSBSList.Add(key, sbs);
            }
            catch (System.ArgumentException)
            {
            }
        }
        public static void AddSBSItem(CaliCMD key, SBSDataListItem sbs)
        {
            dict[CurrentChannel].AddSBSItem1(key, sbs);
        }

        private bool selected;
        private byte[] buf;
        /// <summary>
        /// The selected flag is set before conversion. So a null string or a failed conversion
        /// still changes the selection, returns false and leaves the previous buffer in place. The
        /// key must exist in both maps.
        /// </summary>
        public bool AddSelection1(CaliCMD key, bool selected, string str)
        {
            dict[ChannelIndex].dictCaliCMD[key].selected = selected;
            byte[] data = str == null ? null : dictSBSList[key].GetBufferFromString(str);
            if(data == null)
            {
                return false;
            }
            dict[ChannelIndex].dictCaliCMD[key].buf = data;
            return true;
        }

        public static bool AddSelection(CaliCMD key, bool selected, string str)
        {
            if (dict == null) return false;
            if (!dict.Keys.Contains<int>(CurrentChannel)) return false;
            return dict[CurrentChannel].AddSelection1(key, selected, str);
        }

        /// <summary>
        /// Clears only the flags. The buffers stay for the next selection.
        /// </summary>
        public static void ClearSelection()
        {
            dict[CurrentChannel].dictCaliCMD.Values.ToList().ForEach(x => x.selected = false);
        }

        public readonly CaliCMD caliType;
        public readonly USB m_usb;      

        /// <summary>
        /// Writes the command's buffer whether or not it is selected. A ProBar1 subscriber must
        /// exist, since the field is invoked directly, and it receives (0,1) then (1,1).
        /// </summary>
        private bool DoCalibrate1(CaliCMD key)
        {
            Calibration Cali = dict[ChannelIndex].dictCaliCMD[key];
            cali_ProBar1(0, 1);
            bool status = Cali.m_usb.Write(0xAE, Cali.buf);
            cali_ProBar1(1, 1);
            return status;
        }

        /// <summary>
        /// Writes each selected buffer in dictionary order and pauses 20 ms after each success. It
        /// stops at the first failure, and the final progress report is sent either way. Example
        /// with three selected: if all succeed, ProBar2 gets (0,3), (1,3), (2,3), (3,3) and the
        /// result is true; if the second write fails, it gets (0,3), (3,3) and the result is false.
        /// With none selected it returns true and sends no progress.
        /// </summary>
        private bool DoCalibrate1()
        {
            List<Calibration> CaliList = dict[ChannelIndex].dictCaliCMD
                    .Where(dictobj => dictobj.Value.selected)
                    .Select(dictobj => dictobj.Value).ToList();
            int maxValue = CaliList.Count;
            int value = 0;
            bool status = false;
            if (maxValue == 0)
            {
                return true;
            }

            foreach (Calibration item in CaliList)
            {
                status = item.m_usb.Write(0xAE, item.buf);
                if (!status) break;
                Thread.Sleep(20);
                cali_ProBar2(value++, maxValue);
            }
            cali_ProBar2(maxValue, maxValue);
            return status;
        }

        public static bool DoCalibrate(CaliCMD key)
        {
            if (dict == null) return false;
            if (!dict.Keys.Contains<int>(CurrentChannel)) return false;
            return dict[CurrentChannel].DoCalibrate1(key);
        }
        public static bool DoCalibrate()
        {
            if (dict == null) return false;
            if (!dict.Keys.Contains<int>(CurrentChannel)) return false;
            return dict[CurrentChannel].DoCalibrate1();

        }

        /// <summary>
        /// Packs the buffers of all selected commands, in dictionary order, into one array and
        /// sends it in a single write through the CaliCellVolt entry's USB link. The array is sized
        /// at two bytes per selected command, so each buffer is expected to be two bytes; three
        /// selected cells give six bytes. A longer or null buffer makes Array.Copy throw. No
        /// progress events are raised.
        /// </summary>
        private bool DoCellVoltCalibrate1()
        {
            List<Calibration> CaliList = dict[ChannelIndex].dictCaliCMD
                    .Where(dictobj => dictobj.Value.selected)
                    .Select(dictobj => dictobj.Value).ToList();

            int count = CaliList.Count, index = 0;
            byte[] caliData = new byte[count*2];
            bool ret = false;
            if(count == 0)
            {
                return true;
            }

            foreach(Calibration item in CaliList)
            {
                Array.Copy(item.buf, 0, caliData, index, item.buf.Length);
                index += item.buf.Length;
            }

            Calibration Cali = dict[ChannelIndex].dictCaliCMD[CaliCMD.CaliCellVolt];
            ret = Cali.m_usb.Write(0xAE, caliData);

            if(ret)
            {
                Thread.Sleep(20);
            }

            return ret;
        }

        public static bool DoCellVoltCalibrate()
        {
            if(dict == null) return false;
            if (!dict.Keys.Contains<int>(CurrentChannel)) return false;
            return dict[CurrentChannel].DoCellVoltCalibrate1();

        }       

        #region GetMeasuredData
        /// <summary>
        /// Returns an empty string when there is no dict or no such channel. A command missing from
        /// the SBS map makes the indexer throw.
        /// </summary>
        static string getMeasuredValue(int index, CaliCMD cmd)
        {
            if (dict == null) return "";
            if (!dict.Keys.Contains<int>(index)) return  "";
            return GetSBSListDict(index)[cmd].m_Value;
        }
        /// <summary>
        /// Each wrapper reads one command's measured value. For example, GetMeasuredVoltage1 reads
        /// CaliVOL1 and GetMeasuredTemper reads CaliTemp1.
        /// </summary>
        public static string GetMeasuredVoltage(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOLTotal);
        }
        public static string GetMeasuredCurrent1(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliCUR1);
        }
        public static string GetMeasuredTemper(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliTemp1);
        }
        public static string GetMeasuredTemper2(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliTemp2);
        }
        public static string GetMeasuredTemper3(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliTemp3);
        }
        public static string GetMeasuredVoltage1(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL1);
        }
        public static string GetMeasuredVoltage2(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL2);
        }
        public static string GetMeasuredVoltage3(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL3);
        }
        public static string GetMeasuredVoltage4(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL4);
        }
        public static string GetMeasuredVoltage5(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL5);
        }
        public static string GetMeasuredVoltage6(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL6);
        }
        public static string GetMeasuredVoltage7(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL7);
        }
        public static string GetMeasuredVoltage8(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL8);
        }
        public static string GetMeasuredVoltage9(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL9);
        }
        public static string GetMeasuredVoltage10(int index)
        {
            return getMeasuredValue(index, CaliCMD.CaliVOL10);
        }
        #endregion
        
        /// <summary>
        /// Creates a channel entry with no command type and no USB link. If the index is already
        /// registered, the object is built but not stored, and the existing entry stays.
        /// </summary>
        public Calibration(int index)
        {
            this.ChannelIndex = index;
            this.caliType = CaliCMD.NULL;
            this.m_usb = null;

            if (dict == null) dict = new Dictionary<int, Calibration>();
            if (!dict.Keys.Contains<int>(this.ChannelIndex))
            {
                dict.Add(this.ChannelIndex, this);                
            }
        }

        /// <summary>
        /// Per-command object created by AddCaliCMD1. When its channel is already registered it is
        /// not added to dict and lives only in the channel's command map; otherwise it would itself
        /// become the channel entry.
        /// </summary>
        private Calibration(int ChannelIndex, CaliCMD caliType, USB usb)
        {
            if (dict == null) dict = new Dictionary<int, Calibration>();
            this.ChannelIndex = ChannelIndex;
            this.caliType = caliType;
            this.m_usb = usb;

            if (dict == null) dict = new Dictionary<int, Calibration>();
            if (!dict.Keys.Contains<int>(this.ChannelIndex))
            {
                dict.Add(this.ChannelIndex, this);                
            }
        }
    }
}
