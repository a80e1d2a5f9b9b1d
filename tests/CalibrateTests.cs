using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J16: the Calibrate view sends the typed references as calibration frames (PROTOCOL.md 2.7);
    /// the stand-in keeps each frame's bytes in its register for that code.
    /// </summary>
    public class CalibrateTests
    {
        /// <summary>
        /// Clicks the main window's Calibrate button, takes the form from GetSelectForm(0) and
        /// returns it only once it is visible, so later lookups find a shown grid.
        /// </summary>
        private static Form_Calibrate OpenView(MainForm main)
        {
            Ui.Click(Ui.Field<Button>(main, "button_Calibrate"));
            Form_Calibrate view = Form_Calibrate.GetSelectForm(0);
            Ui.Until(() => Ui.Get(view, () => view.Visible), "the Calibrate view");
            return view;
        }

        private static DataGridViewRow Row(Form_Calibrate view, string name)
        {
            DataGridView grid = Ui.Field<DataGridView>(view, "dataGridView_Cali");
            // Single throws when no row, or more than one row, has this name in column 0, so a
            // missing or duplicated row name fails here.
            return Ui.Get(grid, () => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name));
        }

        /// <summary>
        /// Column 2 takes the reference text and column 3 the tick. The tick defaults to false, so
        /// a row entered without it stays out of any selected run.
        /// </summary>
        private static void Enter(Form_Calibrate view, string name, string reference, bool tick = false)
        {
            DataGridViewRow row = Row(view, name);
            Ui.Do(view, () =>
            {
                row.Cells[2].Value = reference;
                row.Cells[3].Value = tick;
            });
        }

        /// <summary>
        /// Clicks the row's Calibrate button, as the grid raises it.
        /// </summary>
        private static void ClickRow(Form_Calibrate view, string name)
        {
            DataGridViewRow row = Row(view, name);
            // Column 4 is the row's Calibrate button. Calling OnCellContentClick with that column
            // and the row's index runs the grid's content-click handling for that cell.
            Ui.Call(row.DataGridView, "OnCellContentClick", new DataGridViewCellEventArgs(4, row.Index));
        }

        private static string WaitResult(Form_Calibrate view)
        {
            Label result = Ui.Field<Label>(view, "label_Result");
            // Both conditions are needed: the text must be non-empty and the view enabled. A label
            // left holding an earlier result would satisfy the first alone, which is why
            // ErrorScenario empties it before a wait.
            Ui.Until(() => Ui.Get(view, () => result.Text != "" && view.Enabled), "the calibration result");
            return Ui.Get(view, () => result.Text);
        }

        private static int Bar(Form_Calibrate view, string name)
        {
            ProgressBar bar = Ui.Field<ProgressBar>(view, name);
            return Ui.Get(view, () => bar.Value);
        }

        [Fact]
        public void CalibratedReferenceReachesTheChipWithProgress()
        {
            Domain.Run(OneRowScenario);
        }

        private static void OneRowScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                // Scanning off, so that only the calibration moves the status-strip bar.
                Ui.Click(Ui.Field<ToolStripMenuItem>(main, "scanoffToolStripMenuItem"), main);
                Form_Calibrate view = OpenView(main);
                Assert.Equal(22, Ui.Get(view, () => Ui.Field<DataGridView>(view, "dataGridView_Cali").Rows.Count));
                ToolStripProgressBar status = Ui.Field<ToolStripProgressBar>(main, "progressBar1");
                // Starting from 0 shows that the 100 checked later was set by this calibration.
                Ui.Do(main, () => status.Value = 0);
                Enter(view, "Total Voltage (mV)", "3700");
                ClickRow(view, "Total Voltage (mV)");
                Assert.Equal("Calibrate Success!", WaitResult(view));
                // 3700 is 0x0E74 (14 × 256 + 116), sent high byte first.
                Assert.Equal(new byte[] { 0x0E, 0x74 }, chip.Register(0xA0));
                Assert.Equal(100, Bar(view, "progressBar_Cur1"));
                // The status-strip bar also reaches 100, which the earlier scanning-off step keeps
                // tied to the calibration alone.
                Assert.Equal(100, Ui.Get(main, () => status.Value));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Only ticked rows go out, each in its own frame (309 codes and encodings), and the
        /// Selected bar follows.
        /// </summary>
        [Fact]
        public void CalibrateSelectedSendsOnlyTickedRows()
        {
            Domain.Run(SelectedScenario);
        }

        private static void SelectedScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Form_Calibrate view = OpenView(main);
                // The 309 grid has 8 rows, against 22 for the 303.
                Assert.Equal(8, Ui.Get(view, () => Ui.Field<DataGridView>(view, "dataGridView_Cali").Rows.Count));
                Enter(view, "Current1 (mA)", "-1500", true);
                Enter(view, "External Tempe1 (℃)", "25.0", true);
                // Left unticked, so the selected run must skip it; register 0xA0 stays empty
                // below.
                Enter(view, "Total Voltage (mV)", "59200");
                Ui.Click(Ui.Field<Button>(view, "button_CaliSelected"));
                Assert.Equal("Calibrate Success!", WaitResult(view));
                // -1500 goes out as four bytes in two's complement: 1500 is 0x5DC, and 0x10000 −
                // 0x5DC = 0xFA24, giving FF FF FA 24.
                Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFA, 0x24 }, chip.Register(0xA1));
                // 0x0BA5 is 2981, the encoding that the reference 25.0 produces.
                Assert.Equal(new byte[] { 0x0B, 0xA5 }, chip.Register(0xA3));
                Assert.Empty(chip.Register(0xA0));
                Assert.Equal(100, Bar(view, "progressBar_Voltage"));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// The one-frame row sends only the ticked cell rows, in order, even with another row
        /// ticked (DoCellVoltCalibrate takes every selected row at 2 bytes each).
        /// </summary>
        [Fact]
        public void TickedCellsGoInOneFrame()
        {
            Domain.Run(CellScenario);
        }

        private static void CellScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_Calibrate view = OpenView(main);
                Enter(view, "Cell1 Voltage (mV)", "3700", true);
                Enter(view, "Cell2 Voltage (mV)", "3702", true);
                Enter(view, "Current1 (mA)", "-1500", true);
                // This row has no reference of its own. It gathers the ticked cell rows.
                ClickRow(view, "Selected Cell Voltages in One Frame");
                Assert.Equal("Calibrate Success!", WaitResult(view));
                // 3700 (0E 74) and 3702 (0E 76) in tick order, in a single register entry. The
                // ticked current row adds nothing under 0xA3.
                Assert.Equal(new byte[] { 0x0E, 0x74, 0x0E, 0x76 }, chip.Register(0xA1));
                Assert.Empty(chip.Register(0xA3));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// A reference AddSelection refuses is marked red and nothing is sent; a calibration
        /// without an SBS row offers no action; a chip that does not answer is reported.
        /// </summary>
        [Fact]
        public void RefusedReferenceAndSilentChipAreReported()
        {
            Domain.Run(ErrorScenario);
        }

        private static void ErrorScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_Calibrate view = OpenView(main);
                Label result = Ui.Field<Label>(view, "label_Result");
                DataGridViewRow row = Row(view, "Total Voltage (mV)");
                // "3.7V" is not a plain number, so AddSelection refuses it before any frame goes
                // out.
                Enter(view, "Total Voltage (mV)", "3.7V");
                ClickRow(view, "Total Voltage (mV)");
                Assert.Equal("Total Voltage (mV) reference input wrong!", Ui.Get(view, () => result.Text));
                // The refused reference cell is coloured red.
                Assert.Equal(System.Drawing.Color.Red, Ui.Get(view, () => row.Cells[2].Style.BackColor));
                Assert.Empty(chip.Register(0xA0));

                Ui.Do(view, () => result.Text = "");
                ClickRow(view, "Board Offset");
                // A row without an SBS row gives no result text at all, neither success nor
                // failure.
                Assert.Equal("", Ui.Get(view, () => result.Text));

                chip.Silent = true;
                Enter(view, "Total Voltage (mV)", "3700");
                ClickRow(view, "Total Voltage (mV)");
                // The reference is valid, so the failure comes from the silent chip. The cell
                // below is therefore not red.
                Assert.Equal("Calibrate Fail!", WaitResult(view));
                Assert.NotEqual(System.Drawing.Color.Red, Ui.Get(view, () => row.Cells[2].Style.BackColor));
                // Silent is cleared before Session.Exit.
                chip.Silent = false;
                Session.Exit(main);
            }
        }

        /// <summary>
        /// ClearSelection clears the ticks of the current channel (1, beside channel 0), so the
        /// selected run that follows has nothing to send.
        /// </summary>
        [Fact]
        public void ClearSelectionClearsTheCurrentChannel()
        {
            Domain.Run(ClearScenario);
        }

        private static void ClearScenario()
        {
            // Data for channels 0 and 1 is created before any Calibration call, and the next
            // assertion expects channel 1 to be current.
            Data.Create(SelectIC.SH367303, 0);
            Data.Create(SelectIC.SH367303, 1);
            // An empty handler is attached to ProBar2 ahead of DoCalibrate.
            Calibration.ProBar2 += (index, length) => { };
            Assert.Equal(1, Calibration.CurrentChannel);
            Assert.True(Calibration.AddSelection(CaliCMD.CaliVOLTotal, true, "3700"));
            Calibration.ClearSelection();
            // After ClearSelection the run has nothing to send and still reports true.
            Assert.True(Calibration.DoCalibrate());
        }
    }
}
