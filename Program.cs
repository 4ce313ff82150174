using System;
using System.Threading;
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
            // A slip in a window's handler is shown and the program goes on, as on the .NET Framework.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                MessageBox.Show(e.Exception.Message, e.Exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            IOAPI.LoadPacPortList();
            Platform.LoadPortSetting();
            SearchOptionHelper.Init();
            Application.Run(new frmMain());
        }
    }
}
