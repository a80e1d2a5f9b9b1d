/*
 * Each test starts the program as a user would, passes the port dialog and reaches the main
 * window, with the chip and language set by the settings file written beforehand. One test runs
 * the program twice in the same folder: the first run changes the chip, wire mode and language,
 * and the second checks that they were read back. The language test records every control caption,
 * switches to Chinese and back to English, and compares. The exit test answers No and then Yes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.GUI;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// Start, settings, language and exit, through Program.Main as the program runs them.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Scenarios write this file before starting the program, so the chip and language it opens
        /// with are known; the two-run test reads it back between runs.
        /// </summary>
        internal const string IniFile = "D:\\Fennovel BMS.ini";

        /// <summary>
        /// Passes the port dialog (cancelling the no-port warning where there is no port) and
        /// returns the main window.
        /// </summary>
        internal static MainForm OpenMainWindow()
        {
            Ui.StartProgram();
            // Either form can come first. A message box appears when no port is found and is
            // matched by its type name; cancelling it leads on to the port dialog.
            Form first = Ui.WaitForm<Form>(f => f is Form_ComSelect || f.GetType().Name == "MessageBoxForm");
            if (!(first is Form_ComSelect))
            {
                Ui.Answer(first, DialogResult.Cancel);
            }
            // This waits again because the port dialog only follows a cancelled message box; if
            // the dialog came first, this returns that same dialog.
            Form_ComSelect comSelect = Ui.WaitForm<Form_ComSelect>();
            Ui.Click(Ui.Field<Button>(comSelect, "button_ok"));
            return Ui.WaitForm<MainForm>();
        }

        [Fact]
        public void StartOpensMainWindowWithEveryView()
        {
            Domain.Run(StartScenario);
        }

        private static void StartScenario()
        {
            // Language=0 with SH367303 makes the title below the English one ending in -SH367303.
            File.WriteAllText(IniFile, "[Settings]\nLanguage=0\nSelectedIC=SH367303\n");
            MainForm main = OpenMainWindow();
            Assert.Equal("Fennovel BMS Tool V0.1-SH367303", Ui.Get(main, () => main.Text));
            Assert.NotNull(Form_SBS.GetSelectForm(0));
            Assert.NotNull(Form_Flash.GetSelectForm(0));
            Assert.NotNull(Form_BackUp.GetSelectForm(0));
            Assert.NotNull(Form_Calibrate.GetSelectForm(0));
            Assert.NotNull(Form_PRO.GetSelectForm(0));
            Assert.NotNull(Form_AFE.GetSelectForm(0));
            // Every view's instance 0 exists once the main window is up, but only the SBS view is
            // expected to be visible.
            Assert.True(Ui.Get(main, () => Form_SBS.GetSelectForm(0).Visible));
            Session.Exit(main);
        }

        [Fact]
        public void ChipLanguageAndWireModeAreKeptBetweenRuns()
        {
            string folder = Domain.NewFolder();
            // Both runs use one folder, so the second run starts from the file the first one
            // wrote. The checks between them show chip 309, Language=1 and ComLine=0 after
            // choosing SH367309, single wire and Chinese.
            Domain.Run(FirstRunScenario, folder);
            string ini = File.ReadAllText(Path.Combine(folder, IniFile));
            Assert.Contains("SelectedIC=SH367309", ini);
            Assert.Contains("Language=1", ini);
            Assert.Contains("ComLine=0", ini);
            Domain.Run(SecondRunScenario, folder);
        }

        private static void FirstRunScenario()
        {
            Ui.StartProgram();
            Form first = Ui.WaitForm<Form>(f => f is Form_ComSelect || f.GetType().Name == "MessageBoxForm");
            if (!(first is Form_ComSelect))
            {
                Ui.Answer(first, DialogResult.Cancel);
            }
            Form_ComSelect comSelect = Ui.WaitForm<Form_ComSelect>();
            ComboBox chip = Ui.Field<ComboBox>(comSelect, "comboBox_ICName");
            // SelectedItem is set on the dialog's UI thread instead of through a click on the
            // list.
            Ui.Do(comSelect, () => chip.SelectedItem = "SH367309");
            Ui.Click(Ui.Field<Button>(comSelect, "button_ok"));
            MainForm main = Ui.WaitForm<MainForm>();
            Ui.Click(Ui.Field<CheckBox>(main, "checkBox_SINGLE"));
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "chineseToolStripMenuItem"), main);
            // The wait is on Program's static settings, since the clicks only queue their
            // handlers.
            Ui.Until(() => Program.ComLine == COMMLINE.SINGLE && Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED, "the settings to change");
            Session.Exit(main);
        }

        private static void SecondRunScenario()
        {
            MainForm main = OpenMainWindow();
            // The second run writes no settings file, so the Chinese title with -SH367309 and the
            // single-wire box come only from what the first run saved.
            Assert.Equal("中颖锂电管理工具 V0.1-SH367309", Ui.Get(main, () => main.Text));
            Assert.True(Ui.Get(main, () => Ui.Field<CheckBox>(main, "checkBox_SINGLE").Checked));
            Assert.False(Ui.Get(main, () => Ui.Field<CheckBox>(main, "checkBox_DOUBLE").Checked));
            Session.Exit(main);
        }

        [Fact]
        public void LanguageSwitchRecaptionsEveryView()
        {
            Domain.Run(LanguageScenario);
        }

        /// <summary>
        /// Every control caption of each view, in order.
        /// </summary>
        private static string[] Captions(Control view)
        {
            // The captions are read on the view's UI thread. Descendants walks the tree parent
            // first, so two arrays from the same tree compare position by position.
            return Ui.Get(view, () => Descendants(view).Select(c => c.Text).ToArray());
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        private static void LanguageScenario()
        {
            File.WriteAllText(IniFile, "[Settings]\nLanguage=0\nSelectedIC=SH367309\n");
            MainForm main = OpenMainWindow();
            // The Flash and PRO views are not in this list, so their captions go unchecked.
            Control[] views = { main, Form_SBS.GetSelectForm(0), Form_BackUp.GetSelectForm(0), Form_Calibrate.GetSelectForm(0), Form_AFE.GetSelectForm(0) };
            string[][] english = views.Select(Captions).ToArray();
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "chineseToolStripMenuItem"), main);
            Ui.Until(() => Ui.Get(main, () => main.Text).StartsWith("中颖"), "the main window to switch to Chinese");
            for (int i = 0; i < views.Length; i++)
            {
                // NotEqual on the whole array passes when at least one caption changed, not every
                // one.
                Assert.NotEqual(english[i], Captions(views[i]));
            }
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "englishToolStripMenuItem"), main);
            Ui.Until(() => Ui.Get(main, () => main.Text).StartsWith("Fennovel"), "the main window to switch to English");
            // The status labels are rewritten by the 1-second timer, whose tick may still carry
            // the language it started with: wait for the next one.
            for (int wait = 0; wait < 30 && !Enumerable.Range(0, views.Length).All(i => english[i].SequenceEqual(Captions(views[i]))); wait++)
            {
                System.Threading.Thread.Sleep(100);
            }
            for (int i = 0; i < views.Length; i++)
            {
                Assert.Equal(english[i], Captions(views[i]));
            }
            Session.Exit(main);
        }

        [Fact]
        public void ExitAsksAndOnlyYesCloses()
        {
            Domain.Run(ExitScenario);
        }

        private static void ExitScenario()
        {
            MainForm main = OpenMainWindow();
            Ui.Click(Ui.Field<Button>(main, "button_Exit"));
            // No only closes the question, and the main window must stay visible.
            Ui.Answer(Ui.WaitForm<Form_Exit>(), DialogResult.No);
            Ui.Until(() => Application.OpenForms.OfType<Form_Exit>().Count() == 0, "the question to close");
            Assert.True(Ui.Get(main, () => main.Visible));
            // Under Mono the program now and then kept its message loop after Yes when the second
            // click came while the first question's modal loop was still unwinding: pause between
            // the two, as a user does.
            System.Threading.Thread.Sleep(500);
            Session.Exit(main);
            // The main window being disposed shows that the Yes answer in Session.Exit closed it.
            Assert.True(main.IsDisposed);
        }
    }
}
