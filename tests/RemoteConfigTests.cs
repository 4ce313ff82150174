using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The remote configuration window (plugin RemoteConfig): a model picked from a family list, or
/// a module configuration file with its comment, opens the model's window for offline
/// configuration on the chosen COM port, which writes it to a module wired for INIT.
/// </summary>
public class RemoteConfigTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Runs the plugin as the main window does (a modal window) and acts on it from inside its
    /// message loop; the window is closed afterwards and a failure is rethrown here.
    /// </summary>
    static void RunRemoteConfig(Action<frmRemoteConfig> act)
    {
        Exception failure = null;
        AfterShown(() => Application.OpenForms.OfType<frmRemoteConfig>().SingleOrDefault(), delegate
        {
            frmRemoteConfig dlg = Application.OpenForms.OfType<frmRemoteConfig>().Single();
            try { act(dlg); }
            catch (Exception e) { failure = e; }
            finally { StartTests.Click(dlg, "btnExit"); }
        });
        new RemoteConfig().Execute(new CIO(), false, true);
        if (failure != null) throw new Exception(failure.Message, failure);
    }

    /// <summary>
    /// Acts from the message loop once the window is shown.
    /// </summary>
    static void AfterShown(Func<Form> window, Action act)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form shown = window();
            if (shown == null || !shown.Visible) return;
            timer.Stop();
            timer.Dispose();
            act();
        };
        timer.Start();
    }

    /// <summary>
    /// Presses "Configure I/O by File" and types the file's path into the file dialog.
    /// </summary>
    static void ChooseFile(frmRemoteConfig dlg, string path)
    {
        BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        FileDialog files = null;
        AfterShown(() => (files = (FileDialog)typeof(frmRemoteConfig).GetField("opDlg", hidden).GetValue(dlg)) == null ? null : (Form)typeof(CommonDialog).GetField("form", hidden).GetValue(files), delegate
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", hidden).GetValue(files)).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", hidden).Invoke(files, new object[] { null, EventArgs.Empty });
        });
        StartTests.Click(dlg, "btnByFile");
    }

    static void CloseAll(params frmMain[] mains)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToArray()) f.Close();
        foreach (frmMain main in mains)
        {
            StartTests.Pump(main, 5);
            main.Close();
        }
    }

    [Fact]
    public void PickedModel_OpensItsWindowForTheChosenPort_AndWritesItsConfigurationToTheInitModule()
    {
        frmMain main = new frmMain();
        try
        {
            RunRemoteConfig(dlg =>
            {
                StartTests.Find<ComboBox>(dlg, "cboComport").SelectedItem = "COM" + StandIn.Port;
                StartTests.Click(dlg, "btnConfig");
                ComboBox models = StartTests.Find<ComboBox>(dlg, "cboRemoteID");
                Assert.Subset(new HashSet<string>(models.Items.Cast<string>()), new HashSet<string> { "7017", "7024", "7060", "7080" });
                Assert.DoesNotContain(models.Items.Cast<string>(), id => id.StartsWith("87") || id.StartsWith("DL"));
                models.SelectedItem = "7017";

                frmAI_VC window = Application.OpenForms.OfType<frmAI_VC>().Single();
                StartTests.Pump(main, 5);
                CIO io = main.plugins.Single().GetIO();
                Assert.Equal(new object[] { StandIn.Port, (short)0, true, true }, new object[] { io.usePort, io.netAddress, io.isRemote, io.isOffline });
                Assert.EndsWith("[Offline Configuration]", window.Text);
                // The stand-in's 7017 at 18h has its INIT pin wired: it takes the configuration
                // at 00, here its own address and 9600 baud (code 06) of the remote settings.
                window.Controls.Find("cboAddress", true).OfType<ComboBox>().Single(b => b.Parent is ConfigCtrl).SelectedIndex = 0x18;
                StartTests.Click(window, "btnSetting");
                short readCnt = 0, wT = 0;
                string rec = string.Empty;
                Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module("7017", 0x18, 0), new CmdDebug("TEST"), ref readCnt, "$182", ref rec, ref wT));
                Assert.Equal("!18080600", rec);
                window.Close();
                StartTests.Pump(main, 10);
            });
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void WriteTheModuleDoesNotTake_IsSaidWithTheStepAndItsReply()
    {
        frmMain main = new frmMain();
        try
        {
            RunRemoteConfig(dlg =>
            {
                StartTests.Find<ComboBox>(dlg, "cboComport").SelectedItem = "COM" + StandIn.Port;
                StartTests.Click(dlg, "btnConfig");
                StartTests.Find<ComboBox>(dlg, "cboRemoteID").SelectedItem = "7060";
                UI_DIO window = Application.OpenForms.OfType<UI_DIO>().Single();
                StartTests.Pump(main, 5);
                // The INIT module is the stand-in's 7017 (kept at 18h): it takes the address but
                // refuses the 7060's safe value.
                window.Controls.Find("cboAddress", true).OfType<ComboBox>().Single(b => b.Parent is ConfigCtrl).SelectedIndex = 0x18;
                StartTests.Click(window, "btnSetting");
                Assert.Equal("Configurations not written to the I/O module on COM" + StandIn.Port + " at SET_DO_SAFE_VALUE==>[?18]", StartTests.Find<StatusBar>(window, "statusBar").Text);
                window.Close();
                StartTests.Pump(main, 10);
            });
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void PickedModel_OfflineListHoldsTheShownSettings_WhenTheWindowOpens()
    {
        frmMain main = new frmMain();
        try
        {
            RunRemoteConfig(dlg =>
            {
                StartTests.Find<ComboBox>(dlg, "cboComport").SelectedItem = "COM" + StandIn.Port;
                StartTests.Click(dlg, "btnConfig");
                StartTests.Find<ComboBox>(dlg, "cboRemoteID").SelectedItem = "7005";
                UI_Thermistor window = Application.OpenForms.OfType<UI_Thermistor>().Single();
                StartTests.Pump(main, 5);
                // Shown 0[00h], 9600 (code 06), Disable: what is written and saved, unchanged.
                Assert.Equal(new[] { "0[00h]", "9600", "Disable" }, new[] { "cboAddress", "cboBaudrate", "cboChecksum" }.Select(n => window.Controls.Find(n, true).OfType<ComboBox>().Single().Text));
                int index = -1;
                Assert.Equal("250000060021F", main.plugins.Single().GetIO().GetCmd("MODULE_CONFIG", ref index));
                window.Close();
                StartTests.Pump(main, 10);
            });
        }
        finally
        {
            CloseAll(main);
        }
    }

    [Fact]
    public void SavedConfigurationFile_LoadsWithItsComment_AndOpensItsWindow_AnotherFileIsRefused()
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            // The class's stand-in has only just started: give its first answer time.
            SearchComportOption option = StartTests.Options(0x0A, 0x0A);
            option.useTimeout = 1000;
            Assert.Equal(1, main.Search(option));
            // Files in the program's folders, so that the file dialog lists no pictures of /tmp.
            Directory.CreateDirectory(Document.remoteConfigPath);
            Directory.CreateDirectory(Document.searchResultPath);
            string list = Path.Combine(Document.searchResultPath, "remote_config_test_list.txt");
            Assert.True(main.SaveList(list));
            Assert.True(offline.OpenList(list));
            string file = Path.Combine(Document.searchResultPath, Utility.ToIOParameter(offline.ioList[0]) + ".ini");
            File.Delete(file);
            offline.OpenModule(offline.ioList[0]);
            frmDL10 saved = Application.OpenForms.OfType<frmDL10>().Single();
            StartTests.Pump(offline, 5);
            StartTests.Click(saved, "btnTemperatureUp");
            OffLineIO.INIComment = new List<string> { "Logger of the boiler room" };
            saved.Close();
            StartTests.Pump(offline, 10);

            RunRemoteConfig(dlg =>
            {
                ChooseFile(dlg, list);
                Assert.Null(dlg.io);
                Assert.False(StartTests.Find<TextBox>(dlg, "txtComment").Visible);
                Assert.EndsWith("is not a module configuration file", StartTests.Find<StatusBar>(dlg, "statusBar").Text);

                StartTests.Find<ComboBox>(dlg, "cboComport").SelectedItem = "COM" + StandIn.Port;
                ChooseFile(dlg, file);
                // The line's data format is the file's (N81), for the window to open the line with.
                Assert.Equal(new object[] { (short)8, (short)1, (short)0 }, new object[] { dlg.io.useDataBit, dlg.io.useStopBit, dlg.io.useParity });
                // Its Modbus support is the model's, as for a model picked from the list.
                Assert.Equal(1, dlg.io.supportedProtocol);
                Assert.Equal("Logger of the boiler room\r\n", StartTests.Find<TextBox>(dlg, "txtComment").Text);
                StartTests.Click(dlg, "btnOK");
                frmDL10 window = Application.OpenForms.OfType<frmDL10>().Single();
                StartTests.Pump(offline, 5);
                Assert.Equal(new object[] { (short)0x0A, true, true }, new object[] { dlg.io.netAddress, dlg.io.isRemote, dlg.io.isOffline });
                Assert.Equal("001.00", StartTests.Find<TextBox>(window, "txtTemperatureOffset").Text);
                Assert.Equal(new[] { "Logger of the boiler room" }, OffLineIO.INIComment);
                // Written to the INIT module (the stand-in's 7017, kept at 18h): the file's type
                // code 00 and baud rate (code 0A, as searched).
                window.Controls.Find("cboAddress", true).OfType<ComboBox>().Single(b => b.Parent is ConfigCtrl).SelectedIndex = 0x18;
                StartTests.Click(window, "btnSetting");
                short readCnt = 0, wT = 0;
                string rec = string.Empty;
                Assert.Equal(0, IOAPI.doDCONCmd(StandIn.Module("7017", 0x18, 0), new CmdDebug("TEST"), ref readCnt, "$182", ref rec, ref wT));
                Assert.Equal("!18000A00", rec);
                window.Close();
            });
        }
        finally
        {
            OffLineIO.INIComment = new List<string>();
            CloseAll(main, offline);
        }
    }
}
