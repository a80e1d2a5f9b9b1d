using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J6-J11: the Info view (Form_SBS) scanning the stand-in, its control commands, the log file
    /// and its span, and the status panel fed by the scan.
    /// </summary>
    public class InfoViewTests
    {
        #region J6 Scan on/off

        [Fact]
        public void ScanOffStopsTheReadsAndScanOnResumesThem()
        {
            Domain.Run(ScanScenario);
        }

        private static void ScanScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                // Waiting for a scanned 3700 first makes the later unchanged 3700 prove that
                // scanning stopped, not that it never began.
                WaitValue(view, "Cell1 Voltage", "3700");
                // The menu click is posted with BeginInvoke, so Scan On becoming enabled is the
                // sign that Scan Off took effect.
                Ui.Click(Menu(main, "scanoffToolStripMenuItem"), main);
                Ui.Until(() => Ui.Get(main, () => Menu(main, "scanonToolStripMenuItem").Enabled), "Scan On to be offered");
                Assert.False(view.IsScaning);
                // 0x0E10 is 14*256+16 = 3600, the value the row must show once scanning resumes.
                chip.SetRegister(0x01, 0x0E, 0x10);
                Thread.Sleep(2500);
                Assert.Equal("3700", Value(view, "Cell1 Voltage"));
                Ui.Click(Menu(main, "scanonToolStripMenuItem"), main);
                WaitValue(view, "Cell1 Voltage", "3600");
                Session.Exit(main);
            }
        }

        #endregion

        #region J7 Live data

        [Fact]
        public void InfoViewShowsTheChipsRowsAndStatusBits()
        {
            Domain.Run(MonitorScenario);
        }

        private static void MonitorScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                // The remaining rows are asserted directly, on the assumption that they are filled
                // once ManufactureAccess shows 0000.
                WaitValue(view, "ManufactureAccess", "0000");
                Assert.Equal("3700", Value(view, "Cell1 Voltage"));
                Assert.Equal("37002", Value(view, "Total Voltage"));
                Assert.Equal("-1500", Value(view, "CADC Current"));
                Assert.Equal("5000", Value(view, "FullChargeCapacity"));
                Assert.Equal("80", Value(view, "RSOC"));
                // 0x000B is binary 1011: bits 0, 1 and 3 are set and bit 2 is clear, which the
                // colour checks below rely on.
                Assert.Equal("000B", Value(view, "Pack Status"));
                Ui.Until(() => Ui.Get(main, () => Ui.Field<ToolStripItem>(main, "label_MassCommStatus").Text) == "Scan OK", "Scan OK");
                // Bit 0 sits in the last column of the lower row; set bits are red, clear ones green.
                DataGridView pack = Ui.Field<DataGridView>(view, "dataGridView_PackStatus");
                DataGridView battery = Ui.Field<DataGridView>(view, "dataGridView_BatteryStatus");
                Ui.Until(() => BitColor(view, pack, 0) == Color.PaleVioletRed, "Pack Status bit 0 set");
                Assert.Equal(Color.LightGreen, BitColor(view, pack, 2));
                Assert.Equal(Color.LightGreen, BitColor(view, battery, 0));
                // Register 0x16 becomes 0x0001, so only bit 0 of Battery Status turns set.
                chip.SetRegister(0x16, 0x00, 0x01);
                WaitValue(view, "Battery Status", "0001");
                Ui.Until(() => BitColor(view, battery, 0) == Color.PaleVioletRed, "Battery Status bit 0 set");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Each external temperature row feeds its own sensor's value.
        /// </summary>
        [Fact]
        public void ExternalTemperaturesFeedTheirOwnSensors()
        {
            Domain.Run(TemperatureScenario);
        }

        private static void TemperatureScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                // Only External Tempe2 changes; sensor 1 must keep 25.0, which shows each row
                // feeds its own sensor.
                chip.SetRegister(0x0D, 0x0B, 0xAF);
                WaitValue(view, "External Tempe2", "26.0");
                Assert.Equal("25.0", Data.GetTemper1(0));
                Assert.Equal("26.0", Data.GetTemper2(0));
                Session.Exit(main);
            }
        }

        private static Color BitColor(Form_SBS view, DataGridView grid, int bit)
        {
            // Bits 15..8 sit in row 0 and bits 7..0 in row 1, with the highest bit of each row in
            // cell 0. For example, bit 0 maps to row 1, cell 7, and bit 10 maps to row 0, cell 5.
            // Only bits 0 to 15 land inside the grid.
            return Ui.Get(view, () => grid.Rows[1 - bit / 8].Cells[7 - bit % 8].Style.BackColor);
        }

        /// <summary>
        /// The bit grids of a channel rebuilt after Init, its groups added between another
        /// channel's: the first group, still without data, fills the first grid; the next two
        /// follow each other in the second.
        /// </summary>
        [Fact]
        public void BitGroupsKeepTheirRowsInBothGrids()
        {
            Domain.Run(BitGroupScenario);
        }

        private static void BitGroupScenario()
        {
            // Builds sixteen flag bits named by the prefix and the bit index, so a cell's text
            // tells both the group and the bit.
            Func<string, List<FlagBitStruct>> bits = name => Enumerable.Range(0, 16).Select(i => FlagBitStruct.Create(i, name + i)).ToList();
            FlagBitGroup.Add(0, 1, "Old", bits("o"));
            // Group "Old" is added before Init, so grid1 showing a15 rather than o15 proves that
            // Init dropped it.
            FlagBitGroup.Init();
            FlagBitGroup.Add(0, 1, "A", bits("a"));
            FlagBitGroup.Add(0, 2, "B", bits("b"));
            // Channel 1's group sits between channel 0's groups; if it leaked into channel 0's
            // grids, the row names checked below would shift.
            FlagBitGroup.Add(1, 1, "X", bits("x"));
            FlagBitGroup.Add(0, 3, "C", bits("c"));
            DataGridView grid1 = new DataGridView(), grid2 = new DataGridView();
            FlagBitGroup.InitDataGridView(0, ref grid1, ref grid2);
            // Only groups B and C get data; group A stays without data, which shows as LightGray.
            FlagBitGroup.GetFlagBitGroup(0, 2).setBitArray(new BitArray(16, true), "FFFF");
            FlagBitGroup.GetFlagBitGroup(0, 3).setBitArray(new BitArray(16, false), "0000");
            FlagBitGroup.UpdateDataGridView(0, ref grid1, ref grid2);
            // Row 0, cell 0 holds bit 15 and row 1, cell 7 holds bit 0, the same layout BitColor
            // reads.
            Assert.Equal(new[] { "a15", "a0" }, new[] { (string)grid1.Rows[0].Cells[0].Value, (string)grid1.Rows[1].Cells[7].Value });
            Assert.Equal(Color.LightGray, grid1.Rows[1].Cells[7].Style.BackColor);
            // r % 2 * 7 picks cell 0 on even rows and cell 7 on odd rows, giving b15, b0, c15 and
            // c0 in rows 0 to 3. This also requires grid2 to have exactly four rows.
            Assert.Equal(new[] { "b15", "b0", "c15", "c0" }, Enumerable.Range(0, grid2.Rows.Count).Select(r => (string)grid2.Rows[r].Cells[r % 2 * 7].Value));
            // Row 1, cell 0 is bit 7 of B (all set, so red), and row 2, cell 0 is bit 15 of C (all
            // clear, so green).
            Assert.Equal(new[] { Color.PaleVioletRed, Color.LightGreen }, new[] { grid2.Rows[1].Cells[0].Style.BackColor, grid2.Rows[2].Cells[0].Style.BackColor });
        }

        #endregion

        #region J8 Control commands

        [Fact]
        public void ControlCommandAndManufactureAccessEditReachTheChip()
        {
            Domain.Run(ControlScenario);
        }

        private static void ControlScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                WaitValue(view, "ManufactureAccess", "0000");
                // The 303 image answers Device Type with 0303.
                Assert.Equal("0303", Send(view, "0001 Device Type"));
                Edit(view, "ManufactureAccess", "0020");
                Ui.Until(() => chip.Register(0x18).SequenceEqual(new byte[] { 0x00, 0x20 }), "ManufactureAccess 0020 in the chip");
                WaitValue(view, "ManufactureAccess", "0020");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// An edit the row cannot parse is marked red and sends nothing; a silent chip gives "No
        /// Answer" for a command and "Scan Fail" for the scan, and the rows keep their values.
        /// </summary>
        [Fact]
        public void UnparsableValueAndSilentChipAreShown()
        {
            Domain.Run(ErrorScenario);
        }

        private static void ErrorScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                WaitValue(view, "ManufactureAccess", "0000");
                // An unparsable edit marks the current cell red, and a second later register 0x18
                // must still hold 00 00.
                Edit(view, "ManufactureAccess", "xyz");
                DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_SBS");
                Assert.Equal(Color.Red, Ui.Get(view, () => grid.CurrentCell.Style.BackColor));
                Thread.Sleep(1000);
                Assert.Equal(new byte[] { 0x00, 0x00 }, chip.Register(0x18));
                chip.Silent = true;
                Assert.Equal("No Answer", Send(view, "0001 Device Type"));
                ToolStripItem status = Ui.Field<ToolStripItem>(main, "label_MassCommStatus");
                // This wait allows twice the default timeout of Ui.Until.
                Ui.Until(() => Ui.Get(main, () => status.Text) == "Scan Fail", "Scan Fail", 40000);
                // The row keeps its last good value after the scan fails.
                Assert.Equal("3700", Value(view, "Cell1 Voltage"));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Picks the command, clicks Send and returns the answer shown (without "0x").
        /// </summary>
        private static string Send(Form_SBS view, string command)
        {
            ComboBox commands = Ui.Field<ComboBox>(view, "comboBox_ControlCMD");
            TextBox result = Ui.Field<TextBox>(view, "textBox_Result");
            Ui.Do(view, () =>
            {
                commands.SelectedItem = command;
                // Clearing the result first lets the wait below see only this command's answer,
                // since the click is posted and returns at once.
                result.Text = "";
            });
            Ui.Click(Ui.Field<Button>(view, "button_Send"));
            Ui.Until(() => Ui.Get(view, () => result.Text) != "", "the answer to " + command);
            return Ui.Get(view, () => result.Text).Replace("0x", "");
        }

        /// <summary>
        /// Types text into the row's Value cell and ends the edit, as the user does.
        /// </summary>
        private static void Edit(Form_SBS view, string name, string text)
        {
            DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_SBS");
            Ui.Do(view, () =>
            {
                // Cell 1 is the Value column that Value also reads. EndEdit commits the typed text
                // as a user's leaving the cell does.
                grid.CurrentCell = Row(grid, name).Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.EndEdit();
            });
        }

        #endregion

        #region J9 Log file

        [Fact]
        public void LogFileHoldsTheTickedRowsHeaderAndLines()
        {
            Domain.Run(LogScenario);
        }

        private static void LogScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                ToolStripMenuItem logMenu = Menu(main, "startLogFileToolStripMenuItem");
                WaitValue(view, "Cell1 Voltage", "3700");

                Ui.Click(logMenu, main);
                // The first Start Log File is cancelled, which must leave logging off and the menu
                // text unchanged.
                Ui.Click(Ui.Field<Button>(Ui.FileDialog("Select Log File"), "cancelButton"));
                Ui.Until(() => Application.OpenForms.Cast<Form>().All(f => f.GetType().Name != "DialogForm"), "the dialog to close");
                Assert.False(view.IsLoging);
                Assert.Equal("Start Log File", Ui.Get(main, () => logMenu.Text));

                // Unticking Log drops the row from the file.
                DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_SBS");
                // Column 4 is the Log tick box. Raising OnCellContentClick on the grid's thread
                // unticks Cell2, so the header goes from Cell1Voltage straight to Cell3Voltage.
                int row = Ui.Get(view, () => Row(grid, "Cell2 Voltage").Index);
                Ui.Do(view, () => grid.CurrentCell = grid.Rows[row].Cells[4]);
                Ui.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(4, row));
                string path = Path.Combine(Domain.NewFolder(), "log.txt");
                Ui.Click(logMenu, main);
                Ui.AnswerFileDialog(path, "Select Log File");
                Ui.Until(() => Ui.Get(main, () => logMenu.Text) == "Stop Log File", "Stop Log File");
                // Three lines means the header plus two data lines.
                Ui.Until(() => ReadLines(path).Length >= 3, "two log lines");
                Ui.Click(logMenu, main);
                Ui.Until(() => Ui.Get(main, () => logMenu.Text) == "Start Log File", "Start Log File");
                Assert.False(view.IsLoging);
                string[] lines = ReadLines(path);
                // After 1.5 s the line count must be the same, proving that stopping ends the
                // writes.
                Thread.Sleep(1500);
                Assert.Equal(lines.Length, ReadLines(path).Length);

                // The Time column is 24 characters wide ("Time" plus 20 spaces), and each value
                // column is 16 wide.
                Assert.StartsWith("Time                    Cell1Voltage    Cell3Voltage    ", lines[0]);
                Assert.EndsWith("BatteryStatus    Pack Config    ManufactureAccess    ", lines[0]);
                foreach (string line in lines.Skip(1))
                {
                    DateTime.ParseExact(line.Substring(0, 19), "yyyy/MM/dd HH:mm:ss", null);
                    // Characters 24 to 55 are two 16-wide fields, Cell1 at 3700 and Cell3 at 3698;
                    // the ParseExact above throws, failing the scenario, if the 19-character time
                    // is malformed.
                    Assert.Equal("3700            3698            ", line.Substring(24, 32));
                }
                Session.Exit(main);
            }
        }

        private static string[] ReadLines(string path)
        {
            if (!File.Exists(path))
                return new string[0];
            // FileShare.ReadWrite allows reading while the file is still open for writing
            // elsewhere. A missing file counts as zero lines, so polling can start before the log
            // exists.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // Empty entries are dropped, so a trailing newline does not add a line.
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        #endregion

        #region J10 Log time span

        [Fact]
        public void LogTimeSpanIsKeptAndSpacesTheLogLines()
        {
            string folder = Domain.NewFolder();
            // Both runs share this folder, so the second domain reads the INI the first one saved.
            Domain.Run(SpanScenario, folder);
            Assert.Contains("LogTimeSpan0=2", File.ReadAllText(Path.Combine(folder, StartTests.IniFile)));
            Domain.Run(SpanKeptScenario, folder);
        }

        private static void SpanScenario()
        {
            File.WriteAllText(StartTests.IniFile, "[Settings]\nLanguage=0\nSelectedIC=SH367303\n");
            MainForm main = StartTests.OpenMainWindow();
            Form_SBS view = Form_SBS.GetSelectForm(0);
            // The INI written above has no span entry, and the view starts at a 1-second span.
            Assert.Equal(1, view.LogTimeSpan);
            Ui.Click(Menu(main, "setLogTimeSpanToolStripMenuItem"), main);
            Form_SetLogSpan dialog = Ui.WaitForm<Form_SetLogSpan>();
            NumericUpDown span = Ui.Field<NumericUpDown>(dialog, "numericUpDown_Span");
            Ui.Do(dialog, () => span.Value = 2);
            Ui.Click(Ui.Field<Button>(dialog, "button_OK"));
            Ui.Until(() => view.LogTimeSpan == 2, "the span to change");

            string path = Path.Combine(Domain.NewFolder(), "log.txt");
            Ui.Click(Menu(main, "startLogFileToolStripMenuItem"), main);
            Ui.AnswerFileDialog(path, "Select Log File");
            Ui.Until(() => view.IsLoging, "logging to start");
            // Timing starts once logging is on; 3 to 6 s is the window this test accepts for two
            // data lines at a 2-second span.
            Stopwatch watch = Stopwatch.StartNew();
            Ui.Until(() => ReadLines(path).Length >= 3, "two log lines");
            Assert.InRange(watch.ElapsedMilliseconds, 3000, 6000);
            // The same menu item toggles, so a second click stops logging.
            Ui.Click(Menu(main, "startLogFileToolStripMenuItem"), main);
            Ui.Until(() => !view.IsLoging, "logging to stop");
            Session.Exit(main);
        }

        private static void SpanKeptScenario()
        {
            MainForm main = StartTests.OpenMainWindow();
            Assert.Equal(2, Form_SBS.GetSelectForm(0).LogTimeSpan);
            Session.Exit(main);
        }

        #endregion

        #region J11 Status panel

        [Fact]
        public void StatusPanelShowsTheScannedSocAndStatusColours()
        {
            Domain.Run(StatusScenario);
        }

        private static void StatusScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Form_SBS view = Form_SBS.GetSelectForm(0);
                // The 309 view hides the control-command group.
                Assert.False(Ui.Get(view, () => Ui.Field<GroupBox>(view, "groupBox_ControlCMD").Visible));
                Label soc = Ui.Field<Label>(main, "labelSOC");
                List<PictureBox> pictures = Ui.Field<List<PictureBox>>(main, "picList_BAT");
                Ui.Until(() => Ui.Get(main, () => soc.Text) == "SOC = 80%", "SOC = 80%");
                // Picture 4 shows at 80% SOC, and picture 1 at the 20% set below.
                Ui.Until(() => Ui.Get(main, () => pictures[4].Visible), "the full battery picture");
                Ui.Until(() => LabelColor(main, "label_Cur") == Color.SpringGreen, "Curr OK");
                Assert.Equal(Color.SpringGreen, LabelColor(main, "label_Volt"));
                Assert.Equal(Color.SpringGreen, LabelColor(main, "label_Temp"));
                // 0x0014 is 20, the SOC the label must show next. The change to register 0x1B
                // turns the current label OrangeRed while the voltage label stays green.
                chip.SetRegister(0x18, 0x00, 0x14);
                chip.SetRegister(0x1B, 0x00, 0x04);
                Ui.Until(() => Ui.Get(main, () => soc.Text) == "SOC = 20%", "SOC = 20%");
                Ui.Until(() => Ui.Get(main, () => pictures[1].Visible), "the quarter battery picture");
                Ui.Until(() => LabelColor(main, "label_Cur") == Color.OrangeRed, "Curr Fail");
                Assert.Equal(Color.SpringGreen, LabelColor(main, "label_Volt"));
                Session.Exit(main);
            }
        }

        private static Color LabelColor(MainForm main, string label)
        {
            return Ui.Get(main, () => Ui.Field<Label>(main, label).BackColor);
        }

        #endregion

        private static ToolStripMenuItem Menu(MainForm main, string name)
        {
            return Ui.Field<ToolStripMenuItem>(main, name);
        }

        private static DataGridViewRow Row(DataGridView grid, string name)
        {
            // First throws if no row carries the name, which fails the scenario rather than timing
            // out.
            return grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name);
        }

        private static string Value(Form_SBS view, string name)
        {
            DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_SBS");
            // Convert.ToString turns a null cell into an empty string, so WaitValue keeps polling
            // a row that has not been filled yet.
            return Ui.Get(view, () => Convert.ToString(Row(grid, name).Cells[1].Value));
        }

        private static void WaitValue(Form_SBS view, string name, string value)
        {
            Ui.Until(() => Value(view, name) == value, name + " = " + value);
        }
    }
}
