using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// The firmware-update dialog. The callbacks registered with Add_GUIEnabledList disable the
    /// other views while an update runs.
    /// </summary>
    public class Form_ISP : Form
    {
        private readonly List<Action<bool>> listGUIEnabled = new List<Action<bool>>();

        public void Add_GUIEnabledList(Action<bool> setEnabled)
        {
            listGUIEnabled.Add(setEnabled);
        }
    }
}
