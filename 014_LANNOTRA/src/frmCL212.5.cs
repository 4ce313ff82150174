using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;


namespace LANNOTRA
{
    public partial class frmCL212:Form
	{
            
            /// <summary>
            /// Static, so every open frmCL212 window shares this one counter.
            /// </summary>
            static int waitTicks = 0;


    }
}
