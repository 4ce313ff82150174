using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    static class Program
    {
        /// <summary>
        /// The start: the machine's COM ports (with the LANNOTRA_PORTS setting), the search
        /// options kept per port, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            IOAPI.LoadPacPortList();
            Platform.LoadPortSetting();
            SearchOptionHelper.Init();
            Application.Run(new frmMain());
        }
    }
}
