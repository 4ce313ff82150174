/*
 * Drives frmMain through a module search, a DL-10 window and a saved list reopened offline, with
 * the StandIn fixture answering on StandIn.Port. Options builds the search settings every test
 * uses. Pump lets queued events and the main window's polling run, and Find and Click reach
 * controls nested anywhere in a form. The offline test needs its steps in order: save a list, open
 * it in a second frmMain, delete any old .ini file, open and close the window, then read the file.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The start's main window against the module stand-in: search, the DL-10's window, and a
/// saved list opened offline.
/// </summary>
public class StartTests : IClassFixture<StandIn>
{
    public static SearchComportOption Options(short start, short end)
    {
        SearchComportOption option = new SearchComportOption();
        // All searches go to the StandIn port, and the address range is inclusive, so Options(8,
        // 10) covers three addresses.
        option.portNumber = StandIn.Port;
        option.startAddress = start;
        option.endAddress = end;
        option.useTimeout = 300;
        // Clearing first leaves 10 as the only baudrate entry.
        option.baudrate.Clear();
        option.baudrate.Add(10);
        return option;
    }

    /// <summary>
    /// Lets the windows run: events, and the main window's polling.
    /// </summary>
    public static void Pump(frmMain main, int passes)
    {
        for (int i = 0; i < passes; i++)
        {
            // Each pass handles pending window messages, runs one polling step and waits 20 ms, so
            // 20 passes give the windows about 400 ms.
            Application.DoEvents();
            main.Poll();
            Thread.Sleep(20);
        }
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        // Searching with true also looks inside tab pages and panels. If no control has the name,
        // indexing [0] throws.
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Clicks a button, on whichever tab it is.
    /// </summary>
    public static void Click(Form form, string name)
    {
        // Calling the protected OnClick through reflection runs the Click handlers even when the
        // button's tab is not showing.
        typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>(form, name), new object[] { System.EventArgs.Empty });
    }

    [Fact]
    public void Search_ListsEachModuleWithItsFirmware_OrSaysNoneAnswered()
    {
        frmMain main = new frmMain();
        Assert.Equal(2, main.Search(Options(8, 10)));
        Assert.Equal(new[] { "7080", "DL10" }, main.ioList.Select(io => io.module.ID));
        Assert.Equal(new[] { "B2.07", "A1.0" }, main.ioList.Select(io => io.module.Firmware));
        Assert.Equal("DL_10", main.ioList[1].module.moduleClass);
        // An empty range returns 0, and the main window's status bar reports it.
        Assert.Equal(0, main.Search(Options(0x20, 0x21)));
        Assert.Contains("No module found", main.Controls.OfType<StatusBar>().Single().Text);
        main.Close();
    }

    [Fact]
    public void DL10Window_ShowsConfigurationAndReadings_AndSendsASetting()
    {
        frmMain main = new frmMain();
        main.Search(Options(10, 10));
        IPlugin plugin = main.OpenModule(main.ioList[0]);
        Form window = Application.OpenForms.OfType<frmDL10>().Last();
        Pump(main, 20);
        // The configuration tab's ConfigCtrl shows the address as decimal and then hex, so 10
        // becomes "10[0Ah]".
        Assert.Contains(window.Controls.Find("tbConfiguration", true)[0].Controls.OfType<ConfigCtrl>().Single().Controls.OfType<ComboBox>(), c => c.Text == "10[0Ah]");
        Assert.Equal("025.20", Find<TextBox>(window, "txtAITempC").Text);
        Assert.Equal("045.50", Find<TextBox>(window, "txtAIHumid").Text);

        Click(window, "btnTemperatureUp");
        Pump(main, 10);
        Assert.Equal("001.00", Find<TextBox>(window, "txtTemperatureOffset").Text);
        // The offset adds to the reading: 025.20 + 001.00 = 026.20.
        Assert.Equal("026.20", Find<TextBox>(window, "txtAITempC").Text);

        window.Close();
        Pump(main, 10);
        // Closing the window takes its plugin out of main.plugins once the pumps let it finish.
        Assert.Empty(main.plugins);
        main.Close();
    }

    [Fact]
    public void SavedList_OpensOffline_AndTheWindowWritesItsOfflineCommandFile()
    {
        frmMain main = new frmMain();
        main.Search(Options(8, 10));
        string path = Path.GetTempFileName();
        Assert.True(main.SaveList(path));

        frmMain offline = new frmMain();
        Assert.True(offline.OpenList(path));
        Assert.Equal(new[] { "7080", "DL10" }, offline.ioList.Select(io => io.module.ID));
        CIO dl10 = offline.ioList[1];
        Assert.True(dl10.isOffline);
        string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(dl10) + ".ini");
        // The old file is deleted so the later assert can only match what this run writes.
        File.Delete(file);
        offline.OpenModule(dl10);
        Form window = Application.OpenForms.OfType<frmDL10>().Last();
        Pump(offline, 10);
        Assert.Equal("000.00", Find<TextBox>(window, "txtTemperatureOffset").Text);
        window.Close();
        Pump(offline, 10);
        // The offline command file is written when the window closes, not when it opens.
        Assert.Contains("SENSOR_TEMPERATURE_OFFSET=40TO+000.0021F", File.ReadAllLines(file));
        main.Close();
        offline.Close();
    }
}
