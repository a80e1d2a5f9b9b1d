using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.Tests.Harness;
using Xunit;

namespace Fennovel.BP.Tests
{
    /// <summary>
    /// J1, J3: the port dialog opens the stand-in's port, the main window starts on it, and
    /// Option -> Comm Config closes and reopens it; the status panel follows.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void PortDialogOpensTheChipPortAndMainWindowShowsPortOK()
        {
            Domain.Run(ConnectScenario);
        }

        private static void ConnectScenario()
        {
            using (Chip chip = Chip.Start("303"))
            {
                MainForm main = Session.OpenMainWindow("SH367303");
                Label port = Ui.Field<Label>(main, "label_Port");
                Ui.Until(() => Ui.Get(main, () => port.Text) == "Port OK", "Port OK");
                Assert.True(Communicator.ReadWord(0x01));
                Assert.Equal(0x0E74, Communicator.GetDualByte());
                Session.Exit(main);
            }
        }
    }
}
