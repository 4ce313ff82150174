/*
 * Builds the search window and subscribes it to the EventCenter events, then searches
 * synchronously on the UI thread: Search walks every checked baud rate, data format, protocol and
 * checksum over the address range and raises each answering module through EventCenter.FindIO,
 * which OnFindIO appends to ioList and to the list view together, so a row's index is its module's
 * index. Utility.SearchRun marks a running search, and stopSearch, set by the Stop button, ends
 * the address loops. Module windows reach the plugins list through Utility.PluginOpened and are
 * driven by Poll on the timer. Events that carry a CIO go to the window whose GetIO is that
 * module, otherwise to the status bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The main window: searches a COM port for modules with the port's search options, lists
    /// what answers, opens a module's window on a double click, and saves or opens a search
    /// result (whose modules open offline). It drives the open windows: Update while CanUpdate,
    /// the module's events, and Shutdown once CanShutDown.
    /// </summary>
    public class frmMain : Form
    {
        private ComboBox cboPort = new ComboBox();
        private NumericUpDown nudStart = new NumericUpDown(), nudEnd = new NumericUpDown(), nudTimeout = new NumericUpDown();
        private CheckedListBox lstBaud = new CheckedListBox(), lstOption = new CheckedListBox();
        private Button btnSearch = new Button(), btnStop = new Button(), btnSave = new Button(), btnOpen = new Button();
        private ListView lvIO = new ListView();
        private StatusBar statusBar = new StatusBar();
        private Timer pollTimer = new Timer();
        /// <summary>
        /// Set only by the Stop button and reset at the start of each Search; it ends each address
        /// loop, while the outer loops still open the port for the remaining baud rates and
        /// formats.
        /// </summary>
        private bool stopSearch = false;

        /// <summary>
        /// The modules of the list, row by row, and the windows open now.
        /// </summary>
        public List<CIO> ioList = new List<CIO>();
        /// <summary>
        /// Filled through Utility.PluginOpened and emptied by Poll as windows shut down; PluginOf
        /// finds a window here by its module.
        /// </summary>
        public List<IPlugin> plugins = new List<IPlugin>();

        /// <summary>
        /// Item i of lstBaud is Var.BaudRateSelection[baudCodes[i]], so this order must match the
        /// baud flags in ShowOptions and GetOptions and is the order Search tries the rates in.
        /// </summary>
        private static readonly int[] baudCodes = { 10, 9, 8, 7, 6, 5, 4, 3 };
        /// <summary>
        /// GetOptions and ShowOptions address these boxes by index 0-8, so a reordering must be
        /// made in both.
        /// </summary>
        private static readonly string[] options = { "DCON", "Modbus RTU", "Modbus ASCII", "Checksum Disable", "Checksum Enable", "N,8,1", "N,8,2", "E,8,1", "O,8,1" };

        public frmMain()
        {
            Text = IOModule.assemName + " " + IOModule.assemVer;
            ClientSize = new Size(900, 520);
            Label[] labels = { new Label(), new Label(), new Label(), new Label() };
            string[] names = { "COM Port", "Start Address", "End Address", "Timeout (ms)" };
            Control[] inputs = { cboPort, nudStart, nudEnd, nudTimeout };
            // Labels sit at x 10 and their inputs at x 100, one row every 28 pixels: the End
            // Address input is at y 66.
            for (int i = 0; i < 4; i++)
            {
                labels[i].Text = names[i];
                labels[i].SetBounds(10, 12 + 28 * i, 90, 20);
                inputs[i].SetBounds(100, 10 + 28 * i, 90, 20);
                Controls.Add(labels[i]);
                Controls.Add(inputs[i]);
            }
            // The address range is 0-255; ShowOptions assigns the saved values directly, and a
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum (0)
            // and Maximum.
            nudStart.Maximum = nudEnd.Maximum = 255;
            nudTimeout.Maximum = 5000;
            foreach (pacCOM port in IOAPI.pacPortList)
                cboPort.Items.Add(port.portName);
            cboPort.DropDownStyle = ComboBoxStyle.DropDownList;
            // Each port keeps its own saved search options; choosing a port shows them, and the
            // selection at the end of the constructor does so for the first port.
            cboPort.SelectedIndexChanged += delegate { ShowOptions(SearchOptionHelper.GetSearchOptions(PortNumber)); };
            foreach (int code in baudCodes)
                lstBaud.Items.Add(Var.BaudRateSelection[code]);
            lstBaud.SetBounds(200, 10, 90, 112);
            lstOption.Items.AddRange(options);
            lstOption.SetBounds(300, 10, 130, 112);
            lstBaud.CheckOnClick = lstOption.CheckOnClick = true;
            Controls.Add(lstBaud);
            Controls.Add(lstOption);
            Button[] buttons = { btnSearch, btnStop, btnSave, btnOpen };
            string[] texts = { "Search", "Stop", "Save List", "Open List" };
            for (int i = 0; i < 4; i++)
            {
                buttons[i].Text = texts[i];
                // Two buttons per row: Search and Stop at y 10, Save List at (450, 50) and Open
                // List at (550, 50).
                buttons[i].SetBounds(450 + 100 * (i % 2), 10 + 40 * (i / 2), 90, 30);
                Controls.Add(buttons[i]);
            }
            // While a search runs (its progress lets the window's events in), these do nothing.
            btnSearch.Click += delegate { if (!Utility.SearchRun) Search(GetOptions()); };
            // Stop is not guarded: Search's progress event runs DoEvents, which lets this click in
            // during the search.
            btnStop.Click += delegate { stopSearch = true; };
            btnSave.Click += delegate { if (!Utility.SearchRun) SaveList(); };
            btnOpen.Click += delegate { if (!Utility.SearchRun) OpenList(); };
            Button btnRemote = new Button();
            btnRemote.Text = "Remote Config";
            btnRemote.SetBounds(650, 10, 110, 30);
            btnRemote.Click += delegate { new RemoteConfig().Execute(new CIO(), false, true); };
            Controls.Add(btnRemote);
            lvIO.SetBounds(10, 130, 880, 360);
            lvIO.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvIO.View = View.Details;
            lvIO.FullRowSelect = true;
            // Nine columns; a row's cells come from the module's searchedInfoStr split at ';'.
            foreach (string column in new string[] { "COM", "Module", "Address", "Baud Rate", "Checksum", "Format", "Type", "Protocol / Description", "Firmware" })
                lvIO.Columns.Add(column, column == "Protocol / Description" ? 200 : 80);
            // The selected row's index is used directly as the index into ioList, which holds
            // because rows and modules are added and cleared together.
            lvIO.DoubleClick += delegate { if (lvIO.SelectedIndices.Count > 0) OpenModule(ioList[lvIO.SelectedIndices[0]]); };
            Controls.Add(lvIO);
            Controls.Add(statusBar);

            EventCenter.FindIOEvent += OnFindIO;
            EventCenter.SearchingEvent += delegate(SearchComportOption option, CIO io)
            {
                // DoEvents lets the status text paint and the Stop click run while Search keeps
                // the UI thread.
                statusBar.Text = string.Format("Searching COM{0} address {1} at {2} {3}", io.usePort, io.netAddress, Var.BaudRateSelection[io.useBaudrate], Var.protocolStr[io.useProtocol]);
                Application.DoEvents();
            };
            EventCenter.ExceptionEvent += delegate(string source, string msg) { statusBar.Text = source + ": " + msg; };
            EventCenter.doConfigEvent += delegate(int grade, string title, string msg) { statusBar.Text = title + " " + msg; };
            // Configuration events for a module go to its window only; with no window open they
            // are dropped.
            EventCenter.doIOConfigEvent += delegate(CIO io, int grade, string title, string msg)
            {
                IPlugin plugin = PluginOf(io);
                if (plugin != null) plugin.OnConfigEvent(grade, title, msg);
            };
            EventCenter.IOExceptionEvent += delegate(CIO io, string source, string msg)
            {
                IPlugin plugin = PluginOf(io);
                if (plugin != null) plugin.OnExceptionMessage(source, msg);
                else statusBar.Text = source + ": " + msg;
            };
            EventCenter.doUpdateMessageEvent += delegate(CIO io, string msg)
            {
                IPlugin plugin = PluginOf(io);
                if (plugin != null) plugin.OnUpdateMessage(msg);
                else statusBar.Text = msg;
            };
            // A module's address change rewrites its row in place.
            EventCenter.updateAddressEvent += delegate(CIO io) { ShowRow(io); };
            // Kept in a variable so the Disposed handler removes the same delegate it added.
            Action<IPlugin> opened = delegate(IPlugin plugin) { plugins.Add(plugin); };
            Utility.PluginOpened += opened;

            pollTimer.Interval = 100;
            // Mono's loop fires a timer that is due before it paints: a pass longer than the
            // interval would start the next at once. The interval counts from a pass's end.
            pollTimer.Tick += delegate { pollTimer.Stop(); Poll(); pollTimer.Start(); };
            pollTimer.Start();
            Disposed += delegate { pollTimer.Stop(); Utility.PluginOpened -= opened; };
            if (cboPort.Items.Count > 0) cboPort.SelectedIndex = 0;
        }

        private short PortNumber
        {
            // The port name's text after its first three characters is the number: "COM3" gives 3;
            // with nothing selected, port 1.
            get { return cboPort.SelectedIndex < 0 ? (short)1 : Convert.ToInt16(cboPort.Text.Substring(3)); }
        }

        private void ShowOptions(SearchPort port)
        {
            nudStart.Value = port.Start;
            nudEnd.Value = port.End;
            nudTimeout.Value = port.Timeout;
            // Same order as lstBaud's items and baudCodes.
            bool[] bauds = { port.Baudrate.B115200, port.Baudrate.B57600, port.Baudrate.B38400, port.Baudrate.B19200, port.Baudrate.B9600, port.Baudrate.B4800, port.Baudrate.B2400, port.Baudrate.B1200 };
            for (int i = 0; i < bauds.Length; i++) lstBaud.SetItemChecked(i, bauds[i]);
            bool[] flags = { port.Protocol.DCON, port.Protocol.RTU, port.Protocol.ASCII, port.Checksum.Disable, port.Checksum.Enable, port.DataFormat.N81, port.DataFormat.N82, port.DataFormat.E81, port.DataFormat.O81 };
            for (int i = 0; i < flags.Length; i++) lstOption.SetItemChecked(i, flags[i]);
        }

        /// <summary>
        /// The search options shown, kept as the port's options and returned for a search.
        /// </summary>
        private SearchComportOption GetOptions()
        {
            SearchPort port = new SearchPort();
            port.Port = PortNumber;
            // The boxes return decimals; they are narrowed to short for the search option below.
            port.Start = nudStart.Value;
            port.End = nudEnd.Value;
            port.Timeout = nudTimeout.Value;
            port.Baudrate.B115200 = lstBaud.GetItemChecked(0); port.Baudrate.B57600 = lstBaud.GetItemChecked(1);
            port.Baudrate.B38400 = lstBaud.GetItemChecked(2); port.Baudrate.B19200 = lstBaud.GetItemChecked(3);
            port.Baudrate.B9600 = lstBaud.GetItemChecked(4); port.Baudrate.B4800 = lstBaud.GetItemChecked(5);
            port.Baudrate.B2400 = lstBaud.GetItemChecked(6); port.Baudrate.B1200 = lstBaud.GetItemChecked(7);
            port.Protocol.DCON = lstOption.GetItemChecked(0); port.Protocol.RTU = lstOption.GetItemChecked(1);
            port.Protocol.ASCII = lstOption.GetItemChecked(2);
            port.Checksum.Disable = lstOption.GetItemChecked(3); port.Checksum.Enable = lstOption.GetItemChecked(4);
            port.DataFormat.N81 = lstOption.GetItemChecked(5); port.DataFormat.N82 = lstOption.GetItemChecked(6);
            port.DataFormat.E81 = lstOption.GetItemChecked(7); port.DataFormat.O81 = lstOption.GetItemChecked(8);
            // Saved before the search, so choosing this port again shows these choices.
            SearchOptionHelper.SaveSearchPortOptions(port);

            SearchComportOption option = new SearchComportOption();
            option.activated = true;
            option.portNumber = PortNumber;
            option.startAddress = (short)port.Start;
            option.endAddress = (short)port.End;
            option.useTimeout = (short)port.Timeout;
            option.useDCON = port.Protocol.DCON;
            option.useRTU = port.Protocol.RTU;
            option.useASCII = port.Protocol.ASCII;
            option.noChecksum = port.Checksum.Disable;
            option.needChecksum = port.Checksum.Enable;
            option.useN81 = port.DataFormat.N81;
            option.useN82 = port.DataFormat.N82;
            option.useEven = port.DataFormat.E81;
            option.useOdd = port.DataFormat.O81;
            // The codes are added in baudCodes order for the rates checked.
            option.baudrate.Clear();
            for (int i = 0; i < baudCodes.Length; i++)
                if (lstBaud.GetItemChecked(i)) option.baudrate.Add((short)baudCodes[i]);
            return option;
        }

        /// <summary>
        /// Asks every address of the options, at each baud rate, data format, protocol and
        /// checksum they name, for its name ($AAM, or Modbus 46h) and firmware; each module that
        /// answers is raised with EventCenter.FindIO. Returns how many answered.
        /// </summary>
        public int Search(SearchComportOption option)
        {
            // The list and its rows are cleared together to keep row and module indices equal.
            ioList.Clear();
            lvIO.Items.Clear();
            stopSearch = false;
            Utility.SearchRun = true;
            int found = 0;
            bool opened = false;
            // Format index 0-3 is N,8,1, N,8,2, E,8,1 and O,8,1; NewIO turns it into stop bits and
            // parity.
            bool[] formats = { option.useN81, option.useN82, option.useEven, option.useOdd };
            foreach (short baud in option.baudrate)
                for (short format = 0; format < formats.Length; format++)
                {
                    if (!formats[format]) continue;
                    // Only used for the line's data, parity and stop bits; a port that fails to
                    // open skips this baud and format.
                    CIO line = NewIO(option.portNumber, 0, baud, format, 0, 0);
                    if (IOAPI.uart_Open(option.portNumber, Var.BaudRateSelection[baud], (byte)line.useDataBit, (byte)line.useParity, (byte)line.useStopBit) != 0)
                        continue;
                    opened = true;
                    // Protocol 0 is DCON, 1 Modbus RTU and 3 Modbus ASCII, matching the boxes
                    // checked below.
                    foreach (short protocol in new short[] { 0, 1, 3 })
                        for (short checksum = 0; checksum <= 1; checksum++)
                        {
                            if ((protocol == 0 && !option.useDCON) || (protocol == 1 && !option.useRTU) || (protocol == 3 && !option.useASCII)) continue;
                            // Modbus has no DCON checksum: it is searched once, whatever the checksum boxes say.
                            if (protocol != 0 ? checksum == 1 : (checksum == 0 && !option.noChecksum) || (checksum == 1 && !option.needChecksum)) continue;
                            // Example: DCON with both checksum boxes checked scans the range
                            // twice, checksum 0 then 1; RTU scans it once, with checksum 0.
                            for (int aa = option.startAddress; aa <= option.endAddress && !stopSearch; aa++)
                            {
                                // Each address gets its own CIO, so every found module keeps its
                                // own settings.
                                CIO io = NewIO(option.portNumber, (short)aa, baud, format, protocol, checksum);
                                io.useTimeout = option.useTimeout;
                                EventCenter.SearchProgress(option, io);
                                string name = string.Empty, firmware = string.Empty;
                                // An address that fails or answers with an empty name is skipped.
                                if (Protocol.GetModuleName(io, ref name) != 0 || name.Length == 0) continue;
                                // The firmware call's result is not checked; firmware stays empty
                                // if it fails.
                                Protocol.GetFirmware(io, ref firmware);
                                io.module.ID = name;
                                io.module.Firmware = firmware;
                                // Order matters: the module's INI is loaded by its name before
                                // protocol support is checked and before the row text, which
                                // OnFindIO splits, is built.
                                Document.LoadModuleINI(name, ref io);
                                io.CheckProtocolSupport(ref io, false);
                                io.updateSearchInfoStr();
                                EventCenter.FindIO(io);
                                found++;
                            }
                        }
                }
            Utility.SearchRun = false;
            // The port number closes either message: with nothing found and no port opened the
            // text is "Could not open COM" followed by the number, for port 3 "Could not open
            // COM3".
            statusBar.Text = found > 0 ? found + " module(s) found" : (opened ? "No module found on COM" : "Could not open COM") + option.portNumber;
            return found;
        }

        /// <summary>
        /// Format 0 gives 8,N,1; 1 gives two stop bits; 2 (E,8,1) sets useParity 2 and 3 (O,8,1)
        /// sets 1.
        /// </summary>
        private static CIO NewIO(short port, short aa, short baud, short format, short protocol, short checksum)
        {
            CIO io = new CIO();
            io.usePort = port;
            io.netAddress = aa;
            io.useBaudrate = baud;
            io.useProtocol = protocol;
            io.useChecksum = checksum;
            io.parityIndex = format;
            io.useDataBit = 8;
            io.useStopBit = (short)(format == 1 ? 2 : 1);
            io.useParity = (short)(format == 2 ? 2 : format == 3 ? 1 : 0);
            return io;
        }

        private void OnFindIO(CIO io)
        {
            ioList.Add(io);
            // Appending to both keeps ioList index equal to row index.
            lvIO.Items.Add(new ListViewItem(io.searchedInfoStr.Split(';')));
        }

        private void ShowRow(CIO io)
        {
            // A module not in the list, such as one of a window opened elsewhere, is ignored; only
            // as many fields as the row has cells are copied.
            int row = ioList.IndexOf(io);
            if (row < 0) return;
            string[] fields = io.updateSearchInfoStr().Split(';');
            for (int i = 0; i < fields.Length && i < lvIO.Items[row].SubItems.Count; i++)
                lvIO.Items[row].SubItems[i].Text = fields[i];
        }

        /// <summary>
        /// Opens the module's window, online or, for a module of an opened list, offline (only
        /// where an offline command list holds its model).
        /// </summary>
        public IPlugin OpenModule(CIO io)
        {
            // The port was last opened at whatever combination Search tried last, so it is opened
            // again at this module's settings.
            if (!io.isOffline)
            {
                OpenLine(io);
            }
            else if (!io.hasOfflineCmdList)
            {
                statusBar.Text = "No offline configuration for " + io.module.ID;
                return null;
            }
            // The window comes from the DLL named by the module's moduleDLL under the
            // application's system\ioLib folder.
            return Utility.LoadIO(FileUtil.GetAppPath() + "system\\ioLib\\" + io.module.moduleDLL + ".dll", io, true);
        }

        /// <summary>
        /// Opens the module's line at its settings (a port already open is reconfigured).
        /// </summary>
        internal static void OpenLine(CIO io)
        {
            io.quit = false;
            // The open's result is not checked.
            IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
        }

        private IPlugin PluginOf(CIO io)
        {
            foreach (IPlugin plugin in plugins)
                if (plugin.GetIO() == io) return plugin;
            return null;
        }

        /// <summary>
        /// One polling pass over the open windows: a closed one is shut down (an offline one
        /// saves its offline command file first); the others update unless a window sends a
        /// setting (Var.waitFlag).
        /// </summary>
        public void Poll()
        {
            // Iterates over a copy because shut-down windows are removed from plugins inside the
            // loop.
            foreach (IPlugin plugin in plugins.ToArray())
            {
                if (plugin.CanShutDown())
                {
                    // The offline file is saved before Shutdown, while the window is still intact.
                    if (plugin.GetIO().isOffline) plugin.SaveOffline();
                    plugin.Shutdown();
                    plugins.Remove(plugin);
                }
                else if (!Var.waitFlag && plugin.CanUpdate())
                    plugin.Update();
            }
        }

        /// <summary>
        /// Writes the list as a search result file.
        /// </summary>
        public bool SaveList(string path)
        {
            // The file holds each row's text as shown; OpenList rebuilds the modules from it.
            SearchInfo info = new SearchInfo();
            foreach (CIO io in ioList)
                info.ioInfoList.Add(io.searchedInfoStr);
            return info.Save(path);
        }

        /// <summary>
        /// Lists the modules of a search result file; they open offline.
        /// </summary>
        public bool OpenList(string path)
        {
            SearchInfo info = new SearchInfo();
            try
            {
                if (!info.Load(path)) return false;
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentOutOfRangeException)
            {
                statusBar.Text = path + ": not a search result";
                return false;
            }
            ioList.Clear();
            lvIO.Items.Clear();
            // fileIOList and ioInfoList are read in parallel by index, one module per saved row.
            for (int i = 0; i < info.fileIOList.Count; i++)
            {
                CIO io = info.fileIOList[i];
                // Marked offline before its INI loads; OpenModule then opens it only where an
                // offline command list exists.
                io.isOffline = true;
                Document.LoadModuleINI(io.module.ID, ref io);
                io.CheckProtocolSupport(ref io, false);
                // The saved row text is shown as it was, not rebuilt.
                io.searchedInfoStr = info.ioInfoList[i];
                OnFindIO(io);
            }
            statusBar.Text = path + ": " + ioList.Count + " module(s), offline";
            return true;
        }

        private void SaveList()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // Created so the dialog starts in an existing folder; OpenList does not create it.
            Directory.CreateDirectory(Document.searchResultPath);
            dialog.InitialDirectory = Document.searchResultPath;
            dialog.Filter = "Search result (*.txt)|*.txt";
            // The status changes only when the user confirms and the file is written.
            if (dialog.ShowDialog() == DialogResult.OK && SaveList(dialog.FileName))
                statusBar.Text = "Saved " + dialog.FileName;
        }

        private void OpenList()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Document.searchResultPath;
            dialog.Filter = "Search result (*.txt)|*.txt";
            if (dialog.ShowDialog() == DialogResult.OK) OpenList(dialog.FileName);
        }
    }
}
