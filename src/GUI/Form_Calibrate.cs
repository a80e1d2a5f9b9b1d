using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The Calibrate view of one channel.
    /// </summary>
    public class Form_Calibrate : Form
    {
        private static Dictionary<int, Form_Calibrate> dict;
        public readonly int ChannelIndex;
        private MainForm panel_Main;

        public Form_Calibrate(int index, MainForm parent)
        {
            ChannelIndex = index;
            panel_Main = parent;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_Calibrate>();
            }
            dict.Add(index, this);
            LanguageUpdate();
        }

        public static Form_Calibrate GetSelectForm(int ChannelIndex)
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

        private volatile int _EnabledCounter;
        private bool _isEnabled = true;
        /// <summary>
        /// Disabling nests, as in Form_BackUp: the view is enabled again only when every false has
        /// been matched by a true.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (value == false)
                    _EnabledCounter++;
                else
                {
                    _EnabledCounter--;
                    if (_EnabledCounter < 0)
                        _EnabledCounter = 0;
                    else if (_EnabledCounter > 0)
                        return;
                }
                _isEnabled = value;
                base.Enabled = value;
            }
        }

        public void ProgressBar_Cur1_SetValue(long Index, long length)
        {
        }

        public void ProgressBar_Voltage_SetValue(long Index, long length)
        {
        }

        public void LanguageUpdate()
        {
        }
    }
}
