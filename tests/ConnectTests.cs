using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.USBCOM;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J1, J3: the port dialog opens the stand-in's port and the main window starts on it;
    /// Option -> Comm Config closes and reopens the port, and the status panel follows.
    /// J5: the SingleLine/DoubleLine boxes set how the serial layer waits for a reply.
    /// The channel configuration kept in the settings.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void CommConfigClosesAndReopensThePortAndTheStatusPanelFollows()
        {
            Domain.Run(CommConfigScenario);
        }

        private static void CommConfigScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Label port = Ui.Field<Label>(main, "label_Port");
                Ui.Until(() => Ui.Get(main, () => port.Text) == "Port OK", "Port OK");
                Assert.True(Communicator.ReadWord(0x01));
                Assert.Equal(0x0E74, Communicator.GetDualByte());

                Ui.Click(Ui.Field<ToolStripMenuItem>(main, "ComConfigToolStripMenuItem"), main);
                Form_ComSelect dialog = Ui.WaitForm<Form_ComSelect>();
                Assert.False(Ui.Get(dialog, () => Ui.Field<ComboBox>(dialog, "comboBox_ICName").Enabled));
                Session.OpenPort(dialog);
                Button openClose = Ui.Field<Button>(dialog, "btnOpenOrCloseSerial");
                Ui.Click(openClose);
                Ui.Until(() => Ui.Get(main, () => port.Text) == "Port Fail", "Port Fail once the port is closed");
                Session.OpenPort(dialog);
                Ui.Click(Ui.Field<Button>(dialog, "button_ok"));
                Ui.WaitClosed(dialog);
                Ui.Until(() => Ui.Get(main, () => port.Text) == "Port OK", "Port OK after reopening");
                Assert.True(Communicator.ReadWord(0x01));
                Assert.Equal(0x0E74, Communicator.GetDualByte());
                Session.Exit(main);
            }
        }

        /// <summary>
        /// The 1-second tick writes the status panel on the window's thread: with the window
        /// library's check for calls from other threads on (as under a debugger), the panel
        /// follows the chip's SOC and no error box comes up.
        /// </summary>
        [Fact]
        public void StatusPanelIsWrittenOnTheWindowThread()
        {
            Domain.Run(WindowThreadScenario);
        }

        private static void WindowThreadScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Label soc = Ui.Field<Label>(main, "labelSOC");
                Ui.Until(() => Ui.Get(main, () => soc.Text) == "SOC = 80%", "SOC = 80%");
                Control.CheckForIllegalCrossThreadCalls = true;
                chip.SetRegister(0x13, 0x00, 0x14);
                Ui.Until(() => Ui.Get(main, () => soc.Text) == "SOC = 20%", "SOC = 20%");
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "MessageBoxForm");
                Session.Exit(main);
            }
        }

        /// <summary>
        /// On a single wire the request comes back before the reply: SINGLE waits for both and
        /// reads right, DOUBLE takes the echo for the reply. Without the echo DOUBLE reads right.
        /// </summary>
        [Fact]
        public void SingleLineReadsAnEchoingLineAndDoubleLineDoesNot()
        {
            Domain.Run(WireScenario, null, "echo", true);
            Domain.Run(WireScenario, null, "echo", false);
        }

        private static void WireScenario()
        {
            bool echo = Domain.Arg<bool>("echo");
            using (Chip chip = Chip.Start("303", echo))
            {
                MainForm main = Session.OpenMainWindow("SH367303", singleWire: echo);
                if (echo)
                {
                    Assert.Equal(COMMLINE.SINGLE, Program.ComLine);
                    Assert.True(Communicator.ReadWord(0x01));
                    Assert.Equal(0x0E74, Communicator.GetDualByte());
                    Ui.Click(Ui.Field<CheckBox>(main, "checkBox_DOUBLE"));
                    Ui.Until(() => Program.ComLine == COMMLINE.DOUBLE, "DoubleLine");
                    Assert.False(Ui.Get(main, () => Ui.Field<CheckBox>(main, "checkBox_SINGLE").Checked));
                    // An attempt whose poll oversleeps the echo's 30 ms lead reads the reply
                    // after it; three reads in a row do not all get that chance.
                    Assert.Contains(false, Enumerable.Range(0, 3).Select(i => Communicator.ReadWord(0x01)).ToArray());
                }
                else
                {
                    Assert.Equal(COMMLINE.DOUBLE, Program.ComLine);
                    Assert.True(Communicator.ReadWord(0x01));
                    Assert.Equal(0x0E74, Communicator.GetDualByte());
                }
                Session.Exit(main);
            }
        }

        /// <summary>
        /// The stored UART channel comes back at start; a second channel can be set up and
        /// selected, and building a protocol object keeps the selection. Both are stored.
        /// </summary>
        [Fact]
        public void ChannelSettingsAreKeptAndASecondChannelCanBeSelected()
        {
            string folder = Domain.NewFolder();
            Domain.Run(ChannelScenario, folder);
            string ini = File.ReadAllText(Path.Combine(folder, StartTests.IniFile));
            Assert.Contains("USB_ChannelConfig0=0__UARTPorts__0000__2__UART__", ini);
            Assert.Contains("USB_ChannelConfig1=1__UARTPorts__0000__1__UART__", ini);
        }

        /// <summary>
        /// Checked once the program has ended, so that a failure leaves no program running.
        /// </summary>
        private static void ChannelScenario()
        {
            File.WriteAllText(StartTests.IniFile, "[Settings]\nLanguage=0\nSelectedIC=SH367303\nUSB_ChannelConfig0=0__UARTPorts__0000__2__UART__\n");
            MainForm main = StartTests.OpenMainWindow();
            int subChannel0 = USB.GetUSB(0).USBSubChannel;
            System.Exception setUp = Record.Exception(() => USB_Configuration.SetChannelInfo(1, "UARTPorts", 1, 0, "UART"));
            USB_Base channel1 = USB.GetUSB(1);
            USB.USBChan = 1;
            USB.Create(USBR_367303.ReadSM);
            int selected = USB.USBChan;
            USB.USBChan = 0;
            Session.Exit(main);
            Assert.Equal(1, subChannel0);
            Assert.Null(setUp);
            Assert.Equal(0, channel1.USBSubChannel);
            Assert.Equal(1, selected);
        }
    }
}
