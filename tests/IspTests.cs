using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fennovel.BP.DeviceFirmwareUpdate;
using Fennovel.BP.GUI;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// Option -> ISP: HEX files chosen in the real file dialog, the update run against the chip
    /// stand-in, and the error paths (bad HEX file, silent chip).
    /// </summary>
    public class IspTests
    {
        /// <summary>
        /// Intel HEX data records of 16 bytes for image, then the end record.
        /// </summary>
        private static string Hex(byte[] image)
        {
            StringBuilder text = new StringBuilder();
            for (int address = 0; address < image.Length; address += 16)
            {
                int length = System.Math.Min(16, image.Length - address);
                int sum = length + (address >> 8) + (address & 0xff);
                text.Append(":" + length.ToString("X2") + address.ToString("X4") + "00");
                for (int i = 0; i < length; i++)
                {
                    text.Append(image[address + i].ToString("X2"));
                    sum += image[address + i];
                }
                text.Append(((-sum) & 0xff).ToString("X2") + "\n");
            }
            return text.Append(":00000001FF\n").ToString();
        }

        private static byte[] Pattern(int length, int seed)
        {
            return Enumerable.Range(0, length).Select(i => (byte)(i ^ (i >> 8) ^ seed)).ToArray();
        }

        private static Form_ISP OpenIsp(MainForm main)
        {
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "iSPToolStripMenuItem"), main);
            return Ui.WaitForm<Form_ISP>();
        }

        /// <summary>
        /// Clicks the dialog's open button and answers Mono's file dialog as a user does: the
        /// full path typed into its file-name box, then its Open button.
        /// </summary>
        private static void ChooseFile(Form_ISP isp, string button, string path)
        {
            Ui.Click(Ui.Field<Button>(isp, button));
            Form dialog = Ui.AnswerFileDialog(path);
            // Not Ui.WaitClosed: under Mono an Invoke on the closing file dialog can hang.
            Ui.Until(() => !dialog.Visible, "the file dialog to close");
        }

        private static string Text(Form_ISP isp, string control)
        {
            return Ui.Get(isp, () => Ui.Field<Control>(isp, control).Text);
        }

        /// <summary>
        /// Enabled of views the ISP callbacks lock (BackUp and AFE count, PRO is the plain Form's).
        /// </summary>
        private static bool[] ViewsEnabled(MainForm main)
        {
            return Ui.Get(main, () => new[] { Form_BackUp.GetSelectForm(0).Enabled, Form_AFE.GetSelectForm(0).Enabled, Form_PRO.GetSelectForm(0).Enabled });
        }

        [Fact]
        public void UpdateWritesCodeAndE2romIntoTheChip()
        {
            Domain.Run(UpdateScenario);
        }

        private static void UpdateScenario()
        {
            // The code pass copies 0x0000-0xF3FF from the image, so the smallest code image that
            // passes is that long; it keeps the jump to the loader at 0x0000.
            byte[] code = Pattern(0xF400, 0x5A);
            code[0] = 0x02;
            code[1] = 0xF4;
            code[2] = 0x00;
            byte[] e2rom = Pattern(100, 0xC3);
            File.WriteAllText("code.hex", Hex(code));
            File.WriteAllText("e2rom.hex", Hex(e2rom));
            using (Chip chip = Chip.Start("303", false))
            {
                MainForm main = Session.OpenMainWindow("SH367303", false);
                Form_ISP isp = OpenIsp(main);
                ChooseFile(isp, "button_OpenCode", Path.GetFullPath("code.hex"));
                Assert.Equal("Start: 0x0000  End: 0xF400  Size: 62464 Bytes", Text(isp, "label_CodeInfo"));
                ChooseFile(isp, "button_OpenE2ROM", Path.GetFullPath("e2rom.hex"));
                Assert.Equal("Start: 0x0000  End: 0x0064  Size: 100 Bytes", Text(isp, "label_E2ROMInfo"));

                ProgressBar bar = Ui.Field<ProgressBar>(isp, "progressBar_ISP");
                Ui.Click(Ui.Field<Button>(isp, "button_Start"));
                Ui.Until(() => Text(isp, "label_Status").StartsWith("Code Region Updating: ") && Ui.Get(isp, () => bar.Value) > 0, "the code region to be written", 60000);
                int progress = Ui.Get(isp, () => bar.Value);
                Assert.Equal(new[] { false, false, false }, ViewsEnabled(main));
                Assert.False(Ui.Get(isp, () => Ui.Field<Button>(isp, "button_Start").Enabled));
                Ui.Until(() => Ui.Get(isp, () => bar.Value) > progress, "the progress to move", 60000);

                Ui.WaitForm<Form_MessageBox>(null, 120000);
                Assert.Equal("Update Success!", Session.Message());
                Assert.Equal("E2ROM Region Updating: 1024/1024", Text(isp, "label_Status"));
                Assert.Equal(new[] { true, true, true }, ViewsEnabled(main));
                Assert.Equal(code, chip.Code(0, 0xF400));
                Assert.Equal(e2rom, chip.E2rom(0, 100));
                Ui.Answer(isp, DialogResult.Cancel);
                Ui.Until(() => !isp.Visible, "the ISP dialog to close");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// A HEX file whose data begins at 0x0010: the decoded image, and the image packed from
        /// that decode, hold the file's bytes from its start address.
        /// </summary>
        [Fact]
        public void ImageOfHexStartingAboveZeroHoldsTheFilesBytes()
        {
            byte[] data = Pattern(48, 0x33);
            string path = Path.Combine(Domain.NewFolder(), "above.hex");
            File.WriteAllText(path, string.Join("\n", Hex(data).Split('\n').Skip(1)));
            IAP_DataBase decoded = null;
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                Assert.True(FWHexDecode.Decode_C51(file, ref decoded));
            }
            Assert.Equal(0x10, decoded.Address);
            Assert.Equal(data.Skip(16).ToArray(), decoded.Data);
            IAP_DataBase packed = null;
            FWHexDecode.HexFileEncrypt(path, ref packed);
            Assert.Equal(decoded.Data, packed.Data);
        }

        [Fact]
        public void BadHexFileAndSilentChipEndWithTheMessage()
        {
            Domain.Run(ErrorScenario);
        }

        private static void ErrorScenario()
        {
            string hex = Hex(Pattern(100, 0x11));
            // The first record's checksum byte is off by one.
            string[] lines = hex.Split('\n');
            lines[0] = lines[0].Substring(0, 41) + ((System.Convert.ToInt32(lines[0].Substring(41), 16) + 1) & 0xff).ToString("X2");
            File.WriteAllText("bad.hex", string.Join("\n", lines));
            File.WriteAllText("e2rom.hex", hex);
            using (Chip chip = Chip.Start("303", false))
            {
                MainForm main = Session.OpenMainWindow("SH367303", false);
                Form_ISP isp = OpenIsp(main);
                ChooseFile(isp, "button_OpenCode", Path.GetFullPath("bad.hex"));
                Assert.Equal("HEX File Checksum Error!", Text(isp, "label_CodeInfo"));
                ChooseFile(isp, "button_OpenE2ROM", Path.GetFullPath("e2rom.hex"));

                chip.Silent = true;
                Ui.Click(Ui.Field<Button>(isp, "button_Start"));
                Assert.Equal("IAP Version Wrong!", Session.Message());
                Assert.Equal(new[] { true, true, true }, ViewsEnabled(main));
                Assert.True(Ui.Get(isp, () => Ui.Field<Button>(isp, "button_Start").Enabled));
                Ui.Answer(isp, DialogResult.Cancel);
                Ui.Until(() => !isp.Visible, "the ISP dialog to close");
                Session.Exit(main);
            }
        }
    }
}
