/*
 * Drives the counter/frequency window through the main window against the 7080 that StandIn
 * answers at address 8, and checks what the window shows against values read apart from it with
 * CFProtocol on a new CIO. Each window test searches that one address, opens the module through
 * Open and ends with CloseAll, so no window or main form is left for the next test. The two Modbus
 * tests skip the window and call CFProtocol directly at address 0x38. The offline test saves the
 * search result, reopens it as an offline list and reads the command file the window writes when
 * it closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The counter/frequency window (plugin CounterFreq, UI_CntFreq with its i7080Ctrl and
/// i7080Alarm) opened from the main window on the 7080 the stand-in plays at address 08: live
/// counts, a counter cleared and the counter/frequency mode switched, an alarm limit sent and
/// read back, and the offline command file of the window opened from a saved list (with a preset
/// set offline).
/// </summary>
public class CounterFreqTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Used as both start and end of the search range, so a search finds exactly this one module.
    /// </summary>
    const short Address = 8;

    /// <summary>
    /// What the stand-in's module now reads on a channel, asked apart from the window.
    /// </summary>
    static int Reading(short ch)
    {
        // The CIO from StandIn.Module is given the window's two counter channels (cfCh and a
        // two-entry piPattern) before it is read.
        CIO io = StandIn.Module("7080", Address, 0);
        io.module.cfCh = 2;
        io.module.piPattern = new PIChPattern[2];
        CmdDebug p = new CmdDebug("");
        int value = -1;
        Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref p, ch, 0, ref value));
        return value;
    }

    /// <summary>
    /// The value a counter box shows, "1234 [000004D2]".
    /// </summary>
    static int Shown(Form window, string box)
    {
        // Parses the text before the first space, so "1234 [000004D2]" gives 1234; text that is
        // not a number throws and fails the test.
        return int.Parse(StartTests.Find<TextBox>(window, box).Text.Split(' ')[0]);
    }

    static Form Open(frmMain main, CIO io)
    {
        Assert.NotNull(main.OpenModule(io));
        Form window = Application.OpenForms.OfType<UI_CntFreq>().Last();
        // Ten passes of the main window let its polling fill the counter boxes before a test reads
        // them.
        StartTests.Pump(main, 10);
        return window;
    }

    static void CloseAll(params frmMain[] mains)
    {
        // Counter windows close first, then each main window is pumped five times so pending
        // closes and polling finish before it closes.
        foreach (Form f in Application.OpenForms.OfType<UI_CntFreq>().ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void Window_ShowsBothChannelsLive_ClearsACounter_AndSwitchesToFrequencyAndBack()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            Form window = Open(main, main.ioList[0]);
            Assert.StartsWith("[50]", StartTests.Find<ComboBox>(window, "cboTypeCode").Text);
            // Counts are taken right after opening and again after 15 passes; both must grow,
            // showing both channels are polled live.
            int first0 = Shown(window, "txtCnt0"), first1 = Shown(window, "txtCnt1");
            StartTests.Pump(main, 15);
            Assert.True(Shown(window, "txtCnt0") > first0 && Shown(window, "txtCnt1") > first1);

            StartTests.Click(window, "btnClr0");
            StartTests.Pump(main, 5);
            // After btnClr0, channel 0 restarted near zero while channel 1 kept counting, so it
            // must trail channel 1 by more than 500, both at the module and in the boxes.
            Assert.True(Reading(0) < Reading(1) - 500);
            Assert.True(Shown(window, "txtCnt0") < Shown(window, "txtCnt1") - 500);

            // Index 1 selects frequency mode. The module then reads 100 on channel 0, the window
            // shows "100 [00000064]" (hex 64 is 100), and the clear button is disabled.
            StartTests.Find<ComboBox>(window, "cboTypeCode").SelectedIndex = 1;
            StartTests.Click(window, "btnSetting");
            StartTests.Pump(main, 5);
            Assert.Equal(100, Reading(0));
            Assert.Equal("100 [00000064]", StartTests.Find<TextBox>(window, "txtCnt1").Text);
            Assert.False(StartTests.Find<Button>(window, "btnClr0").Enabled);

            // Back to index 0, counter mode: channel 1 counts past 100 again and btnClr0 is
            // enabled again.
            StartTests.Find<ComboBox>(window, "cboTypeCode").SelectedIndex = 0;
            StartTests.Click(window, "btnSetting");
            StartTests.Pump(main, 5);
            Assert.True(Reading(1) > 100);
            Assert.True(StartTests.Find<Button>(window, "btnClr0").Enabled);
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void AlarmLimit_SetInTheAlarmControl_ReachesTheModule_AndReadsBack()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            Form window = Open(main, main.ioList[0]);
            StartTests.Find<TextBox>(window, "txtAlarmLimit0").Text = "123456";
            StartTests.Click(window, "btnSetAlarm");
            StartTests.Pump(main, 5);

            CIO io = StandIn.Module("7080", Address, 0);
            CmdDebug p = new CmdDebug("");
            uint limit = 0;
            // The limit is read from the module itself. The window is then reopened to show that
            // it reads 123456 back into txtAlarmLimit0.
            Assert.Equal(0, CFProtocol.GetAlarmHiLimit_CF(io, ref p, 0, ref limit));
            Assert.Equal(123456u, limit);

            window.Close();
            StartTests.Pump(main, 10);
            window = Open(main, main.ioList[0]);
            Assert.Equal("123456", StartTests.Find<TextBox>(window, "txtAlarmLimit0").Text);
        }
        finally
        {
            CloseAll(main);
        }
    }

    /// <summary>
    /// An empty or non-numeric alarm limit, preset or signal width is not sent, and the setting
    /// buttons release the wait flag, so the polling goes on.
    /// </summary>
    [Fact]
    public void EmptyOrNonNumericLimitPresetOrWidth_ReleasesTheWaitFlag()
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            Form window = Open(main, main.ioList[0]);
            StartTests.Find<TextBox>(window, "txtAlarmLimit0").Text = "";
            StartTests.Click(window, "btnSetAlarm");
            // The flag is checked right after each click returns, so every invalid input must
            // leave it released. The 15 passes below then must still advance channel 1.
            Assert.False(Var.waitFlag);
            StartTests.Find<TextBox>(window, "txtPreset0").Text = "abc";
            StartTests.Click(window, "btnSetCF0");
            Assert.False(Var.waitFlag);
            StartTests.Find<TextBox>(window, "txtWidth0").Text = "";
            StartTests.Click(window, "btnFilter");
            Assert.False(Var.waitFlag);

            int shown = Shown(window, "txtCnt1");
            StartTests.Pump(main, 15);
            Assert.True(Shown(window, "txtCnt1") > shown);
        }
        finally
        {
            CloseAll(main);
        }
    }

    /// <summary>
    /// Alarm mode 0 over Modbus RTU: the alarm status read back, as the window's polling reads it,
    /// is a bit per channel (2: channel 1's alarm alone).
    /// </summary>
    [Fact]
    public void AlarmMode0_Channel1Alone_ReadsBackOverModbus()
    {
        CIO io = StandIn.Module("7080", 0x38, 0);
        io.module.doCh = 2;
        // With doCh 2, setting status 2 sets bit 1 (binary 10), channel 1's alarm alone, and the
        // same mask reads back.
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        CmdDebug p = new CmdDebug("");
        Assert.Equal(0, CFProtocol.SetAlarmStatus_CF(io, ref p, 0, 2));
        short status = 0;
        Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref p, 0, ref status, new byte[2]));
        Assert.Equal(2, status);
    }

    [Fact]
    public void DIXorAndLowPassMasks_ReadOverModbus()
    {
        CIO io = StandIn.Module("7080", 0x38, 0);
        io.module.cfCh = 2;
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        CmdDebug p = new CmdDebug("");
        // Both start at 1, so reading them as 0 shows the call wrote each of them.
        uint xor = 1, lpf = 1;
        Assert.Equal(0, CFProtocol.ReadDI_XOR_LPF(io, ref p, ref xor, ref lpf, new byte[2], new byte[2]));
        Assert.Equal(new uint[] { 0, 0 }, new[] { xor, lpf });
    }

    [Fact]
    public void SavedList_OpensOffline_AndTheWindowWritesItsOfflineCommandFile()
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(Address, Address)));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            CIO io = offline.ioList[0];
            Assert.True(io.isOffline);
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(io) + ".ini");
            // The command file is deleted first, so the lines checked below can only come from
            // this window's close.
            File.Delete(file);

            Form window = Open(offline, io);
            Assert.StartsWith("[50]", StartTests.Find<ComboBox>(window, "cboTypeCode").Text);
            // 4294967295 is the uint maximum 0xFFFFFFFF, which reappears as FFFFFFFF in
            // CH0_MAX_COUNTER.
            Assert.Equal("4294967295", StartTests.Find<TextBox>(window, "txtMax0").Text);
            StartTests.Find<TextBox>(window, "txtPreset0").Text = "1000";
            StartTests.Click(window, "btnSetCF0");
            window.Close();
            StartTests.Pump(offline, 10);
            string[] lines = File.ReadAllLines(file);
            // Characters 18-19 of MODULE_CONFIG hold type code 50, matching "[50]". The preset
            // 1000 appears as hex 000003E8 in CH0_PRESET_COUNTER.
            Assert.Contains(lines, l => l.StartsWith("MODULE_CONFIG=25") && l.Substring(18, 2) == "50");
            Assert.Contains("CH0_PRESET_COUNTER=40P0000003E821F", lines);
            Assert.Contains("CH0_MAX_COUNTER=2430FFFFFFFF21F", lines);
        }
        finally
        {
            // Both main windows are closed, the offline one included.
            CloseAll(main, offline);
        }
    }
}
