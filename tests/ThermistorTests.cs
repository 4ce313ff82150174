/*
 * Tests the UI_Thermistor window on the module that the StandIn fixture answers as at address
 * 0x14, and on two modules found over Modbus RTU. Open, SelectType and CloseAll reuse StartTests'
 * helpers to open a window, choose a channel's type and click Set, then close every thermistor
 * window before its frmMain. Each test keeps its frmMain objects in try/finally, so a failed
 * assert still closes them and leaves no window open for the next test. One check reads the type
 * back from the module with a direct command instead of from the window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The thermistor window (plugin Thermistor) on the 7005 the stand-in plays, opened from the main
/// window: the channels' temperatures and type codes, a channel's type code set in the module,
/// and, opened offline from a saved list, its offline command file; over Modbus RTU (tTH8, 7005)
/// the temperature unit.
/// </summary>
public class ThermistorTests : IClassFixture<StandIn>
{
    /// <summary>
    /// 0x14 is address 20, and Search gets it as both the start and the end of the range.
    /// </summary>
    const short Address = 0x14;

    static Form Open(frmMain main, CIO io)
    {
        Assert.NotNull(main.OpenModule(io));
        // OpenModule must return a plugin, and the newest open UI_Thermistor is taken as that
        // plugin's window.
        return Application.OpenForms.OfType<UI_Thermistor>().Last();
    }

    static void SelectType(Form window, int ch, string text)
    {
        ComboBox box = StartTests.Find<ComboBox>(window, "cboType" + ch);
        // If text is not in the list, IndexOf returns -1 and the selection is cleared, which Set
        // would then send.
        box.SelectedIndex = box.Items.IndexOf(text);
        StartTests.Click(window, "btnSet");
    }

    static void CloseAll(params frmMain[] mains)
    {
        // The forms are copied with ToArray first, because closing a form removes it from
        // OpenForms during the loop.
        foreach (Form f in Application.OpenForms.OfType<UI_Thermistor>().ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void Window_ShowsTheChannelsTemperaturesAndTypeCodes_AndSetsATypeCodeInTheModule()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            Assert.Equal("Thermistor", main.ioList[0].module.moduleClass);
            Form window = Open(main, main.ioList[0]);
            StartTests.Pump(main, 10);
            Assert.Equal("+25.000", StartTests.Find<TextBox>(window, "txtValue0").Text);
            Assert.Equal("+28.500", StartTests.Find<TextBox>(window, "txtValue7").Text);
            Assert.Equal("[60] Thermistor", StartTests.Find<ComboBox>(window, "cboType0").Text);
            Assert.Equal("Temperature unit: Celsius", StartTests.Find<Label>(window, "lbUnit").Text);

            SelectType(window, 2, "[70] User-defined T70");
            StartTests.Pump(main, 5);
            // A separate CIO and a direct doDCONCmd read channel 2's type from the module, apart
            // from the window.
            CIO io = StandIn.Module("7005", Address, 0);
            CmdDebug p = new CmdDebug("CH2_INPUT_RANGE");
            short n = 0, w = 0;
            string rec = string.Empty;
            Assert.Equal(0, IOAPI.doDCONCmd(io, p, ref n, "$148C2", ref rec, ref w));
            // The reply ends in 70, the code just chosen, so the module holds it and not only the
            // combo box.
            Assert.Equal("!14C2R70", rec);
            Assert.Equal("[70] User-defined T70", StartTests.Find<ComboBox>(window, "cboType2").Text);
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void OverModbus_ShowsTheUnitTheModuleKeeps_AsTheTablesLibrarySetsIt()
    {
        frmMain main = new frmMain();
        try
        {
            SearchComportOption option = StartTests.Options(0x30, 0x31);
            // Turning DCON off and RTU on makes the search use Modbus RTU only, and it finds two
            // modules in 0x30..0x31.
            option.useDCON = false;
            option.useRTU = true;
            Assert.Equal(2, main.Search(option));
            CIO tth8 = main.ioList[0];
            IPlugin plugin = main.OpenModule(tth8);
            Form window = Application.OpenForms.OfType<UI_Thermistor>().Last();
            // The second module's window is opened and checked inline. window still refers to the
            // first one, tth8's.
            Assert.Equal("Temperature unit: Celsius", StartTests.Find<Label>(Open(main, main.ioList[1]), "lbUnit").Text);
            Assert.Equal("Temperature unit: Celsius", StartTests.Find<Label>(window, "lbUnit").Text);

            CmdDebug p = new CmdDebug(string.Empty);
            // The unit is changed in the module, behind the window's back, and a return of 0 means
            // the call succeeded.
            Assert.Equal(0, AIProtocol.SetDisplayFormat(tth8, ref p, "F"));
            // After DoRefresh the label shows Fahrenheit, so the window reads the unit again on
            // refresh rather than keeping the old one.
            plugin.DoRefresh();
            Assert.Equal("Temperature unit: Fahrenheit", StartTests.Find<Label>(window, "lbUnit").Text);
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void OpenedOfflineFromASavedList_SavesItsOfflineCommandFile()
    {
        // main searches and saves the list, and offline opens that list, so its CIO is marked
        // offline.
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            CIO io = offline.ioList[0];
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(io) + ".ini");
            File.Delete(file);

            Form window = Open(offline, io);
            StartTests.Pump(offline, 10);
            Assert.Equal("[60] Thermistor", StartTests.Find<ComboBox>(window, "cboType0").Text);
            SelectType(window, 2, "[70] User-defined T70");
            window.Close();
            StartTests.Pump(offline, 10);

            string[] lines = File.ReadAllLines(file);
            Assert.Contains("CH0_INPUT_RANGE=247C0R6021F", lines);
            // Channel 0 was left alone and channel 2 was changed, and the file holds a line for
            // each, so both channels are written.
            Assert.Contains("CH2_INPUT_RANGE=247C2R7021F", lines);
        }
        finally
        {
            CloseAll(main, offline);
        }
    }
}
