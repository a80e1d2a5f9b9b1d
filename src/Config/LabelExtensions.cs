using System.Windows.Forms;
using Fennovel.BP.GUI;

namespace Fennovel.BP.Config
{
    internal static class LabelExtensions
    {
        /// <summary>
        /// Sets a label's text from any thread (Form_BackUp.SetText).
        /// </summary>
        public static void SetText(this Label label, string text)
        {
            Form_BackUp.SetText(label, text);
        }
    }
}
