using System;
using System.Windows.Forms;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// Control updates that are safe from worker threads: each one marshals to the control's
    /// thread when needed and ignores a control disposed meanwhile, like the forms' SetText.
    /// </summary>
    internal static class WinformGUIInvoke
    {
        public static void SetEnabled(Control control, bool value)
        {
            if (control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new Action<Control, bool>(SetEnabled), control, value);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
                control.Enabled = value;
        }

        /// <summary>
        /// Asks the form, not the picture: Mono answers InvokeRequired from the control's own handle,
        /// so a hidden picture (no handle yet) shown from a worker would get its handle there, and
        /// every later Invoke on it would wait for that worker forever.
        /// </summary>
        public static void SetPicVisible(this PictureBox picBox, bool visible)
        {
            Control owner = picBox.TopLevelControl ?? picBox;
            if (owner.InvokeRequired)
            {
                try
                {
                    owner.Invoke(new Action<PictureBox, bool>(SetPicVisible), picBox, visible);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
                picBox.Visible = visible;
        }

        /// <summary>
        /// Sets the text of the strip's item at itemIndex. False when that item does not exist or
        /// the strip is gone.
        /// </summary>
        public static bool SetText(this StatusStrip strip, int itemIndex, string text)
        {
            if (strip.InvokeRequired)
            {
                try
                {
                    return (bool)strip.Invoke(new Func<StatusStrip, int, string, bool>(SetText), strip, itemIndex, text);
                }
                catch (ObjectDisposedException)
                {
                    return false;
                }
            }
            if (itemIndex < 0 || itemIndex >= strip.Items.Count)
                return false;
            strip.Items[itemIndex].Text = text;
            return true;
        }
    }
}
