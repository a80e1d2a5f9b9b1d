using System.IO;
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
            return Ui.WaitForm<MainForm>();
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
            Ui.Click(Ui.Field<Button>(main, "button_Exit"));
            Ui.Answer(Ui.WaitForm<Form_Exit>(), DialogResult.Yes);
            Ui.WaitProgramEnd();
        }
    }
}
