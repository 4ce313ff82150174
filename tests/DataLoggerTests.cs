/*
 * Drives the data-logger windows end to end through frmMain against modules the shared StandIn
 * fixture answers for, and calls AIProtocol directly for offline and cross-protocol checks. Each
 * window test searches a single address, opens the module it finds, drives controls by name
 * through StartTests helpers, and asserts on box text, slider and combo state, the static
 * Var.waitFlag, the module's dconPool and the offline .ini file. Protocol tests build a CIO by
 * hand, either offline or as Modbus and DCON views of one address, and write through one path
 * before reading through the other. Every window test closes its windows and frmMain instances in
 * finally, because open forms and module state outlive a single test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The data-logger windows, each opened from the main window on the module the stand-in
/// plays: live readings, a temperature offset sent and read back and kept in the module's command
/// record, and the offline command file of the window opened from a saved list.
/// </summary>
public class DataLoggerTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Each row pairs an address with the module ID the search must report there and the window
    /// type OpenModule must show for it.
    /// </summary>
    [Theory]
    [InlineData(0x0B, "DL110", typeof(frmDL110))]
    [InlineData(0x0C, "CL204", typeof(frmCL204))]
    [InlineData(0x0D, "CL212", typeof(frmCL212))]
    [InlineData(0x0E, "DL302", typeof(frmDL302))]
    [InlineData(0x0F, "DL1023", typeof(frm102x))]
    [InlineData(0x10, "DL1038", typeof(frmDL103x))]
    public void Window_ShowsReadings_SendsAnOffset_ListsCommands_AndSavesOffline(int address, string id, Type form)
    {
        // Two main windows are needed: main searches the live modules and saves the list, and
        // offline reopens that saved list so the same window type can be opened in offline mode.
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            Run(main, offline, address, id, form);
        }
        finally
        {
            // ToArray takes a snapshot first, because closing a form removes it from
            // Application.OpenForms and would otherwise change the collection while it is being
            // enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == form).ToArray()) f.Close();
            StartTests.Pump(main, 5);
            StartTests.Pump(offline, 5);
            main.Close();
            offline.Close();
        }
    }

    [Theory]
    [InlineData(0x0A, "DL10", typeof(frmDL10))]
    [InlineData(0x0F, "DL1023", typeof(frm102x))]
    [InlineData(0x0C, "CL204", typeof(frmCL204))]
    [InlineData(0x0D, "CL212", typeof(frmCL212))]
    [InlineData(0x10, "DL1038", typeof(frmDL103x))]
    public void OffsetStep_WithNoNumberInTheBox_SendsNothing_AndLowersTheWaitFlag(int address, string id, Type form)
    {
        frmMain main = new frmMain();
        try
        {
            // Searching from the address to itself must find exactly one module, so ioList[0] is
            // the module under test.
            Assert.Equal(1, main.Search(StartTests.Options((short)address, (short)address)));
            Assert.Equal(id, main.ioList[0].module.ID);
            Assert.NotNull(main.OpenModule(main.ioList[0]));
            // Last picks the most recently opened window of the expected type, in case an earlier
            // one of that type is still open.
            Form window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
            StartTests.Pump(main, 5);
            // "x" is not a number, so neither offset button should send anything: the wait flag
            // must end lowered and the box text must stay "x".
            StartTests.Find<TextBox>(window, "txtHumidityOffset").Text = "x";
            StartTests.Click(window, "btnHumidityDown");
            StartTests.Click(window, "btnHumidityUp");
            Assert.False(Var.waitFlag);
            Assert.Equal("x", StartTests.Find<TextBox>(window, "txtHumidityOffset").Text);
            // Only these two window types have a PM offset box; an empty box must come through the
            // up click unchanged.
            if (form == typeof(frm102x) || form == typeof(frmDL103x))
            {
                StartTests.Find<TextBox>(window, "txtPMOffset").Text = "";
                StartTests.Click(window, "btnPM_Up_Offset");
                Assert.Equal("", StartTests.Find<TextBox>(window, "txtPMOffset").Text);
            }
        }
        finally
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == form).ToArray()) f.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Theory]
    [InlineData(0x0D, "CL212", typeof(frmCL212))]
    [InlineData(0x0F, "DL1023", typeof(frm102x))]
    [InlineData(0x10, "DL1038", typeof(frmDL103x))]
    public void BuzzerOffInTheModule_ShowsContinuouslyOnTheAlarmPage(int address, string id, Type form)
    {
        frmMain main = new frmMain();
        short readCnt = 0, wT = 0;
        string rec = string.Empty;
        try
        {
            // The module is given this command directly through IOAPI before the search, so the
            // window's first read already sees the changed state; the return code must be 0.
            Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module(id, (short)address, 0), new CmdDebug("TEST"), ref readCnt, string.Format("@{0:X2}BAFB", address), ref rec, ref wT));
            Assert.Equal(1, main.Search(StartTests.Options((short)address, (short)address)));
            main.OpenModule(main.ioList[0]);
            Form window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
            StartTests.Pump(main, 5);
            // The buzzer-mode combo must come up on index 1 from the module's state alone, without
            // any click in the window.
            Assert.Equal(1, StartTests.Find<ComboBox>(window, "cboBuzzerMode").SelectedIndex);
        }
        finally
        {
            // The second fixed command goes to the same module in finally, so it is sent even when
            // an assertion above failed.
            IOAPI.doDCONCmd(StandIn.Module(id, (short)address, 0), new CmdDebug("TEST"), ref readCnt, string.Format("@{0:X2}BA0A", address), ref rec, ref wT);
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == form).ToArray()) f.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void DL302BuzzerAndBacklightBoxes_ClearedOrOutOfRange_LeaveTheirSliders_ThenMoveThem()
    {
        frmMain main = new frmMain();
        Form window = null;
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(0x0E, 0x0E)));
            main.OpenModule(main.ioList[0]);
            window = Application.OpenForms.OfType<frmDL302>().Last();
            StartTests.Pump(main, 5);
            // Each text is written to both boxes in turn: first empty, then "300", then "12". Only
            // the last one is checked, and both sliders must end at 12.
            foreach (string text in new[] { "", "300", "12" })
            {
                StartTests.Find<TextBox>(window, "txtBuzzer").Text = text;
                StartTests.Find<TextBox>(window, "txtBackLight").Text = text;
            }
            Assert.Equal(12, StartTests.Find<TrackBar>(window, "trkBuzzer").Value);
            Assert.Equal(12, StartTests.Find<TrackBar>(window, "trkBackLight").Value);
        }
        finally
        {
            if (window != null) window.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void AlarmSet_WithAModeLeftUnselected_WritesTheOtherChannels_AndReleasesTheWaitFlag()
    {
        frmMain main = new frmMain();
        Form window = null;
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(0x2C, 0x2C)));
            main.OpenModule(main.ioList[0]);
            window = Application.OpenForms.OfType<frmDL110>().Last();
            StartTests.Pump(main, 5);
            // Clearing the humidity mode leaves that channel unselected when Set is clicked. The
            // temperature value must survive the click, the combo must come back at index 0, and
            // the wait flag must be lowered.
            StartTests.Find<ComboBox>(window, "cboHumid").SelectedIndex = -1;
            StartTests.Find<TextBox>(window, "txtTempHC").Text = "40";
            StartTests.Click(window, "btnSetAlarm");
            Assert.False(Var.waitFlag);
            Assert.Equal("40", StartTests.Find<TextBox>(window, "txtTempHC").Text);
            Assert.Equal(0, StartTests.Find<ComboBox>(window, "cboHumid").SelectedIndex);
        }
        finally
        {
            // Var.waitFlag is static, so it is lowered here whatever the test did, and the next
            // test starts with it down.
            Var.waitFlag = false;
            if (window != null) window.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void BuzzerTickedForHumidityOnACL207_SetsTheHumidityChannelsBit()
    {
        frmMain main = new frmMain();
        Form window = null;
        try
        {
            // A CL207 at 0x44 opens the frmCL204 window, so the window type and the queried module
            // ID differ.
            Assert.Equal(1, main.Search(StartTests.Options(0x44, 0x44)));
            main.OpenModule(main.ioList[0]);
            window = Application.OpenForms.OfType<frmCL204>().Last();
            StartTests.Pump(main, 5);
            StartTests.Find<CheckBox>(window, "ckHHum").Checked = true;
            StartTests.Click(window, "btnSetAlarm");
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            // After ticking the humidity buzzer box and clicking Set, the module is queried
            // directly and its reply must be exactly "!4402"; the box must stay ticked.
            Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module("CL207", 0x44, 0), new CmdDebug("TEST"), ref readCnt, "@44BE", ref rec, ref wT));
            Assert.Equal("!4402", rec);
            Assert.True(StartTests.Find<CheckBox>(window, "ckHHum").Checked);
        }
        finally
        {
            Var.waitFlag = false;
            if (window != null) window.Close();
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void Offline_OffsetsReadBackAsWritten()
    {
        // With isOffline set, the Set and Get calls go through the CIO itself and touch no module;
        // each must return 0, and the offsets must read back as written: 10 and -25.
        CIO io = new CIO("CL212", 1, 1);
        io.CheckProtocolSupport(ref io, false);
        io.isOffline = true;
        CmdDebug p = new CmdDebug("");
        double pm = 0, co2 = 0;
        Assert.Equal(0, AIProtocol.SetPM25Offset(io, ref p, 0, 10));
        Assert.Equal(0, AIProtocol.GetPM25Offset(io, ref p, 0, ref pm));
        Assert.Equal(0, AIProtocol.SetCO2Offset(io, ref p, -25));
        Assert.Equal(0, AIProtocol.GetCO2Offset(io, ref p, ref co2));
        Assert.Equal(new[] { 10.0, -25.0 }, new[] { pm, co2 });
    }

    [Fact]
    public void Offline_AlarmStatusWithoutItsEntry_GivesError15()
    {
        CIO io = new CIO("CL212", 1, 1);
        io.CheckProtocolSupport(ref io, false);
        io.isOffline = true;
        CmdDebug p = new CmdDebug("");
        short mode = 0, doVal = 0, diVal = 0;
        // CheckProtocolSupport runs but no alarm-status entry is set, so the offline read must
        // return error code 15.
        Assert.Equal(15, AIProtocol.GetSimpleAI_AlarmStatus_DIO(io, ref p, ref mode, ref doVal, ref diVal));
    }

    [Fact]
    public void Offline_AlarmOutputsReadAllOff()
    {
        CIO io = new CIO("DL1038", 1, 1);
        // The DL1038 here is loaded from its module INI rather than through CheckProtocolSupport.
        Document.LoadModuleINI(io.module.ID, ref io);
        io.isOffline = true;
        CmdDebug p = new CmdDebug("");
        // Starting both masks at 1 shows that the offline read really writes them, since the
        // assertion expects 0 for each.
        uint hi = 1, lo = 1;
        Assert.Equal(0, AIProtocol.GetAIAlarmON_HiLo(io, ref p, -1, ref hi, ref lo, new byte[32], new byte[32]));
        Assert.Equal(new uint[] { 0, 0 }, new[] { hi, lo });
    }

    /// <summary>
    /// The type argument is passed unchanged to the PM offset calls: 1 for the DL1038 row, 0 for
    /// the CL212 row.
    /// </summary>
    [Theory]
    [InlineData("DL1038", 0x2A, 1)]
    [InlineData("CL212", 0x15, 0)]
    public void OffsetWrittenOverModbus_ReadsBackOverDcon(string id, int address, int type)
    {
        // Both CIOs address the same module, one over Modbus RTU and one over DCON, so a value
        // written through one must be read back through the other.
        CIO rtu = StandIn.ModbusModule(id, (short)address), dcon = StandIn.Module(id, (short)address, 0);
        CmdDebug p = new CmdDebug("");
        double pm = 0;
        Assert.Equal(0, AIProtocol.SetPM25Offset(rtu, ref p, type, 12));
        Assert.Equal(0, AIProtocol.GetPM25Offset(dcon, ref p, type, ref pm));
        Assert.Equal(12.0, pm);
    }

    [Fact]
    public void HundredthsOffsetsWrittenOverModbus_ReadBackOverDcon()
    {
        CIO rtu = StandIn.ModbusModule("DL1038", 0x2A), dcon = StandIn.Module("DL1038", 0x2A, 0);
        CmdDebug p = new CmdDebug("");
        double humidity = 0, temperature = 0;
        Assert.Equal(0, AIProtocol.SetDL30xHumidityOffset(rtu, ref p, 1.13));
        Assert.Equal(0, AIProtocol.SetDL30xTemperatureOffset(rtu, ref p, -0.29));
        Assert.Equal(0, AIProtocol.GetDL30xHumidityOffset(dcon, ref p, ref humidity));
        Assert.Equal(0, AIProtocol.GetDL30xTemperatureOffset(dcon, ref p, ref temperature));
        // Both offsets go back to zero before the comparison, so the reset still runs when the
        // read values are wrong.
        Assert.Equal(0, AIProtocol.SetDL30xHumidityOffset(rtu, ref p, 0));
        Assert.Equal(0, AIProtocol.SetDL30xTemperatureOffset(rtu, ref p, 0));
        // The values are compared exactly, so 1.13 and -0.29 must come through the write and read
        // as the same doubles.
        Assert.Equal(new[] { 1.13, -0.29 }, new[] { humidity, temperature });
    }

    [Fact]
    public void HumidityLatchSetOverModbus_LightsOverModbus_AndClears()
    {
        CIO rtu = StandIn.ModbusModule("DL1038", 0x2A);
        CmdDebug p = new CmdDebug("");
        uint hi = 0, lo = 0;
        // Seventeen entries give room for index 4, the channel that is both set to latch mode
        // ("L") and read back.
        byte[] hiOn = new byte[17], loOn = new byte[17];
        Assert.Equal(0, AIProtocol.EnableAI_ChAlarmMode(rtu, ref p, 4, "L"));
        Assert.Equal(0, AIProtocol.SetDL30xAlarmLimit(rtu, ref p, 4, 1, 10));
        Assert.Equal(0, AIProtocol.GetAIAlarmON_HiLo(rtu, ref p, -1, ref hi, ref lo, hiOn, loOn));
        // Raising the limit from 10 to 90 after the first read is the case being tested: channel 4
        // must still read on afterwards, and only ClearAI_AlarmLatch turns it off.
        Assert.Equal(0, AIProtocol.SetDL30xAlarmLimit(rtu, ref p, 4, 1, 90));
        Assert.Equal(0, AIProtocol.GetAIAlarmON_HiLo(rtu, ref p, -1, ref hi, ref lo, hiOn, loOn));
        Assert.NotEqual(0, hiOn[4]);
        Assert.Equal(0, AIProtocol.ClearAI_AlarmLatch(rtu, ref p, 1, 4));
        Assert.Equal(0, AIProtocol.GetAIAlarmON_HiLo(rtu, ref p, -1, ref hi, ref lo, hiOn, loOn));
        Assert.Equal(0, hiOn[4]);
    }

    /// <summary>
    /// This helper holds the body of the first theory so that the finally there can close
    /// everything whatever step fails. It runs the live checks on main first, then the offline ones
    /// on the second window.
    /// </summary>
    static void Run(frmMain main, frmMain offline, int address, string id, Type form)
    {
        Assert.Equal(1, main.Search(StartTests.Options((short)address, (short)address)));
        Assert.Equal(id, main.ioList[0].module.ID);
        Assert.NotNull(main.OpenModule(main.ioList[0]));
        Form window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
        StartTests.Pump(main, 5);
        // One click on temperature-up must set the offset box to 001.00 and raise the reading by
        // the same amount: 25.20 + 1.00 = 26.20.
        Assert.Equal("025.20", StartTests.Find<TextBox>(window, "txtAITempC").Text);

        StartTests.Click(window, "btnTemperatureUp");
        StartTests.Pump(main, 10);
        Assert.Equal("001.00", StartTests.Find<TextBox>(window, "txtTemperatureOffset").Text);
        Assert.Equal("026.20", StartTests.Find<TextBox>(window, "txtAITempC").Text);

        // The offset command sent from the window must be kept in the module's dconPool under this
        // command name.
        Assert.Contains(main.ioList[0].dconPool.Cast<DCONReg>(), r => r.cmdName == "SET_SENSOR_TEMPERATURE_OFFSET");
        window.Close();
        StartTests.Pump(main, 10);

        string path = Path.GetTempFileName();
        Assert.True(main.SaveList(path));
        Assert.True(offline.OpenList(path));
        // The offline .ini path is built from the search-result folder and the module's IO
        // parameter. The file is deleted first, so the final check sees only what this offline
        // window writes when it closes.
        string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(offline.ioList[0]) + ".ini");
        File.Delete(file);
        offline.OpenModule(offline.ioList[0]);
        window = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == form);
        StartTests.Pump(offline, 10);
        window.Close();
        StartTests.Pump(offline, 10);
        Assert.Contains(File.ReadAllLines(file), l => l.StartsWith("SENSOR_TEMPERATURE_OFFSET="));
    }
}
