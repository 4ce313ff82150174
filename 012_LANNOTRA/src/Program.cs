using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            IOAPI.LoadPacPortList();
            Platform.LoadPortSetting();
            Application.Run(new Form { Text = IOModule.assemName + " " + IOModule.assemVer });
        }
    }
}
