using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.GUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J17-J19: the BackUp view reads the records of the chip's backup sectors into its grid, saves
    /// them to a file through the save dialog, and erases the backup area.
    /// </summary>
    public class BackUpTests
    {
        private static Form_BackUp OpenView(MainForm main)
        {
            Ui.Click(Ui.Field<Button>(main, "button_BackUp"));
            Form_BackUp view = Form_BackUp.GetSelectForm(0);
            Ui.Until(() => Ui.Get(view, () => view.Visible), "the BackUp view");
            return view;
        }

        /// <summary>
        /// Time, RC and Voltage of every grid row that holds a record.
        /// </summary>
        private static string[] Rows(Form_BackUp view)
        {
            DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_BackUp");
            return Ui.Get(view, () => grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[0].Value + " " + r.Cells[4].Value + " " + r.Cells[5].Value)
                .Where(t => t.Trim().Length > 0).ToArray());
        }

        private static readonly string[] Records = { "2024/06/25 12:45:30 4000 37002", "2024/06/25 12:46:00 3980 36962", "2024/06/25 12:46:30 3960 36922" };

        [Fact]
        public void ReadShowsTheChipRecordsAndSaveWritesThem()
        {
            Domain.Run(ReadSaveScenario);
        }

        private static void ReadSaveScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_BackUp view = OpenView(main);
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Assert.Equal("Read Success!", Session.Message());
                Assert.Equal(Records, Rows(view));

                // The handler's own SaveFileDialog (Mono's): type a file name and press Save.
                string file = Path.Combine(Directory.GetCurrentDirectory(), "backup.txt");
                Ui.Click(Ui.Field<Button>(view, "button_Save"));
                Ui.AnswerFileDialog(file);
                Assert.Equal("Save BackUp File Success!", Session.Message());
                string[] lines = File.ReadAllLines(file);
                Assert.Equal("[BackUpData]", lines[0]);
                Assert.StartsWith("Time", lines[1]);
                Assert.Equal(Records.Select(r => r.Split(' ')[0] + " " + r.Split(' ')[1]), lines.Skip(2).Select(l => l.Substring(0, 19)));
                Assert.Equal(5, lines.Length);
                Session.Exit(main);
            }
        }

        /// <summary>
        /// 29 records in a 1K memory are more than the grid's 21 rows: the read grows the bound
        /// list on the window's thread, so with the window library's check for calls from other
        /// threads on (as under a debugger) it shows them all.
        /// </summary>
        [Fact]
        public void ReadOfMoreRecordsThanRowsGrowsTheGridOnTheWindowThread()
        {
            Domain.Run(GrowScenario);
        }

        private static void GrowScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                byte[] record = chip.Sector(0x80).Skip(64).Take(32).ToArray();
                chip.SetSector(0x80, 96, Enumerable.Range(0, 26).SelectMany(k => new byte[] { 0, (byte)(k / 10 * 16 + k % 10), 0x13 }.Concat(record.Skip(3))).ToArray());
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_BackUp view = OpenView(main);
                ComboBox size = Ui.Field<ComboBox>(view, "comboBox_EEPROM");
                Ui.Do(view, () => size.SelectedItem = "1k");
                Control.CheckForIllegalCrossThreadCalls = true;
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Assert.Equal("Read Success!", Session.Message());
                string[] rows = Rows(view);
                Assert.Equal(Records, rows.Take(3));
                Assert.Equal(29, rows.Length);
                Assert.StartsWith("2024/06/25 13:25:00 ", rows[28]);
                Session.Exit(main);
            }
        }

        [Fact]
        public void EraseClearsTheBackUpAreaSoReadFindsNoRecord()
        {
            Domain.Run(EraseScenario);
        }

        private static void EraseScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_BackUp view = OpenView(main);
                Ui.Click(Ui.Field<Button>(view, "button_Erase"));
                Assert.Equal("Erase Success!", Session.Message());
                Assert.Equal(0xFF, chip.Sector(0x80)[31]);
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Assert.Equal("Read Success!", Session.Message());
                Assert.Empty(Rows(view));

                chip.Silent = true;
                Ui.Click(Ui.Field<Button>(view, "button_Read"));
                Assert.Equal("Read Fail!", Session.Message());
                Ui.Click(Ui.Field<Button>(view, "button_Erase"));
                Assert.Equal("Erase Fail!", Session.Message());
                Session.Exit(main);
            }
        }
    }
}
