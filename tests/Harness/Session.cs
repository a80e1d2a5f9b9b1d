using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fennovel.BP.GUI;
using Fennovel.BP.GUI.subGUI;

namespace Fennovel.BP.Tests.Harness
{
    /// <summary>
    /// Starts and ends the program against the chip stand-in, as a user does: settings file,
    /// port dialog (the stand-in's port, Open Comm, OK), main window, File/Exit.
    /// </summary>
    internal static class Session
    {
        public const string IniFile = "D:\\Fennovel BMS.ini";

        public static MainForm OpenMainWindow(string icName, bool singleWire = false)
        {
            File.WriteAllText(IniFile, "[Settings]\nLanguage=0\nSelectedIC=" + icName + "\nComLine=" + (singleWire ? "0" : "1") + "\n");
            Ui.StartProgram();
            Form_ComSelect dialog = Ui.WaitForm<Form_ComSelect>();
            OpenPort(dialog);
            Ui.Click(Ui.Field<Button>(dialog, "button_ok"));
            MainForm main = Ui.WaitForm<MainForm>();
            WaitStartRead();
            return main;
        }

        /// <summary>
        /// Waits for the MCU view's read at start to fill its first row, as a user waits for the
        /// values: that read holds the line, and when it ends it turns scanning back on.
        /// </summary>
        private static void WaitStartRead()
        {
            Form_Flash flash = Form_Flash.GetSelectForm(0);
            DataGridView grid = Ui.Field<System.Collections.Generic.List<DataGridView>>(flash, "grids")[0];
            Ui.Until(() => Ui.Get(flash, () => (string)grid.Rows[0].Cells["State"].FormattedValue) == "OK", "the MCU view's start read");
        }

        /// <summary>
        /// Picks Chip.Port in a port dialog and clicks Open Comm until the port is open.
        /// </summary>
        public static void OpenPort(Form_ComSelect dialog)
        {
            ComboBox ports = Ui.Field<ComboBox>(dialog, "comboBox_portname");
            Ui.Do(dialog, () => ports.SelectedItem = Chip.Port);
            Ui.Until(() => Ui.Get(dialog, () => Chip.Port.Equals(ports.SelectedItem)), Chip.Port + " in the port list");
            Ui.Click(Ui.Field<Button>(dialog, "btnOpenOrCloseSerial"));
            Button ok = Ui.Field<Button>(dialog, "button_ok");
            Ui.Until(() => Ui.Get(dialog, () => ok.Visible), "the port to open");
        }

        /// <summary>
        /// Waits for the program's message box, closes it with its OK button, returns its text.
        /// </summary>
        public static string Message()
        {
            Form_MessageBox box = Ui.WaitForm<Form_MessageBox>();
            string text = Ui.Get(box, () => Ui.Field<Label>(box, "label_Message").Text);
            Ui.Click(Ui.Field<Button>(box, "button_OK"));
            Ui.WaitClosed(box);
            return text;
        }

        public static void Exit(MainForm main)
        {
            StopBackgroundTimer(main);
            Ui.Click(Ui.Field<Button>(main, "button_Exit"));
            Ui.Answer(Ui.WaitForm<Form_Exit>(), DialogResult.Yes);
            Ui.WaitProgramEnd();
        }

        /// <summary>
        /// Stops the main window's timer of a program that is still running when its scenario ends
        /// (one that failed midway), so that unloading the AppDomain does not abort a tick into the
        /// message box its catch shows, which would block the unload.
        /// </summary>
        public static void StopBackgroundTimers()
        {
            MainForm[] open;
            try
            {
                open = Application.OpenForms.OfType<MainForm>().ToArray();
            }
            catch (System.InvalidOperationException)
            {
                return;
            }
            foreach (MainForm main in open)
                StopBackgroundTimer(main);
        }

        /// <summary>
        /// The program's process ends with Program.Main, and the main window's 1-second timer with
        /// it; here the AppDomain lives on until it is unloaded, and a tick on the closed window
        /// would throw, show a message box on its pool thread and block the unload. So the timer is
        /// stopped before exiting: a tick still running re-arms a stand-in timer that does nothing.
        /// </summary>
        private static void StopBackgroundTimer(MainForm main)
        {
            FieldInfo field = typeof(MainForm).GetField("timer_Background", BindingFlags.NonPublic | BindingFlags.Instance);
            System.Threading.Timer timer = (System.Threading.Timer)field.GetValue(main);
            field.SetValue(main, new System.Threading.Timer(state => { }, null, Timeout.Infinite, Timeout.Infinite));
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
