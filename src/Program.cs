/*
 * Reads three startup settings (UI language, communication line mode and selected IC) from the
 * Settings section of a fixed INI file through the Win32 profile-string API, then runs a
 * port-selection form. After that form's message loop ends, it writes the three static fields back
 * in the same text encoding, so any change made to them while the form was open is persisted.
 * RunMainForm starts a separate message loop for MainForm on a given serial port. SetConfigValue
 * and GetConfigValue give other code raw string access to the same section and file.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Fennovel.BP.GUI.subGUI;

namespace Fennovel.BP
{
    public static class Program
    {
        /// <summary>
        /// Set once in Main before any form runs and written back to the INI file after the
        /// port-selection form closes.
        /// </summary>
        public static LANGUAGE g_Language;
        /// <summary>
        /// "1" in the INI maps to DOUBLE and any other stored text maps to SINGLE, both when
        /// reading and when writing back.
        /// </summary>
        public static COMMLINE ComLine;
        /// <summary>
        /// Every read and write in this class goes to this one absolute path, so all settings live
        /// in a single Settings section there.
        /// </summary>
        private const string iniPath = "D:\\Fennovel BMS.ini";

        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLangID")]
        private static extern ushort GetSystemDefaultLangID();

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Capacity 9 holds an eight-character IC name plus the terminator; the same builder is
            // reused for all three reads, and each read overwrites its contents.
            StringBuilder buffer = new StringBuilder(9);
            string value;

            ushort langId = GetSystemDefaultLangID();
            // When the low byte of the system language ID is 4, the fallback becomes "1", which
            // maps to CHINESE_SIMPLIFIED below; a Language value already stored in the INI file
            // still takes precedence.
            if ((langId & 0xFF) == 4)
                value = "1";
            else
                value = "0";
            // A size of 4 lets at most three characters through, which is enough for the "0" and
            // "1" values this key uses.
            GetPrivateProfileString("Settings", "Language", value, buffer, 4, iniPath);
            value = buffer.ToString();
            // Only the exact text "1" selects simplified Chinese; "0", an empty value or anything
            // else selects US English.
            if (value.Equals("1"))
                g_Language = LANGUAGE.CHINESE_SIMPLIFIED;
            else
                g_Language = LANGUAGE.ENGLISH_US;

            // The fallback "1" means a missing key gives the DOUBLE line mode.
            GetPrivateProfileString("Settings", "ComLine", "1", buffer, 4, iniPath);
            value = buffer.ToString();
            if (value.Equals("1"))
                ComLine = COMMLINE.DOUBLE;
            else
                ComLine = COMMLINE.SINGLE;

            // A size of 9 fits the eight-character IC names; when the key is missing, the fallback
            // is SH367306.
            GetPrivateProfileString("Settings", "SelectedIC", "SH367306", buffer, 9, iniPath);
            value = buffer.ToString();
            // Text that matches none of the known names, including an empty value, falls through
            // to SH39F005 rather than to the SH367306 fallback.
            if (value.Equals("SH367303"))
                SelectedIC = SelectIC.SH367303;
            else if (value.Equals("SH367305"))
                SelectedIC = SelectIC.SH367305;
            else if (value.Equals("SH367306"))
                SelectedIC = SelectIC.SH367306;
            else if (value.Equals("SH367309"))
                SelectedIC = SelectIC.SH367309;
            else if (value.Equals("SH39F003"))
                SelectedIC = SelectIC.SH39F003;
            else if (value.Equals("SH39F004"))
                SelectedIC = SelectIC.SH39F004;
            else
                SelectedIC = SelectIC.SH39F005;

            // This call blocks until the form closes, so the write-backs below run only after the
            // user is done with it.
            Application.Run(new Form_ComSelect(true));

            if (g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                value = "1";
            else
                value = "0";
            WritePrivateProfileString("Settings", "Language", value, iniPath);

            if (ComLine == COMMLINE.DOUBLE)
                value = "1";
            else
                value = "0";
            WritePrivateProfileString("Settings", "ComLine", value, iniPath);

            // This is the reverse of the mapping above; SelectIC.NULL or any unlisted value is
            // saved as "SH39F005".
            if (SelectedIC == SelectIC.SH367303)
                value = "SH367303";
            else if (SelectedIC == SelectIC.SH367305)
                value = "SH367305";
            else if (SelectedIC == SelectIC.SH367306)
                value = "SH367306";
            else if (SelectedIC == SelectIC.SH367309)
                value = "SH367309";
            else if (SelectedIC == SelectIC.SH39F003)
                value = "SH39F003";
            else if (SelectedIC == SelectIC.SH39F004)
                value = "SH39F004";
            else
                value = "SH39F005";
            WritePrivateProfileString("Settings", "SelectedIC", value, iniPath);
        }

        /// <summary>
        /// Runs MainForm's message loop on the calling thread and returns only when that form
        /// closes.
        /// </summary>
        public static void RunMainForm(SerialPort serialPort)
        {
            Application.Run(new MainForm(serialPort));
        }

        /// <summary>
        /// Stores a value under the key in the Settings section of the INI file Main uses.
        /// </summary>
        public static void SetConfigValue(string AppKey, string AppValue)
        {
            WritePrivateProfileString("Settings", AppKey, AppValue, iniPath);
        }

        /// <summary>
        /// Reads the value stored under the key, or "" when there is none.
        /// </summary>
        public static string GetConfigValue(string AppKey)
        {
            // A capacity of 256 limits returned values to 255 characters; a missing key yields the
            // "" fallback.
            StringBuilder buffer = new StringBuilder(256);
            GetPrivateProfileString("Settings", AppKey, "", buffer, buffer.Capacity, iniPath);
            return buffer.ToString();
        }

        /// <summary>
        /// The NULL initial value is always replaced in Main before the first form is shown.
        /// </summary>
        public static SelectIC SelectedIC = SelectIC.NULL;
    }
}
