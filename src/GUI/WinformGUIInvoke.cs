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

        public static void SetPicVisible(this PictureBox picBox, bool visible)
        {
            // Mono answers InvokeRequired false for a control without a handle (a picture never
            // shown yet), which would create its handle on the calling thread; the nearest parent
            // with a handle tells the owning thread instead.
            Control owner = picBox;
            while (!owner.IsHandleCreated && owner.Parent != null)
                owner = owner.Parent;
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
