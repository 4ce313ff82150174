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
            Application.Run(new Form { Text = IOModule.assemName + " " + IOModule.assemVer });
        }
    }
}
