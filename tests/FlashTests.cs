using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J12-J15: the MCU view against the chip stand-in: the start read, edit and Write, a single
    /// value's range check, the data-flash files and the 303 AFI/UFI pages.
    /// </summary>
    public class FlashTests
    {
        #region Helpers

        /// <summary>
        /// The MCU view, shown, once the start read has filled the named row with value.
        /// </summary>
        private static Form_Flash OpenView(MainForm main, string name, string value)
        {
            Ui.Click(Ui.Field<Button>(main, "button_Flash"));
            Form_Flash view = Form_Flash.GetSelectForm(0);
            Ui.Until(() => Cell(view, name, "m_Value") == value && Cell(view, name, "State") == "OK", name + " = " + value + " read at start");
            return view;
        }

        private static DataGridViewRow Row(Form_Flash view, string name)
        {
            return Ui.Get(view, () => Ui.Field<List<DataGridView>>(view, "grids").SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                .First(r => (string)r.Cells["m_Name"].Value == name));
        }

        private static string Cell(Form_Flash view, string name, string column)
        {
            DataGridViewRow row = Row(view, name);
            return Ui.Get(view, () => (string)row.Cells[column].FormattedValue);
        }

        /// <summary>
        /// Types text into the row's Value cell and ends the edit, as the user does.
        /// </summary>
        private static void Edit(Form_Flash view, string name, string text)
        {
            DataGridViewRow row = Row(view, name);
            Ui.Do(view, () =>
            {
                DataGridView grid = row.DataGridView;
                grid.CurrentCell = row.Cells["m_Value"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.EndEdit();
            });
        }

        /// <summary>
        /// Selects the tab that holds the row and clicks Write.
        /// </summary>
        private static void WritePage(Form_Flash view, string name)
        {
            DataGridViewRow row = Row(view, name);
            TabControl tabs = Ui.Field<TabControl>(view, "tabControl_Flash");
            Ui.Do(view, () =>
            {
                Control c = row.DataGridView;
                while (!(c is TabPage))
                    c = c.Parent;
                tabs.SelectedTab = (TabPage)c;
            });
            Ui.Click(Ui.Field<Button>(view, "button_Write"));
        }

        private static string SaveFile(MainForm main)
        {
            string path = Path.Combine(Domain.NewFolder(), "flash.txt");
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "saveDataFlashTiletxtToolStripMenuItem"), main);
            Ui.AnswerFileDialog(path);
            Assert.Equal("Save DataFlash File Success!", Session.Message());
            return path;
        }

        private static string OpenFile(MainForm main, string path)
        {
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "openDataFlashFiletxtToolStripMenuItem"), main);
            Ui.AnswerFileDialog(path);
            return Session.Message();
        }

        #endregion

        /// <summary>
        /// J12: the start read shows the chip's classes; an edited value goes to the chip's class
        /// with Write and reads back.
        /// </summary>
        [Fact]
        public void StartReadShowsTheClassesAndWriteSendsAnEditedValue()
        {
            Domain.Run(ReadEditWriteScenario);
        }

        private static void ReadEditWriteScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                // Class 02 bytes 0-1: 10 36.
                Form_Flash view = OpenView(main, "Charge End Voltage", "4150");
                Assert.Equal("Fennovel", Cell(view, "Manufacturer Name", "m_Value"));
                Edit(view, "Charge End Voltage", "4200");
                Assert.Equal(new byte[] { 0x10, 0x36 }, chip.FlashClass(0x02).Take(2));
                WritePage(view, "Charge End Voltage");
                Ui.Until(() => chip.FlashClass(0x02).Take(5).SequenceEqual(new byte[] { 0x10, 0x68, 0x00, 0x64, 0x02 }), "4200 in class 02");
                Ui.Until(() => Ui.Get(view, () => view.Enabled), "the write to end");
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Ui.Until(() => Ui.Get(view, () => view.Enabled), "the read to end");
                Assert.Equal("4200", Cell(view, "Charge End Voltage", "m_Value"));
                Assert.Equal("OK", Cell(view, "Charge End Voltage", "State"));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// J12 error path: Write Value on an out-of-range value shows the item's own message, sends
        /// nothing and marks the row.
        /// </summary>
        [Fact]
        public void OutOfRangeValueIsRefusedWithTheItemsMessage()
        {
            Domain.Run(OutOfRangeScenario);
        }

        private static void OutOfRangeScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                // Class 02 bytes 2-3: 0F A0; the item's limit is 31200.
                Form_Flash view = OpenView(main, "Over Voltage Release", "4000");
                Edit(view, "Over Voltage Release", "40000");
                DataGridViewRow row = Row(view, "Over Voltage Release");
                Ui.Do(view, () => row.DataGridView.CurrentCell = row.Cells["m_Value"]);
                Ui.Click(row.DataGridView.ContextMenuStrip.Items[0], view);
                string limits = "The value entered is out of limits. Please enter a value between 0 and 31200";
                Assert.Equal(limits, Session.Message());
                Ui.Until(() => Cell(view, "Over Voltage Release", "State") == limits, "the row to show the message");
                Assert.Equal(new byte[] { 0x0F, 0xA0 }, chip.FlashClass(0x02).Skip(2).Take(2));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// J12 error path: a read the chip does not answer is reported by class and leaves the
        /// values shown.
        /// </summary>
        [Fact]
        public void FailedReadIsReportedAndKeepsTheValues()
        {
            Domain.Run(FailedReadScenario);
        }

        private static void FailedReadScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Form_Flash view = OpenView(main, "Charge End Voltage", "4150");
                chip.Silent = true;
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                ToolStripItem status = Ui.Field<ToolStripItem>(main, "label_MassCommStatus");
                Ui.Until(() => Ui.Get(main, () => status.Text) == "Read Class0 Fail", "the failed class to be reported");
                Ui.Until(() => Ui.Get(view, () => view.Enabled), "the read to end");
                Assert.Equal("4150", Cell(view, "Charge End Voltage", "m_Value"));
                chip.Silent = false;
                Session.Exit(main);
            }
        }

        /// <summary>
        /// J14: Save writes one line per item after the header; the saved file opened again
        /// restores the values.
        /// </summary>
        [Fact]
        public void SavedFileHoldsEveryItemAndRestoresTheValues()
        {
            Domain.Run(SaveScenario);
        }

        private static void SaveScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Form_Flash view = OpenView(main, "Charge End Voltage", "4150");
                string path = SaveFile(main);
                string[] lines = File.ReadAllLines(path);
                Assert.Equal("[FlashData]", lines[0]);
                Assert.Equal(1 + 48, lines.Length);
                Assert.Contains("0x0200\tCharge End Voltage\t4150\tmV", lines);
                Edit(view, "Charge End Voltage", "4000");
                Edit(view, "Device Name", "Other");
                Assert.Equal("Open DataFlash File Success!", OpenFile(main, path));
                Assert.Equal("4150", Cell(view, "Charge End Voltage", "m_Value"));
                Assert.Equal("BP-309", Cell(view, "Device Name", "m_Value"));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// J13: an opened file's values are taken locally and Write sends them; a file that is not
        /// a data-flash file is refused and changes nothing.
        /// </summary>
        [Fact]
        public void OpenedFileIsWrittenAndOtherFilesAreRefused()
        {
            Domain.Run(OpenScenario);
        }

        private static void OpenScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Form_Flash view = OpenView(main, "Charge End Voltage", "4150");
                string folder = Domain.NewFolder();
                string flash = Path.Combine(folder, "flash.txt");
                File.WriteAllLines(flash, new[] { "[FlashData]", "0x0200\tCharge End Voltage\t4321\tmV" });
                Assert.Equal("Open DataFlash File Success!", OpenFile(main, flash));
                Assert.Equal("4321", Cell(view, "Charge End Voltage", "m_Value"));
                WritePage(view, "Charge End Voltage");
                Ui.Until(() => chip.FlashClass(0x02).Take(2).SequenceEqual(new byte[] { 0x10, 0xE1 }), "4321 in class 02");
                Ui.Until(() => Ui.Get(view, () => view.Enabled), "the write to end");

                string other = Path.Combine(folder, "other.txt");
                File.WriteAllLines(other, new[] { "[BackUpData]", "0x0200\tCharge End Voltage\t4000\tmV" });
                Assert.Equal("Open DataFlash File Fail!", OpenFile(main, other));
                File.WriteAllLines(other, new[] { "[FlashData]", "0x0200\tCharge End Voltage\t4000\tmV", "0x7B00\tAlgorithmData0\t0\t" });
                Assert.Equal("Open DataFlash File Fail!", OpenFile(main, other));
                Assert.Equal("4321", Cell(view, "Charge End Voltage", "m_Value"));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// J15 (303): the UFI page shows the unsealed AFI classes; a UFI value is sealed into the
        /// AFI classes by Write and reads back; the AFI check's outcome (it throws, PROTOCOL.md 5
        /// item 12) is shown.
        /// </summary>
        [Fact]
        public void UfiValueIsSealedIntoTheAfiClasses()
        {
            Domain.Run(AfiScenario);
        }

        private static void AfiScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                // Class 02 bytes 0-1: 10 68.
                Form_Flash view = OpenView(main, "Over Voltage", "4200");
                Assert.Equal("OK", Cell(view, "Chem ID", "State"));
                byte[][] before = Enumerable.Range(0x7B, 5).Select(id => chip.FlashClass((byte)id)).ToArray();
                Edit(view, "Chem ID", "1234");
                WritePage(view, "Chem ID");
                Assert.Equal(Assert.Throws<KeyNotFoundException>(() => FlashClass.GetClassBuffer(0x22)).Message, Session.Message());
                byte[][] after = Enumerable.Range(0x7B, 5).Select(id => chip.FlashClass((byte)id)).ToArray();
                Assert.Equal(2, Enumerable.Range(0, 5).Sum(c => Enumerable.Range(0, 96).Count(i => before[c][i] != after[c][i])));
                Edit(view, "Chem ID", "0000");
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Ui.Until(() => Cell(view, "Chem ID", "m_Value") == "1234", "Chem ID to read back");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Fields no page shows: a float formats the value it holds, a string keeps the byte count
        /// it is given, the CC deadband and the password fill their own bytes, a pack gain within
        /// limits is taken without a warning; the 303's all-items list holds the parameter and AFI
        /// items.
        /// </summary>
        [Fact]
        public void FieldsEncodeInTheirOwnFormAndLength()
        {
            Domain.Run(FieldScenario);
        }

        private static void FieldScenario()
        {
            FlashDataStruct number = FlashDataStruct.Create(Flash_367309.Float, 0x0100, "0.00", 0L, 100L);
            byte[] bytes = { 0x3F, 0xC0, 0x00, 0x00 };
            Assert.Equal("1.50", number.GetStringFromBuffer(ref bytes, "0.00"));
            Assert.Equal("1.50", number.GetStringFromValue());
            Assert.True(number.GetBufferFromString("2.25", FlashCheckOption.CheckandWarn));
            Assert.Equal(new byte[] { 0x40, 0x10, 0x00, 0x00 }, number.GetBuffer());
            Assert.Equal("2.25", number.GetStringFromValue());

            Flash_String text = new Flash_String(4, FlashDataStruct.Create(Flash_367309.STRING, 0x0105, "D", 0L, 100000L));
            Assert.True(text.GetBufferFromString("Fennovel", FlashCheckOption.CheckandWarn));
            Assert.Equal(System.Text.Encoding.ASCII.GetBytes("Fenn"), text.GetBuffer());
            bytes = System.Text.Encoding.ASCII.GetBytes("BP-3");
            Assert.Equal("BP-3", text.GetStringFromBuffer(ref bytes, "D"));

            FlashDataStruct deadband = FlashDataStruct.Create(Flash_367303.CCDandband, 0x5000, "D", 0L, 3L);
            Assert.True(deadband.GetBufferFromString("7", FlashCheckOption.CheckandWarn));
            Assert.Equal(new byte[] { 0x02 }, deadband.GetBuffer());
            FlashDataStruct password = FlashDataStruct.Create(Flash_367303.Password, 0x5000, "X8", 0L, 0xFFFFFFFFL);
            bytes = new byte[] { 0x12, 0x34, 0xAB, 0xCD };
            Assert.Equal("1234ABCD", password.GetStringFromBuffer(ref bytes, "X8"));

            FlashDataStruct gain = FlashDataStruct.Create(Flash_367303.PackGain367303, 0x5000, "0.000", 0L, 380000L);
            Assert.True(gain.GetBufferFromString("10", FlashCheckOption.CheckandWarn));
            Assert.Equal(new byte[] { 0x00, 0x00, 0x94, 0x70 }, gain.GetBuffer());

            List<FlashDataListItem> all = Data.Create(SelectIC.SH367303, 0).EnumFlashListAll().ToList();
            Assert.Contains(all, item => item.ClassType == ClassTypes.Normal);
            Assert.Contains(all, item => item.ClassType == ClassTypes.Sealed367303);
        }

        /// <summary>
        /// J4 for this view: the parameter names follow the language.
        /// </summary>
        [Fact]
        public void LanguageSwitchRenamesTheParameters()
        {
            Domain.Run(LanguageScenario);
        }

        private static void LanguageScenario()
        {
            File.WriteAllText(StartTests.IniFile, "[Settings]\nLanguage=0\nSelectedIC=SH367309\n");
            MainForm main = StartTests.OpenMainWindow();
            Form_Flash view = Form_Flash.GetSelectForm(0);
            DataGridViewRow row = Row(view, "Charge End Voltage");
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "chineseToolStripMenuItem"), main);
            Ui.Until(() => Ui.Get(view, () => (string)row.Cells["m_Name"].FormattedValue) == "充电截止电压", "the Chinese name");
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "englishToolStripMenuItem"), main);
            Ui.Until(() => Ui.Get(view, () => (string)row.Cells["m_Name"].FormattedValue) == "Charge End Voltage", "the English name");
            Session.Exit(main);
        }
    }
}
