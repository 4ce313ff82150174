using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The voltage/current analog input window (plugin AI_VC, window frmAI_VC), opened from the
/// main window on the 7003 the stand-in plays at 1B (eight inputs with a range each, four alarm
/// outputs): live readings, a channel's range and an alarm limit sent and read back, and the
/// offline command file of the window opened from a saved list; on the 7017 at 01 (one type code
/// for the module) the type code set from the window's configuration.
/// </summary>
public class AIVCTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Address of the 7003; the one-argument Dcon sends to it.
    /// </summary>
    const short Address = 0x1B;

    static string Dcon(string cmd)
    {
        return Dcon(cmd, "7003", Address);
    }

    static string Dcon(string cmd, string id, short address)
    {
        short readCnt = 0, wT = 0;
        string rec = string.Empty;
        CmdDebug p = new CmdDebug(cmd.Substring(3));
        p.cmd = cmd;
        Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module(id, address, 0), p, ref readCnt, cmd, ref rec, ref wT));
        return rec;
    }

    /// <summary>
    /// Lets the window poll until the check holds (a busy machine may miss a reply in a pass).
    /// </summary>
    static void PumpUntil(frmMain main, System.Func<bool> check)
    {
        // Stops as soon as the check holds, or after 50 single passes; the assertion after it then
        // fails showing the text actually found.
        for (int i = 0; i < 50 && !check(); i++) StartTests.Pump(main, 1);
    }

    static void CloseAll(params frmMain[] mains)
    {
        // ToArray copies the forms first, since closing one removes it from Application.OpenForms
        // during the loop.
        foreach (Form f in Application.OpenForms.OfType<frmAI_VC>().ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            // Lets each main window run five passes before it is closed itself.
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void Window_ShowsReadings_SetsAChannelRange_AndAnAlarmLimit()
    {
        frmMain main = new frmMain();
        try
        {
            // Searching from Address to Address must find exactly one module.
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            Assert.Equal("AI_VC", main.ioList[0].module.moduleClass);
            Assert.IsType<AI_VC>(main.OpenModule(main.ioList[0]));
            Form window = Application.OpenForms.OfType<frmAI_VC>().Last();
            TextBox ch1 = StartTests.Find<TextBox>(window, "txtValue1");
            PumpUntil(main, () => ch1.Text == "+2.500");
            Assert.Equal("+1.250", StartTests.Find<TextBox>(window, "txtValue0").Text);
            Assert.Equal("+2.500", StartTests.Find<TextBox>(window, "txtValue1").Text);

            ComboBox range = StartTests.Find<ComboBox>(window, "cboType1");
            // Picks the entry by the "[09]" at the start of its text, not by a fixed index.
            range.SelectedIndex = range.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("[09]"));
            StartTests.Click(window, "btnSet");
            StartTests.Pump(main, 10);
            // The reply reads channel C1 back with range R09, so btnSet reached the module.
            Assert.Equal("!1BC1R09", Dcon("$1B8C1"));

            StartTests.Find<TextBox>(window, "txtHigh0").Text = "+05.000";
            StartTests.Click(window, "btnAlarmSet");
            StartTests.Pump(main, 10);
            // The high limit of channel 0, as typed, comes back from the module.
            Assert.Equal("!1B+05.000", Dcon("@1BRHC0"));

            window.Close();
            StartTests.Pump(main, 10);
            // Closing drops the plugin, so the reopened window builds its state anew from the
            // module.
            Assert.Empty(main.plugins);
            main.OpenModule(main.ioList[0]);
            window = Application.OpenForms.OfType<frmAI_VC>().Last();
            TextBox high = StartTests.Find<TextBox>(window, "txtHigh0");
            // The reopened window shows "5", not the "+05.000" typed earlier, so the value was
            // read back from the module.
            PumpUntil(main, () => high.Text == "5");
            Assert.Equal("5", high.Text);
            Assert.StartsWith("[09]", StartTests.Find<ComboBox>(window, "cboType1").Text);
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void Window_Of_A7017_SetsTheModulesTypeCode()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(1, 1)));
            main.OpenModule(main.ioList[0]);
            Form window = Application.OpenForms.OfType<frmAI_VC>().Last();
            TextBox ch0 = StartTests.Find<TextBox>(window, "txtValue0");
            PumpUntil(main, () => ch0.Text == "+1.250");
            Assert.Equal("+1.250", ch0.Text);
            ComboBox type = StartTests.Find<ComboBox>(window, "cboTypeCode");
            // The 7017 starts with type code 08.
            Assert.StartsWith("[08]", type.Text);

            type.SelectedIndex = type.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("[09]"));
            StartTests.Click(window, "btnSetting");
            StartTests.Pump(main, 5);
            // The $012 reply has 09 after the address 01, so btnSetting wrote the chosen type
            // code.
            Assert.Equal("!01090A00", Dcon("$012", "7017", 1));
            Assert.StartsWith("[09]", type.Text);
            // Setting the module's type code also changes channel 0's range box.
            Assert.StartsWith("[09]", StartTests.Find<ComboBox>(window, "cboType0").Text);
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void SavedList_OpensOffline_AndTheWindowWritesItsOfflineCommandFile()
    {
        // main searches and saves the list, and offline opens it without any search.
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            main.Search(StartTests.Options(Address, Address));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            CIO io = offline.ioList[0];
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(io) + ".ini");
            // Deleted first, so the lines checked below can only come from this window.
            File.Delete(file);
            offline.OpenModule(io);
            Form window = Application.OpenForms.OfType<frmAI_VC>().Last();
            StartTests.Pump(offline, 10);
            ComboBox range = StartTests.Find<ComboBox>(window, "cboType1");
            range.SelectedIndex = range.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("[09]"));
            StartTests.Click(window, "btnSet");
            window.Close();
            StartTests.Pump(offline, 10);
            Assert.Empty(offline.plugins);
            // Read only after the window has closed and offline has been pumped.
            string[] lines = File.ReadAllLines(file);
            Assert.Contains("MODULE_CONFIG=2501000A0021F", lines);
            Assert.Contains("CH0_INPUT_RANGE=247C0R0821F", lines);
            Assert.Contains("CH1_INPUT_RANGE=247C1R0921F", lines);
        }
        finally
        {
            CloseAll(main, offline);
        }
    }
}
