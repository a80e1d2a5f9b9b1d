using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The Info view: live battery data of one channel.
    /// </summary>
    public class Form_SBS : Form
    {
        private static Dictionary<int, Form_SBS> dict;
        public readonly int ChannelIndex;

        public static event ProgressBarNotify<long> progressBarNotify;
        public static event LabelTextNotify SBSTaskStatus;

        public Form_SBS(int index)
        {
            ChannelIndex = index;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_SBS>();
            }
            dict.Add(index, this);
            LanguageUpdate();
        }

        public static Form_SBS GetSelectForm(int ChannelIndex)
        {
            if (dict == null)
            {
                return null;
            }
            if (!dict.ContainsKey(ChannelIndex))
            {
                return null;
            }
            return dict[ChannelIndex];
        }

        public static void HideAll()
        {
            if (dict == null)
            {
                return;
            }
            foreach (int index in dict.Keys)
            {
                dict[index].Hide();
            }
        }

        public bool IsScaning { get; set; }

        public bool IsLoging { get; set; }

        public int LogTimeSpan { get; set; }

        public bool ButtonEnabled
        {
            set { }
        }

        public void LanguageUpdate()
        {
        }
    }
}
