using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The digital I/O window (plugin DIO), opened from the main window on the modules the
/// stand-in plays: a 7051 (16 inputs), a 7067 (7 relay outputs) and a 7050 (7 outputs wired to 8
/// inputs). What the window shows is checked against what the stand-in holds, read with a
/// second CIO on the same line.
/// </summary>
public class DIOTests : IClassFixture<StandIn>
{
    const short DI16 = 0x11, DO7 = 0x12, DIO = 0x13;

    [Fact]
    public void Window_ShowsInputsLatchesAndCounters_AndClearsACounterAndTheLatches()
    {
        frmMain main = new frmMain();
        try
        {
            IPlugin plugin;
            Form window = Open(main, DIO, "7050", out plugin);
            CIO probe = Probe("7050", DIO, 8, 7);
            CmdDebug p = new CmdDebug("");
            Assert.Equal(0, DIOProtocol.WriteDO(probe, ref p, 0));
            Assert.Equal(0, DIOProtocol.ClearDILatch(probe, ref p));
            Assert.Equal(0, DIOProtocol.WriteDO(probe, ref p, 0x05));
            Select(window, "tbDI");
            Pump(plugin, 5);
            Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0 }, Lamps(window, "DI", 7));
            Assert.Equal(new[] { 1, 0, 1 }, Lamps(window, "DIHighLatch", 3));

            Assert.Equal(0, DIOProtocol.WriteDO(probe, ref p, 0x02));
            Pump(plugin, 5);
            Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0 }, Lamps(window, "DI", 7));
            Assert.Equal(new[] { 1, 0, 1 }, Lamps(window, "DILowLatch", 3));

            // The stand-in's counters count since it started ten seconds before its first reply.
            uint before = uint.Parse(StartTests.Find<TextBox>(window, "txtCnt0").Text);
            Assert.True(before >= 1000, "count " + before);
            StartTests.Click(window, "btnClearCnt0");
            uint shown = uint.Parse(StartTests.Find<TextBox>(window, "txtCnt0").Text), count = 0;
            Assert.Equal(0, DIOProtocol.ReadDICnt(probe, ref p, 0, ref count));
            Assert.True(shown < before && count < before, shown + ", " + count + " after " + before);

            StartTests.Click(window, "btnClearLatch");
            uint latched = 0;
            Assert.Equal(0, DIOProtocol.ReadDILatch(probe, ref p, 1, ref latched, new byte[8]));
            Assert.Equal(0u, latched & 0x7F);
            Assert.Equal(new[] { 0, 0, 0 }, Lamps(window, "DIHighLatch", 3));
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    [Fact]
    public void OutputSwitchedInTheWindow_ReachesTheModule_AndPowerOnAndSafeValuesReadBack()
    {
        frmMain main = new frmMain();
        try
        {
            IPlugin plugin;
            Form window = Open(main, DO7, "7067", out plugin);
            CIO probe = Probe("7067", DO7, 0, 7);
            CmdDebug p = new CmdDebug("");
            Select(window, "tbDO");
            Pump(plugin, 3);

            ClickBox(window, "DO0");
            ClickBox(window, "DO2");
            uint value = 0;
            Assert.Equal(0, DIOProtocol.ReadDO(probe, ref p, ref value, new byte[8]));
            Assert.Equal(5u, value);
            Pump(plugin, 3);
            Assert.Equal("05h", StartTests.Find<Label>(window, "lbDOHex").Text);

            StartTests.Click(window, "btnPowerOn");
            Pump(plugin, 3);
            ClickBox(window, "DO2");
            ClickBox(window, "DO1");
            StartTests.Click(window, "btnSafeValue");
            Assert.Equal(0, DIOProtocol.GetDOPowerON(probe, ref p, ref value, new byte[8]));
            Assert.Equal(5u, value);
            Assert.Equal(0, DIOProtocol.GetDOSafeValue(probe, ref p, ref value, new byte[8]));
            Assert.Equal(3u, value);

            StartTests.Find<RadioButton>(window, "rdo_PO").Checked = true;
            Pump(plugin, 3);
            Assert.Equal("05h", StartTests.Find<Label>(window, "lbDOHex").Text);
            Assert.True(StartTests.Find<CheckBox>(window, "DO2").Checked);
            StartTests.Find<RadioButton>(window, "rdo_SA").Checked = true;
            Pump(plugin, 3);
            Assert.Equal("03h", StartTests.Find<Label>(window, "lbDOHex").Text);
            Assert.False(StartTests.Find<CheckBox>(window, "DO2").Checked);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    [Fact]
    public void OpenedOfflineFromASavedList_SavesThePowerOnValueSetInItsOfflineCommandFile()
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(Options(DO7, false)));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(offline.ioList[0]) + ".ini");
            File.Delete(file);
            IPlugin plugin = offline.OpenModule(offline.ioList[0]);
            Form window = Application.OpenForms.OfType<UI_DIO>().Last();
            Select(window, "tbDO");
            Pump(plugin, 3);
            ClickBox(window, "DO0");
            ClickBox(window, "DO2");
            StartTests.Click(window, "btnPowerOn");
            Pump(plugin, 3);
            window.Close();
            StartTests.Pump(offline, 10);
            Assert.Contains("DO_POWER_ON_VALUE=40053EF", File.ReadAllLines(file));
        }
        finally
        {
            Close(main);
            Close(offline);
        }
    }

    [Fact]
    public void OverModbus_AnOutputIsWrittenBitWise_AndTheCountingEdgeReadsBack()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(Options(DIO, true)));
            IPlugin plugin = main.OpenModule(main.ioList[0]);
            Form window = Application.OpenForms.OfType<UI_DIO>().Last();
            CIO probe = Probe("7050", DIO, 8, 7);
            probe.useProtocol = (short)ProtocolID.Modbus_RTU;
            CmdDebug p = new CmdDebug("");
            Assert.Equal(0, DIOProtocol.WriteDO(probe, ref p, 0));

            Select(window, "tbDO");
            Pump(plugin, 2);
            ClickBox(window, "DO3");
            uint value = 0;
            Assert.Equal(0, DIOProtocol.ReadDO(probe, ref p, ref value, new byte[8]));
            Assert.Equal(8u, value);

            Select(window, "tbDI");
            Pump(plugin, 2);
            StartTests.Find<ComboBox>(window, "cboEdge1").SelectedIndex = 1;
            StartTests.Click(window, "btnSetEdge");
            Assert.Equal(0, DIOProtocol.Get_DICnt_Edge(probe, ref p, ref value));
            Assert.Equal(2u, value);
            Assert.Equal("Falling", StartTests.Find<ComboBox>(window, "cboEdge1").Text);
            Assert.Equal("Rising", StartTests.Find<ComboBox>(window, "cboEdge0").Text);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    [Fact]
    public void OverModbus_TheHostWatchdogSwitchedOnInTheWindow_ReadsBackOn()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(Options(DIO, true)));
            main.OpenModule(main.ioList[0]);
            Form window = Application.OpenForms.OfType<UI_DIO>().Last();
            StartTests.Find<CheckBox>(window, "ckEnable").Checked = true;
            StartTests.Click(window, "btnSet");
            Assert.True(StartTests.Find<CheckBox>(window, "ckEnable").Checked);
            window.Close();
        }
        finally
        {
            Close(main);
        }
    }

    /// <summary>
    /// A 87057 of firmware A2.00 with its DI configuration's byte-order bit off answers its
    /// sixteen outputs' power-on and safe values high byte first.
    /// </summary>
    [Fact]
    public void SixteenOutputs_PowerOnAndSafeValuesReadBackInTheFirmwaresByteOrder()
    {
        CIO probe = Probe("87057", 0x2B, 0, 16);
        CmdDebug p = new CmdDebug("");
        uint value = 0;
        Assert.Equal(0, DIOProtocol.WriteDO(probe, ref p, 0x1234));
        Assert.Equal(0, DIOProtocol.SetDOPowerON(probe, ref p, 0x1234));
        Assert.Equal(0, DIOProtocol.SetSafeValue(probe, ref p, 0x1234));
        Assert.Equal(0, DIOProtocol.GetDOPowerON(probe, ref p, ref value, new byte[16]));
        Assert.Equal(0x1234u, value);
        Assert.Equal(0, DIOProtocol.GetDOSafeValue(probe, ref p, ref value, new byte[16]));
        Assert.Equal(0x1234u, value);
    }

    [Fact]
    public void InputEnableMask_ReadsBackAsSet()
    {
        CIO probe = Probe("7050", DIO, 8, 7);
        uint mask = 0;
        foreach (uint set in new uint[] { 0x05, 0xA5 })
        {
            CmdDebug p = new CmdDebug("");
            Assert.Equal(0, DIOProtocol.EnableDICh(probe, ref p, set));
            Assert.Equal(0, DIOProtocol.GetEnableDICh(probe, ref p, ref mask, new byte[8]));
            Assert.Equal(set, mask);
        }
    }

    static Form Open(frmMain main, short address, string id, out IPlugin plugin)
    {
        Assert.Equal(1, main.Search(Options(address, false)));
        Assert.Equal(id, main.ioList[0].module.ID);
        Assert.Equal("DIO", main.ioList[0].module.moduleClass);
        plugin = main.OpenModule(main.ioList[0]);
        Assert.IsType<DIO>(plugin);
        return Application.OpenForms.OfType<UI_DIO>().Last();
    }

    /// <summary>
    /// Polling passes of the window, made as the main window's Poll makes them, while the main
    /// windows' own polling is held with Var.waitFlag: every frmMain of the test run polls every
    /// window opened, and passes that outlast their 100 ms timer (a Modbus RTU pass here takes
    /// 13 exchanges, each ending with the transport's 16 ms silence) would keep
    /// Application.DoEvents from returning.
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

    /// <summary>
    /// A search of one address. The module's commands wait up to a second for a reply (the
    /// search's timeout), so a machine busy with other work does not make them time out.
    /// </summary>
    static SearchComportOption Options(short address, bool modbus)
    {
        SearchComportOption option = StartTests.Options(address, address);
        option.useTimeout = 1000;
        option.useDCON = !modbus;
        option.useRTU = modbus;
        return option;
    }

    static CIO Probe(string id, short address, short diCh, short doCh)
    {
        CIO io = StandIn.Module(id, address, 0);
        io.useTimeout = 1000;
        io.module.diCh = diCh;
        io.module.doCh = doCh;
        io.module.piPattern = new PIChPattern[Math.Max((short)1, diCh)];
        return io;
    }

    static void Select(Form window, string page)
    {
        TabControl tabs = StartTests.Find<TabControl>(window, "tabDIO");
        tabs.SelectedTab = tabs.TabPages[page];
    }

    /// <summary>
    /// Clicks a check box as a user does: it toggles and raises Click.
    /// </summary>
    static void ClickBox(Form window, string name)
    {
        typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(StartTests.Find<CheckBox>(window, name), new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Lamp states (the lamps keep 1 or 0 in their tag) of the first count lamps named prefix + i.
    /// </summary>
    static int[] Lamps(Form window, string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => (int)StartTests.Find<Label>(window, prefix + i).Tag).ToArray();
    }

    /// <summary>
    /// Closes the windows and the main window. A frmMain that was never shown keeps its poll
    /// timer after Close (no FormClosed), and every frmMain takes in every window opened later
    /// (Utility.PluginOpened), so the timer is stopped here: the main window would otherwise
    /// poll the windows of the tests that follow.
    /// </summary>
    static void Close(frmMain main)
    {
        foreach (Form f in Application.OpenForms.OfType<UI_DIO>().ToArray()) f.Close();
        StartTests.Pump(main, 5);
        main.Close();
        ((Timer)typeof(frmMain).GetField("pollTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Stop();
    }
}
