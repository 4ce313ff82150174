using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The analog output window (plugin AO), opened from the main window on the modules the
/// stand-in plays: a 97024 (a type code and slew rate per channel) and a 7024 (one type code,
/// its slew rate in the configuration). What the window shows is checked against what the
/// stand-in holds, read with a second CIO on the same line.
/// </summary>
public class AOTests : IClassFixture<StandIn>
{
    const short PerChannel = 0x19, OneType = 0x1A, HardwareConfigured = 0x16;

    [Fact]
    public void Window_ShowsEachChannelsOutputAndType_WritesAnOutput_AndRefusesOneOutOfRange()
    {
        frmMain main = new frmMain();
        try
        {
            IPlugin plugin;
            Form window = Open(main, PerChannel, "97024", out plugin);
            CIO probe = Probe("97024", PerChannel);
            CmdDebug p = new CmdDebug("");
            Pump(plugin, 3);
            for (int ch = 0; ch < 4; ch++)
            {
                Assert.Equal("[03] -10 ~ +10 V", StartTests.Find<ComboBox>(window, "cboAOType" + ch).Text);
                Assert.Equal("+0.000", StartTests.Find<TextBox>(window, "txtAOReadBack" + ch).Text);
            }

            Output(window, 1, "4.25");
            Pump(plugin, 3);
            float value = 0;
            int count = 0;
            Assert.Equal(0, AOProtocol.Read_AO(probe, ref p, 1, 0, ref value, ref count));
            Assert.Equal(4.25f, value);
            Assert.Equal("+4.250", StartTests.Find<TextBox>(window, "txtAOReadBack1").Text);

            // -10 ~ +10 V: the module refuses 12 V (?AA), which the window shows in a message box
            // and its result line; CH1 keeps 4.25.
            List<string> boxes = Answering(() => Output(window, 1, "12"));
            Assert.Contains(boxes, b => b.Contains("SET_CH1_AO") && b.Contains("?19"));
            Assert.StartsWith("CH1 output failed", StartTests.Find<Label>(window, "lbAOResult").Text);
            Assert.Equal(0, AOProtocol.Read_AO(probe, ref p, 1, 0, ref value, ref count));
            Assert.Equal(4.25f, value);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    [Fact]
    public void PowerOnAndSafeValues_AndTheSlewRate_AreSetAndReadBack()
    {
        frmMain main = new frmMain();
        try
        {
            IPlugin plugin;
            Form window = Open(main, OneType, "7024", out plugin);
            CIO probe = Probe("7024", OneType);
            CmdDebug p = new CmdDebug("");
            Pump(plugin, 3);
            float value = 0;
            int count = 0;

            StartTests.Find<TextBox>(window, "txtAOOutput2").Text = "2.5";
            StartTests.Click(window, "btnAOPowerOn2");
            StartTests.Find<TextBox>(window, "txtAOOutput2").Text = "-1.25";
            StartTests.Click(window, "btnAOSafe2");
            Assert.Equal(0, AOProtocol.GetPowerOn_AO(probe, ref p, 0, 2, ref value, ref count));
            Assert.Equal(2.5f, value);
            Assert.Equal(0, AOProtocol.GetSafeValue_AO(probe, ref p, 0, 2, ref value, ref count));
            Assert.Equal(-1.25f, value);
            Assert.Equal("+2.500", StartTests.Find<TextBox>(window, "txtAOPowerOn2").Text);
            Assert.Equal("-1.250", StartTests.Find<TextBox>(window, "txtAOSafe2").Text);

            // The slew rate is FF bits 2-5 of the configuration: index 5 (1 V/s) is sent with
            // %AANNTTCCFF and, read again from the module ($AA2), selected again.
            ComboBox slew = StartTests.Find<ComboBox>(window, "cboSlewRate");
            Assert.Equal("Immediate", slew.Text);
            slew.SelectedIndex = 5;
            StartTests.Click(window, "btnSetting");
            byte tt = 0, ff = 0;
            Assert.Equal(0, new ConfigCtrl(probe, false, false, false, false, true).GetConfig(ref probe, ref tt, ref ff));
            Assert.Equal(5 << 2, ff & 0x3C);
            slew.SelectedIndex = 0;
            plugin.DoRefresh();
            Assert.Equal("1 V/s", slew.Text);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    /// <summary>
    /// A ZT-2024 whose DIP switches select hardware configuration, set to data format 1: the
    /// window maps it to format 2 when it opens, and its polling keeps showing the format it uses
    /// (the list holds all three formats).
    /// </summary>
    [Fact]
    public void HardwareConfiguredZT2024_KeepsShowingTheDataFormatItUses()
    {
        CIO probe = Probe("ZT-2024", HardwareConfigured);
        CmdDebug p = new CmdDebug("");
        short readCnt = 0, wT = 0;
        string rec = string.Empty, aa = HardwareConfigured.ToString("X2");
        Assert.Equal(0, IOAPI.doDCONCmd(probe, p, ref readCnt, "$" + aa + "2", ref rec, ref wT));
        Assert.Equal(0, IOAPI.doDCONCmd(probe, p, ref readCnt, "%" + aa + aa + rec.Substring(3, 4) + "01", ref rec, ref wT));
        frmMain main = new frmMain();
        try
        {
            IPlugin plugin;
            Form window = Open(main, HardwareConfigured, "ZT-2024", out plugin);
            ComboBox format = StartTests.Find<ComboBox>(window, "cboDataFormat");
            Assert.Equal(Var.formatString[2], format.Text);
            Pump(plugin, 3);
            Assert.Equal(2, plugin.GetIO().FF & 3);
            Assert.Equal(Var.formatString[2], format.Text);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    [Fact]
    public void OpenedOfflineFromASavedList_SavesItsOfflineCommandFile()
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            IPlugin plugin;
            Open(main, OneType, "7024", out plugin).Close();
            StartTests.Pump(main, 5);
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            Assert.True(offline.ioList[0].isOffline);
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(offline.ioList[0]) + ".ini");
            File.Delete(file);
            offline.OpenModule(offline.ioList[0]);
            Form window = Application.OpenForms.OfType<UI_AO>().Last();
            StartTests.Pump(offline, 5);
            StartTests.Find<TextBox>(window, "txtAOOutput1").Text = "3";
            StartTests.Click(window, "btnAOPowerOn1");
            Assert.Equal("+3.000", StartTests.Find<TextBox>(window, "txtAOPowerOn1").Text);
            window.Close();
            StartTests.Pump(offline, 5);
            string[] lines = File.ReadAllLines(file);
            Assert.Contains("MODULE_CONFIG=2501330A0021F", lines);
            Assert.Contains(lines, l => l.StartsWith("CH1_AO_FOR_POWER=") && l.Contains("+03.000"));
        }
        finally
        {
            Close(main, offline);
        }
    }

    static Form Open(frmMain main, short address, string id, out IPlugin plugin)
    {
        SearchComportOption option = StartTests.Options(address, address);
        option.useTimeout = 1000;
        Assert.Equal(1, main.Search(option));
        Assert.Equal(id, main.ioList[0].module.ID);
        Assert.Equal("AO", main.ioList[0].module.moduleClass);
        plugin = main.OpenModule(main.ioList[0]);
        Assert.IsType<AO>(plugin);
        return Application.OpenForms.OfType<UI_AO>().Last();
    }

    static CIO Probe(string id, short address)
    {
        CIO io = StandIn.Module(id, address, 0);
        io.useTimeout = 1000;
        Document.LoadModuleINI(id, ref io);
        return io;
    }

    /// <summary>
    /// Runs act while answering (closing) the message boxes it shows; gives their captions.
    /// </summary>
    static List<string> Answering(Action act)
    {
        List<string> seen = new List<string>();
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f.GetType().Name == "MessageBoxForm")
                {
                    seen.Add(f.Text);
                    f.Close();
                }
        };
        timer.Start();
        try
        {
            act();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        return seen;
    }

    static void Output(Form window, int ch, string value)
    {
        StartTests.Find<TextBox>(window, "txtAOOutput" + ch).Text = value;
        StartTests.Click(window, "btnAOOutput" + ch);
    }

    /// <summary>
    /// Polling passes of the window while the main windows' own polling is held (Var.waitFlag),
    /// as the digital I/O tests make them.
    /// </summary>
    static void Pump(IPlugin plugin, int passes)
    {
        for (int i = 0; i < passes; i++)
        {
            Var.waitFlag = true;
            try
            {
                Application.DoEvents();
            }
            finally
            {
                Var.waitFlag = false;
            }
            if (!plugin.CanShutDown() && plugin.CanUpdate())
                plugin.Update();
            System.Threading.Thread.Sleep(20);
        }
    }

    static void Close(params frmMain[] mains)
    {
        foreach (Form f in Application.OpenForms.OfType<UI_AO>().ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            StartTests.Pump(main, 5);
            main.Close();
        }
    }
}
