using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

/// <summary>
/// The module table (system/modules.ini) against the stand-in: a model added to
/// each window, found by Search, opens that window and polls without an exception; a model that
/// no offline command list holds is not opened offline.
/// </summary>
public class ModuleTableTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Each row has an address of its own, and its search must find exactly one module with that
    /// id.
    /// </summary>
    [Theory]
    [InlineData(0x40, "7055", typeof(DIO), typeof(UI_DIO))]
    [InlineData(0x41, "7017R", typeof(AI_VC), typeof(frmAI_VC))]
    [InlineData(0x42, "7028", typeof(AO), typeof(UI_AO))]
    [InlineData(0x43, "DL120", typeof(DL_110), typeof(frmDL110))]
    [InlineData(0x44, "CL207", typeof(CL_204), typeof(frmCL204))]
    [InlineData(0x45, "CL211", typeof(CL_212), typeof(frmCL212))]
    [InlineData(0x46, "DL301", typeof(DL_302), typeof(frmDL302))]
    [InlineData(0x47, "DL1021", typeof(DL_102x), typeof(frm102x))]
    [InlineData(0x48, "LC101H", typeof(LC_IO), typeof(frm_LC))]
    public void AddedModel_OpensItsWindow(short address, string id, Type plugin, Type window)
    {
        frmMain main = new frmMain();
        try
        {
            Assert.Equal(1, main.Search(StartTests.Options(address, address)));
            CIO io = main.ioList[0];
            Assert.Equal(id, io.module.ID);
            Assert.Equal(plugin.Name, io.module.moduleClass);
            Assert.IsType(plugin, main.OpenModule(io));
            StartTests.Pump(main, 10);
            // The last visible form of the window type is taken as the one just opened.
            Form shown = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == window && f.Visible);
            Assert.DoesNotContain("Exception", shown.Controls.OfType<StatusBar>().Single().Text);
        }
        finally
        {
            // Cleanup runs in finally so that a failing row leaves no window for later tests to
            // poll. The poll timer is stopped because a frmMain that was never shown keeps it
            // running after Close.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == window).ToArray()) f.Close();
            StartTests.Pump(main, 5);
            main.Close();
            ((Timer)typeof(frmMain).GetField("pollTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Stop();
        }
    }

    [Fact]
    public void ModelWithoutOfflineList_IsNotOpenedOffline_TheStatusLineSaysSo()
    {
        frmMain main = new frmMain(), offline = new frmMain();
        try
        {
            // 0x47 is the DL1021 of the theory above, which opens online but has no offline
            // command list.
            Assert.Equal(1, main.Search(StartTests.Options(0x47, 0x47)));
            string path = Path.GetTempFileName();
            Assert.True(main.SaveList(path));
            Assert.True(offline.OpenList(path));
            Assert.Null(offline.OpenModule(offline.ioList[0]));
            Assert.Equal("No offline configuration for DL1021", offline.Controls.OfType<StatusBar>().Single().Text);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frm102x);
        }
        finally
        {
            main.Close();
            offline.Close();
        }
    }
}
