/*
 * Drives the LC, SC, PIR and leakage windows through frmMain against modules the shared StandIn
 * fixture answers for, and checks LC131 and SC4104 behaviour directly through DIOProtocol and
 * AIProtocol. Open searches a single address, checks the module ID and returns the newest window
 * of the expected type. Ask sends a raw DCON command to the same module, which lets a test read
 * back what the window sent or prepare state beforehand. CloseAll closes those windows and then
 * each frmMain, and tests that change the controller or leakage module send fixed commands in
 * finally, because every test in the class shares one fixture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The LC, SC, PIR and leakage windows, each opened from the main window on the module the stand-in plays: the
/// leakage detector (frmLeakage), the five-channel monitor (MainForm) and the lighting and smart
/// controllers (frm_LC, on an SC4104); and each window opened offline from a saved search result.
/// An LC131's inputs, DI reverse and counters over Modbus RTU; an SC4104's temperature alarm.
/// </summary>
public class LCTests : IClassFixture<StandIn>
{
    /// <summary>
    /// These are the fixed addresses of the leakage detector, the five-channel monitor and the
    /// SC4104 controller that the window tests open.
    /// </summary>
    const short Leakage = 0x1D, Monitor = 0x1E, Controller = 0x1F;

    /// <summary>
    /// What the stand-in answers to a DCON command, asked past the window.
    /// </summary>
    static string Ask(string id, short address, string cmd)
    {
        short readCnt = 0, wT = 0;
        string rec = string.Empty;
        // A module is built for the given ID and address on each call, and the test fails here
        // unless doDCONCmd returns 0, so callers get only successful replies.
        Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module(id, address, 0), new CmdDebug("TEST"), ref readCnt, cmd, ref rec, ref wT));
        return rec;
    }

    static Form Open(frmMain main, short address, string id, Type form)
    {
        Assert.Equal(1, main.Search(StartTests.Options(address, address)));
        Assert.Equal(id, main.ioList[0].module.ID);
        Assert.NotNull(main.OpenModule(main.ioList[0]));
        Form window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
        StartTests.Pump(main, 10);
        return window;
    }

    static void CloseAll(Type form, params frmMain[] mains)
    {
        // ToArray snapshots the matching forms, because closing one removes it from
        // Application.OpenForms during the loop. The windows close before any main window does.
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == form).ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    static void Click(Control control)
    {
        // OnClick is protected, so reflection is needed. The invoke dispatches virtually, so a
        // CheckBox's own override runs and its checked state changes as it would for a user click.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void LC131OverModbus_ReadsItsInputsReversedAndBack_AndCountsTheirRises()
    {
        CIO io = StandIn.ModbusModule("LC131", 0x32);
        CmdDebug p = new CmdDebug("");
        uint reversed = 0, di = 0, count = 0;
        // The inputs are read with the reverse flag set and must give 7. The flag is then cleared
        // before output 0 is written on and back off.
        Assert.Equal(0, DIOProtocol.SetDIReverseFlag(io, ref p, 1));
        Assert.Equal(0, DIOProtocol.ReadDI(io, ref p, ref reversed, new byte[3]));
        Assert.Equal(0, DIOProtocol.SetDIReverseFlag(io, ref p, 0));
        Assert.Equal(0, DIOProtocol.WriteDO(io, ref p, 1));
        Assert.Equal(0, DIOProtocol.WriteDO(io, ref p, 0));
        Assert.Equal(0, DIOProtocol.ReadDI(io, ref p, ref di, new byte[3]));
        Assert.Equal(0, DIOProtocol.ReadDICnt(io, ref p, 0, ref count));
        // Turning the output on and then off leaves the inputs reading 0 and the channel-0 counter
        // at 1.
        Assert.Equal(new uint[] { 7, 0, 1 }, new[] { reversed, di, count });
    }

    [Fact]
    public void LC131Window_AnInputInAlarm_KeepsTheOutputItDrivesLocked()
    {
        CmdDebug p = new CmdDebug("");
        // Output 0 is switched on and two raw commands are sent before the window opens. The
        // window must show DO0 locked from that state alone.
        Assert.Equal(0, DIOProtocol.WriteDO(StandIn.Module("LC131", 0x34, 0), ref p, 1));
        Ask("LC131", 0x34, "@34AD01");
        Ask("LC131", 0x34, "@34EAM");
        frmMain main = new frmMain();
        try
        {
            Form window = Open(main, 0x34, "LC131", typeof(frm_LC));
            Assert.False(StartTests.Find<CheckBox>(window, "DO0").Enabled);
        }
        finally
        {
            CloseAll(typeof(frm_LC), main);
        }
    }

    [Fact]
    public void SC4104OverModbus_ReadsTheAlarmLimitSetOverDCON_AndWritesTheAlarmRange()
    {
        CIO io = StandIn.ModbusModule("SC4104", 0x33);
        // The high limit is set over DCON and then read over Modbus. It must come back as 30, and
        // the 1.5 range written over Modbus must read back over DCON as "+001.50".
        Ask("SC4104", 0x33, "@33HI+030.00");
        CmdDebug p = new CmdDebug("");
        float limit = 0;
        Assert.Equal(0, AIProtocol.Get_SC_TemperatureAlarmLimit(io, ref p, (short)Var.alarmHiLo.High, ref limit));
        Assert.Equal(0, AIProtocol.Set_SC_TemperatureAlarmRange(io, ref p, 1.5f));
        Assert.Equal(30f, limit);
        Assert.Equal("!33+001.50", Ask("SC4104", 0x33, "@33DT"));
    }

    [Fact]
    public void SC4104OverModbus_WritesAHundredthsAlarmLimit()
    {
        CIO io = StandIn.ModbusModule("SC4104", 0x33);
        CmdDebug p = new CmdDebug("");
        // 81.88f has to arrive with both decimals intact: the DCON read must reply "!33+081.88".
        Assert.Equal(0, AIProtocol.Set_SC_TemperatureAlarmLimit(io, ref p, (short)Var.alarmHiLo.High, 81.88f));
        Assert.Equal("!33+081.88", Ask("SC4104", 0x33, "@33RH"));
    }

    [Fact]
    public void ControllerWindow_ShowsInputsOutputsAndTemperature_AndSendsAnOutputAnOffsetAndAnAlarmLimit()
    {
        frmMain main = new frmMain();
        try
        {
            Form window = Open(main, Controller, "SC4104", typeof(frm_LC));
            Assert.Equal("+25.200", StartTests.Find<TextBox>(window, "txtValue0").Text.Trim());
            Assert.Equal("00h", StartTests.Find<Label>(window, "lbDIHex").Text);

            // an output switched on reads back, and its input (wired to it) goes on
            CheckBox do1 = StartTests.Find<CheckBox>(window, "DO1");
            // The helper's Click is used rather than StartTests.Click, so the checkbox's own click
            // handling runs.
            Click(do1);
            StartTests.Pump(main, 10);
            // After DO1 goes on, the module must reply ">0202", the box must stay checked and the
            // window's hex label must show 02h.
            Assert.Equal(">0202", Ask("SC4104", Controller, "@1FDI"));
            Assert.True(do1.Checked);
            Assert.Equal("02h", StartTests.Find<Label>(window, "lbDIHex").Text);

            // a temperature offset of +1.0 moves the reading
            StartTests.Find<NumericUpDown>(window, "numOffset0").Value = 1.0m;
            StartTests.Click(window, "btnSetOffset");
            StartTests.Pump(main, 10);
            // The offset read back raw is "!1F0A", and the reading moves from +25.200 to +26.200.
            Assert.Equal("!1F0A", Ask("SC4104", Controller, "@1FA3C0"));
            Assert.Equal("+26.200", StartTests.Find<TextBox>(window, "txtValue0").Text.Trim());

            // the high alarm limit reads back as written
            StartTests.Find<NumericUpDown>(window, "numHighLimit").Value = 30m;
            StartTests.Click(window, "btnSetTempAlarm");
            StartTests.Pump(main, 5);
            Assert.Equal("!1F+030.00", Ask("SC4104", Controller, "@1FRH"));
            Assert.Equal(30m, StartTests.Find<NumericUpDown>(window, "numHighLimit").Value);
        }
        finally
        {
            // The three fixed commands go to the controller even when an assertion failed, since
            // every test in the class shares this module.
            Ask("SC4104", Controller, "@1F00");
            Ask("SC4104", Controller, "@1FA2C0T00");
            Ask("SC4104", Controller, "@1FHI+026.00");
            CloseAll(typeof(frm_LC), main);
        }
    }

    [Fact]
    public void LeakageWindow_ShowsTheReading_AndSetsItsAlarm()
    {
        frmMain main = new frmMain();
        try
        {
            Form window = Open(main, Leakage, "iSN101", typeof(frmLeakage));
            Assert.Equal("150.5", StartTests.Find<TextBox>(window, "txtLeakage").Text);
            Assert.Equal(0, StartTests.Find<ComboBox>(window, "cboAlarmLeak").SelectedIndex);
            Assert.Equal(Color.White, StartTests.Find<Label>(window, "lbAlarmLeakStatus").BackColor);

            // Momentary: the wet cable (150.5 kOhm, below the threshold of index 10) is a leak.
            StartTests.Find<ComboBox>(window, "cboAlarmLeak").SelectedIndex = 1;
            StartTests.Pump(main, 10);
            // Choosing index 1 must reach the module (the direct read replies "!1D1"), turn the
            // status label red, and leave the DO box checked but disabled.
            Assert.Equal("!1D1", Ask("iSN101", Leakage, "@1DRAC0"));
            Assert.Equal(1, StartTests.Find<ComboBox>(window, "cboAlarmLeak").SelectedIndex);
            Assert.Equal(Color.Red, StartTests.Find<Label>(window, "lbAlarmLeakStatus").BackColor);
            Assert.True(StartTests.Find<CheckBox>(window, "ckDO").Checked);
            Assert.False(StartTests.Find<CheckBox>(window, "ckDO").Enabled);
        }
        finally
        {
            // This fixed command goes to the leakage module whatever the assertions did, because
            // the fixture is shared.
            Ask("iSN101", Leakage, "@1DDAC0");
            CloseAll(typeof(frmLeakage), main);
        }
    }

    [Fact]
    public void MonitorWindow_ShowsTheFiveInputsLive()
    {
        frmMain main = new frmMain();
        try
        {
            Form window = Open(main, Monitor, "LC305", typeof(MainForm));
            TextBox[] boxes = Enumerable.Range(0, 5).Select(ch => StartTests.Find<TextBox>(window, "txtAI" + ch)).ToArray();
            // The five readings are 1.25 apart, from +01.250 to +06.250. After every box is
            // blanked, one round of Pump must refill each with text starting "+0".
            Assert.Equal(new[] { "+01.250", "+02.500", "+03.750", "+05.000", "+06.250" }, boxes.Select(b => b.Text));
            foreach (TextBox box in boxes) box.Text = "";
            StartTests.Pump(main, 5);
            Assert.All(boxes, b => Assert.StartsWith("+0", b.Text));
        }
        finally
        {
            CloseAll(typeof(MainForm), main);
        }
    }

    /// <summary>
    /// Each row gives the address, module ID and window type, an optional control to change while
    /// offline, and a line that must then appear in the saved offline .ini file.
    /// </summary>
    [Theory]
    [InlineData(Leakage, "iSN101", typeof(frmLeakage), "cboAlarmLeak", "CH0_ALARM_MODE=40EALC021F")]
    [InlineData(Monitor, "LC305", typeof(MainForm), null, "RESPONSE_DELAY_TIME=7ERD0021F")]
    [InlineData(Controller, "SC4104", typeof(frm_LC), "numOffset0", "CH0_TEMPERATURE_OFFSET=40A2C0T0A21F")]
    [InlineData(0x22, "LC102", typeof(frm_LC), null, "POWERON_DELAY_TIME=24LC20BB821F")]
    public void Window_OpenedOffline_SavesItsOfflineCommandFile(short address, string id, Type form, string setting, string line)
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(address, address)));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            Assert.Equal(id, offline.ioList[0].module.ID);
            // The .ini file is deleted before the offline window opens, so the line checked at the
            // end can only come from this run.
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(offline.ioList[0]) + ".ini");
            File.Delete(file);
            Assert.NotNull(offline.OpenModule(offline.ioList[0]));
            Form window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
            StartTests.Pump(offline, 10);
            // The title must carry "[Offline Configuration]", which shows the window opened from
            // the saved list rather than from the live search.
            Assert.Contains("[Offline Configuration]", window.Text);
            if (setting == "cboAlarmLeak")
            {
                // an alarm set to Latch offline is kept in the offline command list
                StartTests.Find<ComboBox>(window, setting).SelectedIndex = 2;
                StartTests.Pump(offline, 5);
                Assert.Equal(2, StartTests.Find<ComboBox>(window, setting).SelectedIndex);
            }
            else if (setting == "numOffset0")
            {
                // so is a temperature offset of +1.0 (0A tenths)
                StartTests.Find<NumericUpDown>(window, setting).Value = 1.0m;
                StartTests.Click(window, "btnSetOffset");
                StartTests.Pump(offline, 5);
            }
            window.Close();
            StartTests.Pump(offline, 10);
            Assert.Contains(line, File.ReadAllLines(file));
        }
        finally
        {
            // Both main windows are closed, after all windows of the tested type.
            CloseAll(form, main, offline);
        }
    }
}
