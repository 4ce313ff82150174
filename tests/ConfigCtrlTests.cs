using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The shared ConfigCtrl in the windows the main window opens: the 7003 at 26 read over Modbus
/// RTU scales its readings by the type code it holds (08, +-10 V), and the DL-1038 at 24, whose
/// window never reads the configuration, keeps its type code when its configuration is written.
/// </summary>
public class ConfigCtrlTests : IClassFixture<StandIn>
{
    static Form Open<T>(frmMain main, short address, bool modbus) where T : Form
    {
        SearchComportOption option = StartTests.Options(address, address);
        option.useTimeout = 1000;
        option.useDCON = !modbus;
        option.useRTU = modbus;
        Assert.Equal(1, main.Search(option));
        Assert.NotNull(main.OpenModule(main.ioList[0]));
        return Application.OpenForms.OfType<T>().Last();
    }

    [Fact]
    public void Configuration_IsReadOverModbus_AndAWriteKeepsTheModulesTypeCode()
    {
        frmMain main = new frmMain();
        try
        {
            Form ai = Open<frmAI_VC>(main, 0x26, true);
            TextBox ch0 = StartTests.Find<TextBox>(ai, "txtValue0");
            for (int i = 0; i < 50 && ch0.Text != "+1.250"; i++) StartTests.Pump(main, 1);
            Assert.Equal("+1.250", ch0.Text);
            ai.Close();

            Form logger = Open<frmDL103x>(main, 0x24, false);
            StartTests.Pump(main, 5);
            StartTests.Click(logger, "btnSetting");
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module("DL1038", 0x24, 0), new CmdDebug("TEST"), ref readCnt, "$242", ref rec, ref wT));
            Assert.Equal("!24080A00", rec);
            logger.Close();
        }
        finally
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToArray()) f.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }
}
