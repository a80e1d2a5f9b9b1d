/*
 * Drives the AFEReg view of channel 0 by its buttons inside Domain.Run, checking the fields a read
 * shows and that an out-of-range value is refused while flash class 0x0A stays unchanged. It also
 * checks what a valid write stores. A second test checks that GetSelectForm returns the view built
 * for each index.
 */
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J20, J21 (309 family): the AFEReg view shows the chip's AFE image (flash class 0x0A), writes
    /// a valid one back and resets the chip, and refuses a field out of range.
    /// </summary>
    public class AfeTests
    {
        /// <summary>
        /// The sixteen voltage and temperature boxes, in the same order as the expected texts of
        /// the read check.
        /// </summary>
        private static readonly string[] Fields =
        {
            "textBox_OVVOL", "textBox_OVVOLR", "textBox_UVVOL", "textBox_UVVOLR", "textBox_BALV", "textBox_PREV", "textBox_L0V", "textBox_PFVOL",
            "textBox_OTC", "textBox_OTCR", "textBox_UTC", "textBox_UTCR", "textBox_OTD", "textBox_OTDR", "textBox_UTD", "textBox_UTDR"
        };

        [Fact]
        public void ReadShowsTheChipImageWriteStoresItAndResetsTheChip()
        {
            Domain.Run(AfeScenario);
        }

        private static void AfeScenario()
        {
            using (Chip chip = Chip.Start("309"))
            {
                MainForm main = Session.OpenMainWindow("SH367309");
                Ui.Click(Ui.Field<Button>(main, "button_AFEReg"));
                Form_AFE view = Form_AFE.GetSelectForm(0);
                Ui.Until(() => Ui.Get(view, () => view.Visible), "the AFEReg view");
                Ui.Click(Ui.Field<Button>(view, "button_ReadAFE"));
                Assert.Equal("Read AFE Success!", Session.Message());
                Assert.Equal(new[] { "4250", "4150", "2800", "3000", "3600", "2000", "1000", "4400", "70", "60", "-10", "-5", "75", "65", "-20", "-10" },
                    Ui.Get(view, () => Fields.Select(f => Ui.Field<TextBox>(view, f).Text).ToArray()));
                Assert.Equal("13", Ui.Get(view, () => Ui.Field<ComboBox>(view, "comboBox_BatCnt").Text));

                // The first 25 bytes of class 0x0A are copied before any write, so the refused
                // write can be shown to leave them as they were.
                byte[] image = chip.FlashClass(0x0A).Take(25).ToArray();
                TextBox ov = Ui.Field<TextBox>(view, "textBox_OVVOL");
                // 4600 must be refused with the parameter message, and nothing may reach the chip.
                Ui.Do(view, () => ov.Text = "4600");
                Ui.Click(Ui.Field<Button>(view, "button_WriteAFE"));
                Assert.Equal("Parameter error, please re-enter", Session.Message());
                Assert.Equal(image, chip.FlashClass(0x0A).Take(25));

                Ui.Do(view, () => ov.Text = "4200");
                Ui.Click(Ui.Field<Button>(view, "button_WriteAFE"));
                Assert.Equal("Write AFE Success!", Session.Message());
                // Only byte 3 changes: 4200 / 5 = 840 = 0x348, and & 0xFF keeps 0x48.
                image[3] = 4200 / 5 & 0xFF;
                Assert.Equal(image, chip.FlashClass(0x0A).Take(25));
                Assert.Equal(new byte[] { 0x00, 0x41 }, chip.Register(0x30));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Each channel's view is kept under its own index.
        /// </summary>
        [Fact]
        public void EachChannelsViewIsFoundByItsIndex()
        {
            Domain.Run(ChannelScenario);
        }

        private static void ChannelScenario()
        {
            // No chip or main window is needed, because only the lookup by index is checked.
            Form_AFE first = new Form_AFE(0);
            Form_AFE second = new Form_AFE(1);
            Assert.Same(first, Form_AFE.GetSelectForm(0));
            Assert.Same(second, Form_AFE.GetSelectForm(1));
        }
    }
}
