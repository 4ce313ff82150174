/*
 * Drives frmMain as a user does, through controls found by type, then reads back its ioList, list
 * view and saved list files. Each test pumps the main window after closing a module window and
 * only then closes the main window.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The main window against the module stand-in: the protocols a search asks, a saved list's
/// firmware, and a row that follows a module's new address.
/// </summary>
public class MainWindowTests : IClassFixture<StandIn>
{
    [Fact]
    public void Search_AsksModbusRtuAndAscii_WhateverTheChecksumBoxesSay()
    {
        frmMain main = new frmMain();
        ComboBox port = main.Controls.OfType<ComboBox>().Single();
        port.SelectedIndex = port.Items.IndexOf("COM" + StandIn.Port);
        NumericUpDown[] numbers = main.Controls.OfType<NumericUpDown>().ToArray();
        numbers[0].Value = numbers[1].Value = 1;
        CheckedListBox[] lists = main.Controls.OfType<CheckedListBox>().ToArray();
        // Only the first entry of the first checked list stays checked.
        for (int i = 0; i < lists[0].Items.Count; i++) lists[0].SetItemChecked(i, i == 0);
        // Modbus RTU, Modbus ASCII, Checksum Enable and N,8,1 are checked, while DCON and Checksum
        // Disable are not. Both Modbus protocols are still expected to be asked.
        foreach (string item in new[] { "DCON", "Modbus RTU", "Modbus ASCII", "Checksum Disable", "Checksum Enable", "N,8,1" })
            lists[1].SetItemChecked(lists[1].Items.IndexOf(item), item != "DCON" && item != "Checksum Disable");
        // OnClick is protected, so it is invoked by reflection to raise Click as a press of Search
        // would.
        typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.Controls.OfType<Button>().First(b => b.Text == "Search"), new object[] { System.EventArgs.Empty });
        // Modbus RTU is 1 and ASCII is 3, so the one 7017 is found twice, with one row per
        // protocol.
        Assert.Equal(new short[] { 1, 3 }, main.ioList.Select(io => io.useProtocol));
        Assert.All(main.ioList, io => Assert.Equal("7017", io.module.ID));
        Assert.All(main.ioList, io => Assert.Equal("B2.09", io.module.Firmware));
        Assert.Contains("[Modbus ASCII]", main.ioList[1].searchedInfoStr);
        main.Close();
    }

    [Fact]
    public void SavedList_OpenedAgain_KeepsTheFirmware_AndTheOfflineDL10ShowsItsNewerReadings()
    {
        frmMain main = new frmMain();
        main.Search(StartTests.Options(10, 10));
        string path = Path.GetTempFileName();
        Assert.True(main.SaveList(path));
        frmMain offline = new frmMain();
        Assert.True(offline.OpenList(path));
        Assert.Equal(main.ioList[0].module.Firmware, offline.ioList[0].module.Firmware);
        offline.OpenModule(offline.ioList[0]);
        Form window = Application.OpenForms.OfType<frmDL10>().Last();
        TextBox dew = StartTests.Find<TextBox>(window, "txtAIDewC");
        ((TabControl)dew.Parent.Parent).SelectedTab = (TabPage)dew.Parent;
        StartTests.Pump(offline, 5);
        Assert.True(dew.Visible);
        window.Close();
        StartTests.Pump(offline, 5);
        main.Close();
        offline.Close();
    }

    [Fact]
    public void AddressChangedInTheModuleWindow_TheRowAndTheSavedListFollow()
    {
        frmMain main = new frmMain();
        Assert.Equal(1, main.Search(StartTests.Options(4, 4)));
        main.OpenModule(main.ioList[0]);
        Form window = Application.OpenForms.OfType<UI_DIO>().Last();
        StartTests.Pump(main, 5);
        // Index 0x20 picks address 32. The row shows it as "32[20h]" in its third column, and the
        // saved list as a field between semicolons.
        StartTests.Find<ComboBox>(window, "cboAddress").SelectedIndex = 0x20;
        StartTests.Click(window, "btnSetting");
        StartTests.Pump(main, 5);
        Assert.Equal("32[20h]", main.Controls.OfType<ListView>().Single().Items[0].SubItems[2].Text);
        string path = Path.GetTempFileName();
        Assert.True(main.SaveList(path));
        Assert.Contains(";32[20h];", File.ReadAllText(path));
        window.Close();
        StartTests.Pump(main, 5);
        main.Close();
    }
}
