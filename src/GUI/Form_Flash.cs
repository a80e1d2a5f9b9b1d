using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The MCU view: data-flash parameters of one channel.
    /// </summary>
    public class Form_Flash : Form
    {
        private static Dictionary<int, Form_Flash> dict;
        public readonly int ChannelIndex;
        public static bool m_bEnterInput = false;

        public static event ProgressBarNotify<long> ProBar1;
        public static event LabelTextNotify ProChipFlash;

        public Form_Flash(int index)
        {
            ChannelIndex = index;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_Flash>();
            }
            dict.Add(index, this);
            LanguageUpdate();
        }

        public static Form_Flash GetSelectForm(int ChannelIndex)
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

        public Task RefreshFromFlash_AllAsync()
        {
            return Task.CompletedTask;
        }

        public bool OpenDataflashFile(StreamReader reader)
        {
            return false;
        }

        public bool WriteDataflashFile(StreamWriter writer)
        {
            return false;
        }

        public void LanguageUpdate()
        {
        }
    }
}
