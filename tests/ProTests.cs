using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;
using Fennovel.BP.USBCOM;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J22: the PRO view's raw byte, word and buffer reads and writes (its button stays hidden, as
    /// the designer leaves it; the tests raise its Click), and the failures the transfers detect.
    /// </summary>
    public class ProTests
    {
        /// <summary>
        /// Scanning is turned off first, so the view's frames are the only ones on the wire.
        /// </summary>
        private static Form_PRO OpenView(MainForm main)
        {
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "scanoffToolStripMenuItem"), main);
            Ui.Until(() => !Form_SBS.GetSelectForm(0).IsScaning, "Scan Off");
            Ui.Click(Ui.Field<Button>(main, "button_PRO"));
            Form_PRO view = Form_PRO.GetSelectForm(0);
            Ui.Until(() => Ui.Get(view, () => view.Visible), "the PRO view");
            return view;
        }

        /// <summary>
        /// Fills the text boxes (name, text, ...), clicks the button, returns the result line.
        /// </summary>
        private static string Press(Form_PRO view, string button, params string[] boxes)
        {
            Label result = Ui.Field<Label>(view, "labelResult");
            Ui.Do(view, () =>
            {
                result.Text = "";
                for (int i = 0; i < boxes.Length; i += 2)
                    Ui.Field<TextBox>(view, boxes[i]).Text = boxes[i + 1];
            });
            Ui.Click(Ui.Field<Button>(view, button));
            Ui.Until(() => Ui.Get(view, () => result.Text) != "", button + " to finish");
            return Ui.Get(view, () => result.Text);
        }

        private static string Box(Form_PRO view, string name)
        {
            return Ui.Get(view, () => Ui.Field<TextBox>(view, name).Text);
        }

        [Fact]
        public void RawByteWordAndBufferReadsAndWritesReachTheChip()
        {
            Domain.Run(RawScenario);
        }

        private static void RawScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_PRO view = OpenView(main);
                Assert.Equal("Read BYTE Success", Press(view, "button_BYTE_Read", "textBox_ReadBYTE_CMD", "0x01"));
                Assert.Equal("0x0E", Box(view, "textBox_ReadBYTE_Data"));
                Assert.Equal("Read WORD Success", Press(view, "button_WORD_Read", "textBox_ReadWORD_CMD", "0x01"));
                Assert.Equal("0x0E74", Box(view, "textBox_ReadWORD_Data"));
                Assert.Equal("Read Buffer Success", Press(view, "button_Buffer_Read", "textBox_ReadBuffer_CMD", "10", "textBox_ReadBuffer_Len", "4"));
                Assert.Equal("FF FF FA 24 ", Box(view, "textBox_ReadBuffer_Buf"));

                Assert.Equal("Write BYTE Success", Press(view, "button_BYTE_Write", "textBox_ReadBYTE_CMD", "21", "textBox_ReadBYTE_Data", "0x5A"));
                Assert.Equal(new byte[] { 0x5A }, chip.Register(0x21));
                Assert.Equal("Write WORD Success", Press(view, "button_WORD_Write", "textBox_ReadWORD_CMD", "20", "textBox_ReadWORD_Data", "1234"));
                Assert.Equal(new byte[] { 0x12, 0x34 }, chip.Register(0x20));
                Assert.Equal("Write Buffer Success", Press(view, "button_Buffer_Write", "textBox_WriteBuffer_CMD", "22", "textBox_WriteBuffer_Len", "4", "textBox_WriteBuffer_Buf", "01 02 03"));
                Assert.Equal(new byte[] { 1, 2, 3, 0 }, chip.Register(0x22));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// A read made on a pool thread (an Async form) between this thread's read and its look at
        /// the result leaves that result as this thread read it.
        /// </summary>
        [Fact]
        public void ReadsOnTwoThreadsKeepTheirOwnResults()
        {
            Domain.Run(TwoThreadScenario);
        }

        private static void TwoThreadScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                OpenView(main);
                Assert.True(Communicator.ReadWord(0x01));
                Assert.True(Communicator.ReadBufferAsync(0x10, 4).Result);
                Assert.Equal(0x0E74, Communicator.GetDualByte());
                Assert.Equal(new byte[] { 0x0E, 0x74 }, Communicator.GetBuffer());
                Session.Exit(main);
            }
        }

        /// <summary>
        /// A reply whose CRC is wrong and a chip that does not answer both end in Fail, with the
        /// data box left as it was and nothing stored; so do the ISP's write-then-read and the
        /// unchecked read of a silent chip. The buttons are off while a transfer waits.
        /// </summary>
        [Fact]
        public void BadCrcAndSilenceEndInFail()
        {
            Domain.Run(FailScenario);
        }

        private static void FailScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_PRO view = OpenView(main);
                chip.Corrupt = true;
                Assert.Equal("Read WORD Fail", Press(view, "button_WORD_Read", "textBox_ReadWORD_CMD", "01", "textBox_ReadWORD_Data", ""));
                Assert.Equal("", Box(view, "textBox_ReadWORD_Data"));
                Assert.Equal("Read BYTE Fail", Press(view, "button_BYTE_Read", "textBox_ReadBYTE_CMD", "01"));
                Assert.Equal("Read Buffer Fail", Press(view, "button_Buffer_Read", "textBox_ReadBuffer_CMD", "10", "textBox_ReadBuffer_Len", "4"));
                chip.Corrupt = false;
                chip.Silent = true;
                Assert.Equal("Read WORD Fail", Press(view, "button_WORD_Read", "textBox_ReadWORD_CMD", "01"));
                Assert.Equal("Read BYTE Fail", Press(view, "button_BYTE_Read", "textBox_ReadBYTE_CMD", "01", "textBox_ReadBYTE_Data", ""));
                Assert.Equal("", Box(view, "textBox_ReadBYTE_Data"));
                byte[] data = new byte[4];
                Assert.False(USB.Create(USBR_367303.WriteMultiReadMulti).Read(0, new byte[] { 0xFF, 0xF9, 0x49, 0x53, 0x50, 0x00 }, ref data));
                Assert.False(USB.GetUSB(0).ReadMultiByte_NoCRC(0x10, ref data));
                Assert.Equal("Write WORD Fail", Press(view, "button_WORD_Write", "textBox_ReadWORD_CMD", "20", "textBox_ReadWORD_Data", "1234"));
                Assert.Empty(chip.Register(0x20));
                // While a transfer waits, the groups are disabled, so a second click starts none.
                GroupBox word = Ui.Field<GroupBox>(view, "groupBox_RWWORD");
                Ui.Click(Ui.Field<Button>(view, "button_WORD_Read"));
                Assert.False(Ui.Get(view, () => word.Enabled));
                Ui.Until(() => Ui.Get(view, () => word.Enabled), "the WORD group back after the read");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// While another thread holds the line, as a scan read does, a byte read, a word write and
        /// a control write (the ManufactureAccess row's) wait for it, then go through.
        /// </summary>
        [Fact]
        public void TransfersWaitWhileTheLineIsHeld()
        {
            Domain.Run(HeldScenario);
        }

        private static void HeldScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Form_PRO view = OpenView(main);
                Stopwatch held = Hold();
                Assert.Equal("Read BYTE Success", Press(view, "button_BYTE_Read", "textBox_ReadBYTE_CMD", "01"));
                Assert.True(held.ElapsedMilliseconds >= 900, "Read BYTE after " + held.ElapsedMilliseconds + " ms");
                held = Hold();
                Assert.Equal("Write WORD Success", Press(view, "button_WORD_Write", "textBox_ReadWORD_CMD", "20", "textBox_ReadWORD_Data", "1234"));
                Assert.True(held.ElapsedMilliseconds >= 900, "Write WORD after " + held.ElapsedMilliseconds + " ms");
                held = Hold();
                Assert.True(USB.Create(USBR_367303.ReadControl, USBW_367303.WriteControl).Write(0x18, new byte[] { 0x00, 0x20 }));
                Assert.True(held.ElapsedMilliseconds >= 900, "control write after " + held.ElapsedMilliseconds + " ms");
                Assert.Equal(new byte[] { 0x00, 0x20 }, chip.Register(0x18));
                Session.Exit(main);
            }
        }

        /// <summary>
        /// Takes the line's lock on another thread for a second; the watch starts once it is held.
        /// </summary>
        private static Stopwatch Hold()
        {
            USB_Base line = USB.GetUSB(0);
            ManualResetEvent taken = new ManualResetEvent(false);
            new Thread(() => { line.LockUSB(); taken.Set(); Thread.Sleep(1000); line.UnlockUSB(); }) { IsBackground = true }.Start();
            taken.WaitOne();
            return Stopwatch.StartNew();
        }
    }
}
