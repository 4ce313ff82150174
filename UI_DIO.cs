/*
 * A Windows Forms dialog for viewing and configuring a digital I/O module held in a shared CIO
 * object. The constructor reads the module ID, firmware and protocol to decide feature flags
 * (delay, parity, DI active, host WDT). It then builds the configuration, output, WDT and input
 * controls into tab pages and removes the pages the module does not need. Load places the buttons,
 * records and translates the UI text, fills the About list and refreshes every control. After the
 * first activation, each RunMonitor call makes one polling pass. Closing clears runFlag and waits
 * for gIO.updateFinished, directly or through timer1, before canShutdown is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
	public class UI_DIO : System.Windows.Forms.Form
	{
        /// <summary>
        /// The shared I/O object. Every child control is built with this same instance, and module
        /// data, protocol selection, offline state and the polling handshake flags are all read
        /// from or written to it.
        /// </summary>
        public CIO gIO;
        /// <summary>
        /// Static, so one count is shared by every instance of this form. Both the closing handler
        /// and each timer tick increment it.
        /// </summary>
        private static int waitTicks = 0;

        /// <summary>
        /// Always created in the constructor. btnSetting_Click writes the configuration through it,
        /// and RunMonitor queries it for Z and 20 modules.
        /// </summary>
        private ConfigCtrl ioConfig;       // configuration UI
        /// <summary>
        /// Created only by InitDO, so it exists only when DOCh &gt; 0. UIRefresh and LoadVer
        /// dereference it under that same condition.
        /// </summary>
        private DOCtrl dotrl;
        /// <summary>
        /// Created only when hasWDT is true at the moment InitDO runs. Later reads of hasWDT assume
        /// that this control was built.
        /// </summary>
        private WDTCtrl wdt;
        
        /// <summary>
        /// The DI, latch and counter controls are created together by InitDI. With 8 or fewer
        /// inputs all three sit on tbDI, and otherwise each has its own page.
        /// </summary>
        private DICtrl di;
        private DILatchCtrl diLatch;
        private DICntCtrl diCnt;
        /// <summary>
        /// Created in Load only for modules that are not ru87K. btnSetting_Click calls ToRemote on
        /// it for remote modules.
        /// </summary>
        private iniComment iniCtrl;
        /// <summary>
        /// Created only when hasDipSW is true. RunMonitor calls it only under the same flag.
        /// </summary>
        private dipSwCtrl dipSW;
        private System.Windows.Forms.TabPage tbDI;
        private System.Windows.Forms.TabControl tabDIO;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TabPage tbDILatch;
        private System.Windows.Forms.TabPage tbDICnt;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private StatusBar statusBar;
        private TabPage tbAbout;
        private ListBox lstAbout;
		private Button btnShowCmd;
        /// <summary>
        /// Enabled by the closing handler when a polling pass is still running. Each tick then
        /// retries the shutdown until the pass reports finished.
        /// </summary>
        private Timer timer1;
        private TabPage tbSummary;
        private Button btnRefresh;
        private Label label5;
        private Label label1;
        private ListBox lstFile;
        private ListBox lstIO;
        private Button btnCmdConfig;

        // variables
        public bool updateFinished = true;  // event loop->runMonitor
        /// <summary>
        /// Set from gIO.GetTicks at the start of each RunMonitor pass. It is the base for both
        /// oneLoopTime and the returned tick count.
        /// </summary>
        private double startLoopTime = 0;
        /// <summary>
        /// Public so that other code can see when the form is ready to shut down. It becomes true
        /// only on a shutdown path that found gIO.updateFinished set.
        /// </summary>
        public bool canShutdown = false;
        private bool timerActivated = false;

        byte useTT = 0;
        byte useFF = 0;

        /// <summary>
        /// hasDO and hasDI are set at the start of InitDO and InitDI. RunMonitor checks them, not
        /// the channel counts, to decide which controls to poll.
        /// </summary>
        private bool hasDO = false;
        private bool hasDI = false;
        private bool hasDILatch = false;
        /// <summary>
        /// Decided in the constructor from protocol, ID and firmware. It must hold its final value
        /// before InitDO runs, because InitDO reads it to decide whether to create the WDT control.
        /// </summary>
        private bool hasWDT = false;
        private bool hasCnt = false;
        /// <summary>
        /// Lets frmDIO_Activated start polling only on the first activation.
        /// </summary>
        private bool frmActivated = false;

        // flags
        private bool activated = false;
        /// <summary>
        /// True from the first activation until Exit, Close or an EXIT event. While it is false,
        /// RunMonitor does no I/O and only marks the pass finished.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Copy of the constructor's ifOffline argument. It is handed to every child control that
        /// InitDI and InitDO create.
        /// </summary>
        private bool OfflineFlag = false;
        //support Parity
        private bool supportParity = false;
        //support delay in combo
        private bool supportDelay = false;
        /// <summary>
        /// supportModbusEngineer and supportModuleTypeCode are not changed anywhere in this class,
        /// so ConfigCtrl receives false for both.
        /// </summary>
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;


        // assembly version
        public string assemName = string.Empty;
        /// <summary>
        /// Filled in the constructor from the executing assembly's version and shown as the first
        /// About line.
        /// </summary>
        public string assemVer = string.Empty;
        // Platform detect property
        private bool hasDipSW=false;
        /// <summary>
        /// Sixteen bytes handed, in each pass that has a DIP switch, first to dipSW.UpdateDipSwitch
        /// and then to ioConfig.UpdateZTSoftwareConfig.
        /// </summary>
        private byte[] dipArray=new byte[16];
        /// <summary>
        /// hardwareAddress, hardwareConfig, hardwareFormat and hardwareTypeCode are passed by ref
        /// to UpdateDipSwitch, so their values carry over from one pass to the next.
        /// </summary>
        private int hardwareAddress=0;
        private bool hardwareConfig=false;
        private int hardwareFormat=0;
        private int hardwareTypeCode = 0;

        /// <summary>
        /// enableSoftwareConfig holds the current pass's result. preSoftwareFlag keeps the previous
        /// one, so setConfig is raised only when the value changes between passes.
        /// </summary>
        private bool enableSoftwareConfig = false;
        private bool preSoftwareFlag = false;

        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Detection and control creation all run inside one try block. On an exception, the error
        /// is logged and raised, and the form is still constructed with whatever controls had been
        /// built up to that point.
        /// </summary>
        public UI_DIO(CIO io, bool ifOffline)
        {
            // get AssemblyVersion and  AssemblyName
            Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The assembly name and version come from the executing assembly and are shown in the
            // About tab.
            AssemblyName assemblyName = (AssemblyName)executingAssembly.GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
            
            // Init
            canShutdown = false;
            // This must run before anything below, because the detection code and InitDI/InitDO
            // add controls to the tab pages it creates.
            InitializeComponent();
            // OnProtocolChanged is attached here. The detach is in timer1_Tick.
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            try
            {
                // init UI
                gIO = io;

                OfflineFlag = ifOffline;
                // Each construction replaces gIO.module.dioConfig with a new 8-byte array, so
                // earlier contents do not carry over into this form.
                gIO.module.dioConfig = new byte[8];

                // Detect DO-WDT existence
                if (gIO.useProtocol > 0)
                {
                    // Reset first, so that in this protocol mode only the ID and firmware rules
                    // below can turn the WDT page on.
                    hasWDT = false;

                    // Checked in this order: an ID containing "t" first, then IDs starting with
                    // "Z" or "20", then 4-character numeric IDs. The first match decides
                    // hasDIActive and defaultDIActive, and later branches are not reached.
                    if (this.ID.IndexOf("t") >= 0 && DICh > 0)
                    {
                        // For example, with an ID containing "t" and at least one input, DI active
                        // is supported and defaults to 1. Substring(0, 2) in the next condition
                        // needs an ID of at least two characters, and a shorter one throws into
                        // the catch block.
                        gIO.module.hasDIActive = true;
                        gIO.module.defaultDIActive = 1;
                    }
                    else if ((this.ID.Substring(0, 1) == "Z" || this.ID.Substring(0,2)=="20") && DICh > 0)
                    {
                        gIO.module.hasDIActive = true;
                        gIO.module.defaultDIActive = 0;
                    }
                    else if (ID.Length >= 4 )
                    {
                        // Modules without inputs skip this block, so hasDIActive and
                        // defaultDIActive keep whatever gIO.module already held.
                        if (DICh > 0)
                        {
                            // The "705816" and "705916" checks can never decide the result,
                            // because their first four characters already match "7058" or "7059".
                            if (
                                (ID.Substring(0, 4) == "7052") ||
                                (ID.Substring(0, 4) == "7058") ||
                                (ID.Substring(0, 4) == "7059") ||
                                (ID == "705816") ||
                                (ID == "705916")
                            )
                            {
                                // For example, "7050" with inputs does not match this list and
                                // gets hasDIActive true, while "7058" gets hasDIActive false. Both
                                // keep a default of 1.
                                gIO.module.hasDIActive = false;
                                gIO.module.defaultDIActive = 1;
                            }
                            else
                            {
                                gIO.module.hasDIActive = true;
                                gIO.module.defaultDIActive = 1;
                            }

                        }
                    }

                    //support delay command        
                    if (ID.IndexOf("t") >= 0)
                    {
                        // IDs containing "t" support delay unless they begin with "tZT".
                        // Substring(0, 3) assumes at least three characters.
                        if (ID.Substring(0, 3) == "tZT")
                            supportDelay = false;
                        else
                            supportDelay = true;
                    }
                    else if (ID.Length >= 4)
                    {
                        // The ZB, ZT and XV families are excluded before any firmware threshold is
                        // checked. So a high firmware number never turns delay support on for
                        // them.
                        if (ID.IndexOf("ZB") >= 0 ||
                             ID.IndexOf("ZT") >= 0 ||
                             ID.IndexOf("XV") >= 0)
                            supportDelay = false;
                        else if ((ID.Substring(0, 4) == "7045") && Firmware >= 272)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7050") && Firmware >= 336)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7051") && Firmware >= 273)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7052") && Firmware >= 336)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7054") || (ID.Substring(0, 4) == "7046"))
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7065") && Firmware >= 544)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7058") && Firmware >= 256)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7060") && Firmware >= 368)
                            supportDelay = true;
                        else if ((ID.Substring(0, 4) == "7067") && Firmware >= 368)
                            supportDelay = true;
                        else if (Firmware >= 512)
                        {
                            // This is the fallback for any other ID of four or more characters. It
                            // also sets supportParity, but the parity chain that follows decides
                            // parity on its own.
                            supportDelay = true;
                            supportParity = true;
                        }
                        else
                        {
                            supportDelay = false;
                            supportParity = false;
                        }
                    }

                    //support parity command        
                    if (ID.IndexOf("t") >= 0)
                    {
                        // The same "t" rule as for delay decides parity for "t" IDs. The
                        // 4-character chain below is reached only for other IDs.
                        if (ID.Substring(0, 3) == "tZT")
                            supportParity = false;
                        else
                            supportParity = true;
                    }
                    else if (ID.Length >= 4)
                    {
                        if (ID.IndexOf("ZB") >= 0 ||
                             ID.IndexOf("ZT") >= 0 ||
                             ID.IndexOf("XV") >= 0)
                            supportParity = false;
                        else if ((ID.Substring(0, 4) == "7041") && Firmware >= 275)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7045") && Firmware >= 272)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7050") && Firmware >= 368)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7051") && Firmware >= 272)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7052") && Firmware >= 368)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7054") || (ID.Substring(0, 4) == "7046"))
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7055") && Firmware >= 308)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7060") && Firmware >= 368)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7065") && Firmware >= 544)
                            supportParity = true;
                        else if ((ID.Substring(0, 4) == "7067") && Firmware >= 368)
                            supportParity = true;
                        else if (Firmware >= 512)
                        {
                            // Unlisted IDs at 512 or higher land here. This also keeps
                            // supportDelay true for prefixes such as "7058", which this parity
                            // chain does not list.
                            supportDelay = true;
                            supportParity = true;
                        }
                        else
                            supportParity = false;
                    }

                    // WDT is enabled for ZB, ZT and "t" IDs that have outputs. The 4-character
                    // checks below can then set it on or off again, so the last matching rule
                    // wins.
                    if ((ID.IndexOf("ZB") >= 0 || ID.IndexOf("ZT") >= 0 || ID.IndexOf("t") >= 0) && (gIO.module.doCh > 0)) hasWDT = true;
                    if (ID.Length >= 4)
                    {
                        // "7054" always gets a WDT. "7055" is matched anywhere in the ID, not only
                        // at the start, and needs firmware 309 or higher. "XV" IDs turn it off,
                        // and any other ID at 512 or higher turns it on when it has outputs.
                        if (ID.Substring(0, 4) == "7054") hasWDT = true;
                        else if ((ID.IndexOf("7055") >= 0) && (Firmware >= 309)) hasWDT = true;
                        else if (ID.IndexOf("XV") >= 0) hasWDT = false;
                        else if (Firmware >= 512)
                        {
                            if (DOCh > 0) hasWDT = true;
                        }

                    }
                }
                else // Protocol is global default value
                {
                    // Default protocol. The "t" and "20"/"ZT" rules come first, but the
                    // 4-character block below is not chained to them with else. So for any ID of
                    // four or more characters it decides supportDelay afresh and replaces their
                    // result.
                    if (this.ID.IndexOf("t") >= 0)
                    {
                        if (ID.Substring(0, 3) == "tZT")
                            supportDelay = false;
                        else
                            supportDelay = true;
                    }
                    else if ((ID.Substring(0, 2) == "20" || ID.IndexOf("ZT") >= 0))
                    {
                        // IDs starting with "20" or containing "ZT" lose delay here. Shorter IDs
                        // that match neither branch keep the initial false.
                        supportDelay = false;
                    }

                    if (ID.Length >= 4)
                    {
                        // modified for support different firmware version 
                        if(gIO.supportedProtocol == -1 || gIO.supportedProtocol == 0)
                        {
                            // These thresholds are much larger numbers than in the other protocol
                            // mode, and they are compared with the same Firmware property. For
                            // example, "7058" gets delay at 41219 but not at 41218, and an
                            // unlisted prefix ends at the final else with false.
                            if ((ID.Substring(0, 4) == "7041") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7042") && (Firmware >= 45319)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7043") && (Firmware >= 45319)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7044") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7045") && (Firmware >= 45319)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7050") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7051") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7053") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7054") || (ID.Substring(0, 4) == "7046")) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7055") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7058") && (Firmware >= 41219)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7059") && (Firmware >= 41264)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7060") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7063") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7065") && (Firmware >= 45568)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7061") && (Firmware >= 45318)) supportDelay = true;
                            else if ((ID.Substring(0, 4) == "7066") && (Firmware >= 45568)) supportDelay = true;
                            else supportDelay = false;
                        }
                        else
                        {
                            // When supportedProtocol is anything other than -1 or 0, every ID of
                            // four or more characters gets delay without a firmware check.
                            supportDelay = true;
                        }
                       
                    }

                    //support Parity command
                    if (this.ID.IndexOf("t") >= 0)
                    {
                        // Unlike delay, parity uses one else-if chain here, so the "t" and
                        // "20"/"ZT" results stand and the firmware table is consulted only for the
                        // remaining IDs.
                        if (ID.Substring(0, 3) == "tZT")
                            supportParity = false;
                        else
                            supportParity = true;
                    }
                    else if ((ID.Substring(0, 2) == "20" || ID.IndexOf("ZT") >= 0))
                    {
                        supportParity = false;
                    }
                    else if (ID.Length >= 4 && this.ID.IndexOf("t") < 0)
                    {
                        // modified for support different firmware version 
                        if (gIO.supportedProtocol == -1 || gIO.supportedProtocol == 0)
                        {
                            // For example, "7052" gets parity at 45317 and above. "7054" and
                            // "7046" get it at any firmware, and an unlisted prefix falls to
                            // false.
                            if ((ID.Substring(0, 4) == "7041") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7042") && (Firmware >= 45318)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7043") && (Firmware >= 45318)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7044") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7045") && (Firmware >= 45318)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7050") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7051") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7052") && (Firmware >= 45317)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7053") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7054") || (ID.Substring(0, 4) == "7046")) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7055") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7058") && (Firmware >= 41218)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7059") && (Firmware >= 41218)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7060") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7063") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7065") && (Firmware >= 45321)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7061") && (Firmware >= 45318)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7066") && (Firmware >= 45316)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7067") && (Firmware >= 45316)) supportParity = true;
                            else supportParity = false;
                        }
                        else
                        {
                            if ((ID.Substring(0, 4) == "7041") && (Firmware >= 275)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7045") && (Firmware >= 272)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7050") && (Firmware >= 368)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7051") && (Firmware >= 272)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7052") && (Firmware >= 368)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7055") && (Firmware >= 308)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7060") && (Firmware >= 368)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7065") && (Firmware >= 544)) supportParity = true;
                            else if ((ID.Substring(0, 4) == "7067") && (Firmware >= 368)) supportParity = true;
                            else supportParity = true;
                        }
                    }
                    // Support DI Active
                    if (ID.IndexOf("t") >= 0 && DICh > 0)
                    {
                        // The DI active rules here are identical to the ones in the other protocol
                        // branch. A change to one copy would need to be mirrored in the other.
                        gIO.module.hasDIActive = true;
                        gIO.module.defaultDIActive = 1;
                    }
                    else if ((ID.Substring(0, 1) == "Z" || ID.Substring(0, 2) == "20") && DICh > 0)
                    {
                        gIO.module.hasDIActive = true;
                        gIO.module.defaultDIActive = 0;
                    }
                    else if (ID.Length >= 4)
                    {
                        if (DICh > 0)
                        {
                            if (
                                (ID.Substring(0, 4) == "7052") ||
                                (ID.Substring(0, 4) == "7058") ||
                                (ID.Substring(0, 4) == "7059") ||
                                (ID == "705816") ||
                                (ID == "705916")
                            )
                            {
                                gIO.module.hasDIActive = false;
                                gIO.module.defaultDIActive = 1;
                            }
                            else
                            {
                                gIO.module.hasDIActive = true;
                                gIO.module.defaultDIActive = 1;
                            }

                        }
                    }

                    // In this protocol mode, any module with outputs gets a WDT page, whatever its
                    // ID or firmware.
                    if (gIO.module.doCh > 0) hasWDT = true;
                }

                // Detect DIPSwitch existence
                hasDipSW = false;//support diagnostic read all default is false
                if (ID.IndexOf("ZT") >= 0)
                {
                    int cols = 8;   // Default use 8 columns to show
                    if (hasDipSW)
                    {
                        // The DIP switch control takes the configuration tab's height and is
                        // right-aligned inside that tab.
                        dipSW = new dipSwCtrl(io, ifOffline, this.tbConfiguration.Height, cols, Color.Black);
                        this.tbConfiguration.Controls.Add(dipSW);
                        dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
                    }
                }


                // Detect Filter support
                if (gIO.module.ID == "7051" && Firmware >= 517)
                    gIO.module.hasDIFilter = true;


                // Init UI
                ioConfig = new ConfigCtrl(io, ifOffline, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode );
                this.tbConfiguration.Controls.Add(ioConfig);

				// The two ifs are nested without braces. The button is renamed only when the
				// module is remote or has a slot AND is not ru87K.
				if(gIO.isRemote || gIO.slotLocate >=0)
                if(!gIO.module.ru87K)
                {
                    // Renaming the button here affects only its text. Load moves it later for
                    // remote modules and sets the same text again.
                    this.btnSetting.Text = "Write Configurations to I/O Module";
                }
                // Add initial control
                activated = false;
                // Both are cleared so OnConfigEvent and OnExceptionMessage stay silent, and
                // polling stays off, until the first Activated event.
                frmActivated = false;

                if (DOCh == 0)
                {
                    // Tab pages are removed before InitDO and InitDI run. InitDI relies on
                    // tbDILatch and tbDICnt still being in the tab control when there are more
                    // than 8 inputs.
                    this.tabDIO.Controls.Remove(this.tbDO);
                }

		        // For a useProtocol > 0 module, hasWDT is final here, so the page and the control
		        // always agree.
		        if(!hasWDT)
                {
                    this.tabDIO.Controls.Remove(this.tbWDT);
                }
                    
                // A module with no inputs loses all three input pages. InitDI is then not called,
                // so di, diLatch and diCnt stay null.
                if(DICh == 0)
		        {
			        this.tabDIO.Controls.Remove(this.tbDI);
			        this.tabDIO.Controls.Remove(this.tbDILatch);
			        this.tabDIO.Controls.Remove(this.tbDICnt);
		        }

                // For the default protocol, hasWDT is set true again here, after the tbWDT page
                // may already have been removed above. InitDO then still builds the WDT control
                // and adds it to the detached page.
                if (DOCh > 0)
		        {
                    if (gIO.useProtocol < 1) 
                        hasWDT = true;
					        
			        InitDO(DOCh);
		        }

		        if(DICh > 0)
                    InitDI(DICh);

                // UI of Configuration
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    // An online module with autoConfig set cannot be written from this form. Load
                    // repeats the same check after it repositions the button.
                    this.btnSetting.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The failure is written to the log and also raised through EventCenter, so it
                // reaches both the log file and the event subscribers.
                Document.TLog("", "UI_DIO Exception " + ex.Message);
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

		/// <summary>
		/// This is subscribed in the constructor and unsubscribed only in timer1_Tick. If the form
		/// closes without that tick finishing, the handler stays attached.
		/// </summary>
		private void OnProtocolChanged(int protocol)
		{
			if (gIO.isRemote)
			{
			}
		}
        /// <summary>
        /// exceptionSource is shown as the message box text and msg as its caption.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Messages are shown only after the form's first activation has set activated, so
            // errors raised during construction are not shown in message boxes.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }


        private void InitDI(int diCh)
        {
            try
            {
			    hasDI = true;

			    // With 8 or fewer inputs, the DI, latch and counter controls are stacked on the DI
			    // page 10 pixels apart, and the latch and counter tabs are dropped. RunMonitor
			    // then updates all three every loop.
			    if(!(diCh > 8))
			    {	// total ch is not greater than 8, combine into the DI page
				    di = new DICtrl(gIO, OfflineFlag);
				    this.tbDI.Controls.Add(di);
				    di.Left = tbDI.Left;
				    // In the combined layout only the DI control is stretched to the page width.
				    // The latch and counter controls keep their own widths.
				    di.Width = tbDI.Width;

				    diLatch = new DILatchCtrl(gIO, OfflineFlag);
				    this.tbDI.Controls.Add(diLatch);
				    diLatch.Left = di.Left;
				    // The controls are stacked with 10-pixel gaps. For example, a DI control at
				    // Top 0 with Height 100 puts the latch control at 110. A latch control of
				    // height 80 then puts the counter at 200.
				    diLatch.Top = di.Top + di.Height + 10;

                    diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				    this.tbDI.Controls.Add(diCnt);
				    diCnt.Left = di.Left;
				    diCnt.Top = diLatch.Top + diLatch.Height + 10;

                    // combined into the DI page
				    this.tabDIO.Controls.Remove(tbDILatch);
				    // The latch and counter pages are removed here even when the constructor has
				    // already removed them, for a module without outputs or inputs.
				    this.tabDIO.Controls.Remove(tbDICnt);
			    }
			    else
			    {	// total ch is greater than 8, use separated pages
				    // Each control goes on its own page and is aligned to its page's Left. Widths
				    // are left as the controls set them.
				    di = new DICtrl(gIO, OfflineFlag);
				    this.tbDI.Controls.Add(di);
				    di.Left = tbDI.Left;

				    diLatch = new DILatchCtrl(gIO, OfflineFlag);
				    this.tbDILatch.Controls.Add(diLatch);
				    diLatch.Left = tbDILatch.Left;

				    diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				    this.tbDICnt.Controls.Add(diCnt);
				    diCnt.Left = tbDICnt.Left;
			    }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDI failed ");
            }
        }

        private void InitDO(int doCh)
        {
            try
            {
			    hasDO = true;
			    // The DO control always lives on tbDO, even though that page exists in the tab
			    // control only when DOCh > 0.
			    dotrl = new DOCtrl(gIO, OfflineFlag);
			    this.tbDO.Controls.Add(dotrl);

			    // This depends on hasWDT being final before it is called. For the default
			    // protocol, the constructor sets it just before calling InitDO.
			    if(hasWDT)
			    {	// hasWDT is Value Added Functions
    				
				    wdt = new WDTCtrl(gIO, OfflineFlag);
                    // The WDT control is widened to the page before it is added, so it fills the
                    // page horizontally.
                    wdt.Width = this.tbWDT.Width;
				    this.tbWDT.Controls.Add(wdt);
			    }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDO failed ");
            }
        }



		/// <summary>
		/// The grade codes are 0 and 4 (log when the option is on, always update the status bar), 1
		/// (alert), 2 (show a message and close the form), 3 (error), and 5-8 (information popups).
		/// Any other grade is ignored.
		/// </summary>
		public void OnConfigEvent(int grade, string title, string message)
		{
            // Events that arrive before the first activation, or after a shutdown path clears
            // activated, are dropped entirely, including the status bar update.
            if (activated)
            {
                switch (grade)
                {
                    case 0: //NORMAL
                    case 4: //RETEST
                        if (ckLogOption.Checked)
                        {
                            // Range and WDT-timeout titles are treated as routine polling noise.
                            // They are kept out of the list even when "Log All Commands" is
                            // checked, but they still reach the status bar.
                            if (title.IndexOf("Analog Input Under Range") >= 0 ||
                                title.IndexOf("Analog Input Exceed Range") >= 0 ||
                                title.IndexOf("Host WDT Timeout") >= 0)
                            {
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
						// Every NORMAL or RETEST event updates the status bar whether or not it
						// was logged, so the bar always shows the latest one.
						statusBar.Text = title + "==>" + message;
                        break;
                    case 1: //ALERT
                        // An alert blocks on a message box and is then always logged, whatever the
                        // log option.
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // Clearing runFlag before Close stops RunMonitor from polling during shutdown.
                    case 2: //EXIT
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        // The message box uses a fixed text from Var and shows the event message
                        // as its caption.
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        runFlag = false;
                        Close();
                        break;
                    // Grade 3 is always logged before its message box appears, whatever the log
                    // option.
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;
                    // Grades 5 to 8 each show a fixed Var message with the event title as caption,
                    // and they always log the event.
                    case 5: //Modbus RTU
                        MessageBox.Show(Var.msg_ModbusConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 6: //Modbus ZT
                        MessageBox.Show(Var.msg_ZTConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 7: //init state finished
                        MessageBox.Show(Var.msg_DetectInitInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 8: //init Hardware Config Baud rate checksum format config finished
                        MessageBox.Show(Var.msg_DetectHardwareConfig, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
            }
		}

        /// <summary>
        /// The controls are dereferenced without null checks. This is safe only when construction
        /// succeeded, because DOCh &gt; 0 implies dotrl exists and DICh &gt; 0 implies di and diCnt
        /// exist.
        /// </summary>
        public void UIRefresh()
        {
            if (DOCh > 0)
            {
                // The output values, the safe values and, if present, the WDT settings are
                // reloaded into their controls before the summary is rebuilt.
                this.dotrl.LoadPO();
                dotrl.LoadSafe();
                if(hasWDT)
                {
				    this.wdt.GetWDTConfig();                   
                }
            }

            if (DICh > 0)
            {
                // DI refresh runs before the counter UI is reloaded. CheckDICntBytes is called
                // with argument 0.
                di.updateRefresh();
				diCnt.LoadCntEdgeUI();
                this.diCnt.CheckDICntBytes(0);      // combostr frequebce or edge
            }

            // The summary is rebuilt last, after the controls have reloaded their values.
            UpdateSummarize();

        }
        /// <summary>
        /// The Summary tab is filled according to gIO.operateMode. LoadFromIO fills only lstIO with
        /// the module's values. LoadFromFile fills lstFile from the file data and, when offline,
        /// pairs each row with the module value, prefixing both with "&gt;&gt; " when they differ.
        /// Any other mode leaves both lists as they were.
        /// </summary>
        public void UpdateSummarize()
        {
            // In online mode, j indexes cmdDescList in step with the title list. Each list must
            // have at least as many entries as the titles being walked.
            int j = 0;
            // The raw gIO.module.Firmware value is written through its default string form here.
            // The window title instead shows the converted Firmware property in hex.
            string curFmware = "VERSION = " + gIO.module.Firmware + "";
            string cfgFmware = "VERSION = " + gIO.module.configFirmware + "";

            if (gIO.operateMode == (int)OperateMode.LoadFromIO)
            {
                // Only lstIO is cleared in this mode, so lstFile keeps whatever an earlier
                // file-mode fill put there.
                lstIO.Items.Clear();
                if (gIO.useProtocol < 1)    // dcon
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string title in gIO.offlineTitleList)
                        {
                            // For DCON, titles with an empty description are skipped, but j still
                            // advances so that the indexes stay aligned.
                            string cmdDesc = gIO.cmdDescList[j];
                            if (cmdDesc.Length > 0)
                            {
                                string str0 = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                lstIO.Items.Add(str0);
                            }
                            ++j;
                        }
                    }
                }
                else    // modbus
                {
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            // Modbus entries are listed even when their description is empty.
                            string str0 = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                            lstIO.Items.Add(str0);
                            ++j;
                        }
                    }
                }
            }
            else if (gIO.operateMode == (int)OperateMode.LoadFromFile)//offline - files /io
            {
                // j indexes cmdDescList and tempDescList by position in modGETTitleList. k, used
                // for DCON, is separate.
                j = 0;  // element in cmdDesc List
                lstFile.Items.Clear();
                // lstFile always starts with the configuration firmware line, and lstIO gets the
                // module firmware line only when online.
                lstFile.Items.Add(cfgFmware);
                lstIO.Items.Clear();
                if (!gIO.isOffline)
                {
                    // load the firmware version on IO
                    lstIO.Items.Add(curFmware);
                }
                if (gIO.useProtocol < 1)    // dcon
                {
                    // k follows the position in tempTitleList so it can read tempDescList. index,
                    // from GetCmd, is the position in cmdDescList, and the two may differ.
                    int k = 0;  // row index
                    if (gIO.tempTitleList.Count > 0 && (gIO.tempDescList.Count > 0))
                    {
                        foreach (string title in gIO.tempTitleList)
                        {
                            int index = -1;
                            // GetCmd reports the title's position in cmdDescList through index. A
                            // title it cannot find leaves index at -1, and the row is skipped
                            // while k still advances.
                            string GET_CMD = gIO.GetCmd(title, ref index);
                            if (index != -1)
                            {
                                if (gIO.tempDescList[k] != "")//may be a few records not in the file  k has increased
                                {
                                    string desc0 = string.Format("{0} = {1}", title, gIO.tempDescList[k]);

                                    if (gIO.isOffline)
                                    {
                                        if (gIO.offlineTitleList.Count > 0 && (gIO.cmdDescList.Count > 0))
                                        {
                                            string desc1 = string.Format("{0} = {1}", title, gIO.cmdDescList[index]);
                                            // For example, a file row "A = 1" against a module row
                                            // "A = 2" adds ">> A = 2" to lstIO and ">> A = 1" to
                                            // lstFile. Matching rows are added to both lists
                                            // without the prefix.
                                            if (desc1 != desc0)
                                            {
                                                lstIO.Items.Add(">> " + desc1);
                                                lstFile.Items.Add(">> " + desc0);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(desc1);
                                                lstFile.Items.Add(desc0);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When online, only the file side is listed here. The
                                        // module side of lstIO holds just the firmware line added
                                        // above.
                                        lstFile.Items.Add(desc0);
                                    }

                                }
                            }
                            k++;
                        }
                    }
                    // In offline file mode the Refresh button is disabled after the first fill.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
                else    // modbus
                {
                    if (gIO.tempTitleList.Count > 0 && (gIO.tempDescList.Count > 0))
                    {
                        // Modbus iterates modGETTitleList but indexes tempDescList with j.
                        // tempDescList must therefore hold at least as many entries as
                        // modGETTitleList.
                        foreach (string title in gIO.modGETTitleList)
                        {
                            string desc0 = string.Format("{0} = {1}", title, gIO.tempDescList[j]);
                            if (gIO.isOffline)
                            {
                                if (gIO.modGETTitleList.Count > 0 && (gIO.cmdDescList.Count > 0))
                                {
                                    string desc1 = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);

                                    if (desc1 != desc0)
                                    {
                                        lstIO.Items.Add(">> " + desc1);
                                        lstFile.Items.Add(">> " + desc0);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(desc1);
                                        lstFile.Items.Add(desc0);
                                    }
                                }
                            }
                            else
                            {
                                lstFile.Items.Add(desc0);
                            }
                            j++;
                        }
                    }
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The file is written only for DCON (useProtocol &lt; 1). It contains a [SYSTEM] header,
        /// then [COMMENTS], the INI comments, a TOTAL count in hex (20 commands give "TOTAL=14"),
        /// and one title=command line per entry.
        /// </summary>
        public void SaveOffCmd()
        {
            try
            {         
                if (gIO.useProtocol < 1)
                {
                    string resultPath = Document.searchResultPath;
                    // The file goes into Document.searchResultPath and is named from
                    // Utility.ToIOParameter(gIO) plus ".ini".
                    string cfgFile = Utility.ToIOParameter(gIO) + ".ini";
                    Log cfg = new Log(resultPath, cfgFile);
                    // The "[SYSTEM]" header is written by OpenOverwrite, and the rest of the lines
                    // are written in one Overwrite call afterwards.
                    cfg.OpenOverwrite("[SYSTEM]");
                    List<string> clogs = new List<string>();
                    clogs.Add("[COMMENTS]");
                    foreach (string iniInfo in OffLineIO.INIComment)
                    {
                        clogs.Add(iniInfo);
                    }
                    clogs.Add("TOTAL=" + String.Format("{0:X}", gIO.offlineCmdList.Count));
                    int itemIndex = 0;
                    foreach (string cmdDesc in gIO.offlineCmdList)
                    {
                        // offlineTitleList is indexed in step with offlineCmdList, so it must hold
                        // at least as many entries.
                        clogs.Add(string.Format("{0}={1}", gIO.offlineTitleList[itemIndex], cmdDesc));
                        itemIndex++;
                    }
                    cfg.Overwrite(clogs);
                }
            }
            catch(Exception ex)
            {
                
            }
        }
        
        public void OnUpdateMessage(string msg)
        {
            // Replaces the status bar text and does not keep earlier messages.
            statusBar.Text = msg;

        }



        /// <summary>
        /// Order matters here. The buttons are repositioned before the form is sized. UI text is
        /// collected with GetUIText before LoadUIText applies translations, so the English defaults
        /// are saved first.
        /// </summary>
        private void frmDIO_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The form always opens on the first remaining tab, which is the Configuration
                // page.
                this.tabDIO.SelectedIndex = 0;

                if (!gIO.module.ru87K)
                {
                    // For remote modules, the write button is moved out of the configuration tab
                    // onto the form, next to Exit, and the comment control is placed to its right.
                    if (gIO.isRemote)
                    {
                        this.tbConfiguration.Controls.Remove(btnSetting);
                        base.Controls.Add(btnSetting);
                        this.btnSetting.Location = new Point(this.btnExit.Left + this.btnExit.Width + 10, this.btnExit.Top);
                        this.btnSetting.Text = "Write Configurations to I/O Module";
                        iniCtrl = new iniComment(gIO);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(this.btnSetting.Left + btnSetting.Width + 10, this.btnSetting.Top);
                        iniCtrl.Height = this.btnSetting.Height + 10;
                    }
                    else
                    {
                        // Local modules keep the button on the configuration tab, 30 pixels in
                        // from its right and bottom edges. With the designer sizes (tab width 806,
                        // bottom 377, button 223 by 27) that gives Left 553 and Top 320.
                        this.btnSetting.Location = new Point(this.tbConfiguration.Width - this.btnSetting.Width - 30, this.tbConfiguration.Bottom - this.btnSetting.Height - 30);
                        iniCtrl = new iniComment(gIO);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(this.btnExit.Left + btnExit.Width + 20,this.btnExit.Top);
                        iniCtrl.btnSaveAs.Height = this.btnExit.Height;
                        // For local modules the comment control is still created and adjusted but
                        // stays hidden.
                        this.iniCtrl.Visible = false;
                    }
                    iniCtrl.AdjustUI(btnSetting);
                }
                else
                {
                    this.btnSetting.Location = new Point(this.tbConfiguration.Width - this.btnSetting.Width - 30, this.tbConfiguration.Bottom - this.btnSetting.Height - 30);
                }
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    this.btnSetting.Enabled = false;
                }

                // The button takes Exit's height after it has been positioned, so the bottom-based
                // placement above used the designer height.
                this.btnSetting.Height = this.btnExit.Height;

             
                              
                // adjust this UI size from tbConfiguration
                this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
                this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

                GetUIText();
                // LangSaved lives on gIO, so the English text file is written once for that I/O
                // object and later forms built on it skip the save.
                if (gIO.LangSaved == false)
                {
                    gIO.LangSaved = true;
                    Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);//save to exe path
                }
                LoadUIText();
                if (gIO.isRemote)
                {
                    // Firmware is shown as four hex digits, so a converted value of 336 appears as
                    // "0150". Remote modules show both the firmware and the offline label.
                    this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
                }
                else
                {
                    if (gIO.isOffline && !gIO.isRemote) this.Text = ID + " [Offline Configuration]";
                    else this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]";
                }
				// LoadVer runs after the DO, WDT, DI and comment controls exist, because it reads
				// their version fields.
				LoadVer();
				

            }
            catch (Exception ex)
			{
                EventCenter.Raise(ex.Message, "Exception at Form Load");
			}

            // This runs outside the try block, so an exception here propagates out of the Load
            // handler.
            UIRefresh();
        }


        /// <summary>
        /// Translation is matched by each control's current trimmed text against gIO.uiName, and
        /// replaced with the uiValue at the same position. Both lists must stay parallel. Nesting
        /// is walked only two tab levels deep.
        /// </summary>
        private void LoadUIText()
        {
            System.Drawing.FontStyle fontStyle = new FontStyle();
            float fontSize = 10;
            int i=0;
            // Document.LoadUIText receives gIO by ref and is called before the loop, so uiName and
            // uiValue are read only after it has run.
            Document.LoadUIText(ref gIO);
            try
            {
                foreach (System.Windows.Forms.Control ctrl in base.Controls)
                {           
                        fontStyle = ctrl.Font.Style;
                        fontSize = ctrl.Font.Size;
                        // Every top-level control is switched to Tahoma while keeping its size and
                        // style, even the input controls that are skipped afterwards.
                        ctrl.Font = new Font("Tahoma", fontSize, fontStyle);
                        if (ctrl is ComboBox)
                        {
                            continue;
                        }
                        if (ctrl is TextBox)
                        {
                            continue;
                        }
                        if (ctrl is RadioButton)
                        {
                            continue;
                        }
                        // A panel's direct children are translated here, and the panel itself then
                        // falls through to the generic lookup at the end of the loop.
                        if (ctrl is Panel)
                        {
                            foreach (System.Windows.Forms.Control panelCtrl in ctrl.Controls)
                            {
                                i = 0;
                                // The first matching name wins, and i counts its position. For
                                // example, with uiName ["Exit", "DI"] a control whose text is "DI"
                                // stops at i = 1 and takes uiValue[1].
                                foreach (string name in gIO.uiName)
                                {
                                    if (panelCtrl.Text.Trim() == name)
                                    {
                                        panelCtrl.Text = gIO.uiValue[i];
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                        if (ctrl is TabControl)
                        {
                            TabControl tabctrl = ctrl as TabControl;
                            for (int tePage = 0; tePage < tabctrl.TabPages.Count; tePage++)
                            {
                                i = 0;
                                foreach (string name in gIO.uiName)
                                {
                                    // Tab page captions are matched like any other text, so a page
                                    // whose caption already shows the translation is left
                                    // unchanged.
                                    if (tabctrl.TabPages[tePage].Text.Trim() == name)
                                    {
                                        tabctrl.TabPages[tePage].Text = gIO.uiValue[i];
                                        break;
                                    }
                                    i++;
                                }

                                foreach (Control cc in tabctrl.TabPages[tePage].Controls)
                              {                             
                                  if (cc is ComboBox) continue;
                                  if (cc is TextBox) continue;
                                  if (cc is NumericUpDown) continue;
                                  if (cc is ListBox) continue;
                                  // Inside a page, panels are descended one level. A nested tab
                                  // control gets its pages and their direct children translated,
                                  // and everything else is looked up directly.
                                  if (cc is Panel)
                                  {
                                      foreach (Control ccc in cc.Controls)
                                      {
                                          i = 0;
                                          foreach (string name in gIO.uiName)
                                          {
                                              if (ccc.Text.Trim() == name)
                                              {
                                                  ccc.Text = gIO.uiValue[i];
                                                  break;
                                              }
                                              i++;
                                          }
                                      }
                                  }
                                  else if (cc is TabControl)
                                  {
                                      TabControl tabctrl2 = cc as TabControl;
                                      for (int tePage2 = 0; tePage2 < tabctrl2.TabPages.Count; tePage2++)
                                      {
                                          i = 0;
                                          foreach (string name in gIO.uiName)
                                          {
                                              if (tabctrl2.TabPages[tePage2].Text.Trim() == name)
                                              {
                                                  tabctrl2.TabPages[tePage2].Text = gIO.uiValue[i];
                                                  break;
                                              }
                                              i++;
                                          }

                                          foreach (Control cc2 in tabctrl2.TabPages[tePage2].Controls)
                                          {
                                              if (cc2 is ComboBox)
                                              {
                                                  continue;
                                              }
                                              else if (cc2 is TextBox)
                                              {
                                                  continue;
                                              }
                                              else if (cc2 is NumericUpDown)
                                              {
                                                  continue;
                                              }
                                              else if (cc2 is ListBox)
                                              {
                                                  continue;
                                              }
                                              else if (cc2 is Panel)
                                              {
                                                  foreach (Control ccc in cc2.Controls)
                                                  {
                                                      i = 0;
                                                      foreach (string name in gIO.uiName)
                                                      {
                                                          if (ccc.Text.Trim() == name)
                                                          {
                                                              ccc.Text = gIO.uiValue[i];
                                                              break;
                                                          }
                                                          i++;
                                                      }
                                                  }
                                              }
                                              else
                                              {
                                                  i = 0;
                                                  foreach (string name in gIO.uiName)
                                                  {
                                                      if (cc2.Text.Trim() == name)
                                                      {
                                                          cc2.Text = gIO.uiValue[i];
                                                          break;
                                                      }
                                                      i++;
                                                  }
                                              }
                                          }

                                      }
                                  }
                                  else
                                  {
                                      i = 0;
                                      foreach (string name in gIO.uiName)
                                      {
                                          if (cc.Text.Trim() == name)
                                          {
                                              cc.Text = gIO.uiValue[i];
                                              break;
                                          }
                                          i++;
                                      }
                                  }

                              }
                            }
                            // The tab control's own Text is not looked up. Only its pages and
                            // their contents are translated.
                            continue;
                        }
                        if (ctrl is ListBox)
                        {
                            continue;
                        }

                        // This generic lookup covers buttons, labels, the status bar and panels at
                        // the form level.
                        i = 0;
                        foreach (string name in gIO.uiName)
                        {
                            if (ctrl.Text.Trim() == name)
                            {
                                ctrl.Text = gIO.uiValue[i];  
                                break;
                            }
                            i++;
                        }
                }
            }
            catch (Exception exx)
            {
                // A single exception stops the rest of the translation, so controls later in the
                // walk keep their current text.
                EventCenter.Raise(exx.Message, "Exception at LoadUILanguage");
            }
        }
        /// <summary>
        /// This collects name/text pairs for the language file, using the same traversal and skip
        /// rules as LoadUIText. Tab page text is recorded even when empty, while other controls are
        /// recorded only when their text is non-empty.
        /// </summary>
        private void GetUIText()
        {
            string name = string.Empty;
            string value = string.Empty;
            string path = string.Empty;

            try
            {
                foreach (System.Windows.Forms.Control ctrl in base.Controls)
                {
                    if (ctrl is ComboBox)
                    {
                        continue;
                    }
                    if (ctrl is TextBox)
                    {
                        continue;
                    }
                    // The panel's children are recorded by Name, but the panel itself is not,
                    // because of the continue below.
                    if (ctrl is Panel)//radiobutton
                    {
                        foreach (System.Windows.Forms.Control panelCtrl in ctrl.Controls)
                        {
                            name = panelCtrl.Name.Trim();
                            value = panelCtrl.Text.Trim();
                            if (value != "" && value != null)
                            {
                                Document.AddUITextToIO(name, value, gIO);
                            }
                        }
                        continue;
                    }
                    else if (ctrl is TabControl)
                    {
                        TabControl tabctrl = ctrl as TabControl;
                        for (int tePage = 0; tePage < tabctrl.TabPages.Count; tePage++)
                        {
                            // Pages are recorded by their designer Name, such as "tbDI", together
                            // with their current caption.
                            name = tabctrl.TabPages[tePage].Name.Trim();
                            value = tabctrl.TabPages[tePage].Text.Trim();
                            Document.AddUITextToIO(name, value, gIO);

                            foreach (Control cc in tabctrl.TabPages[tePage].Controls)
                            {
                                if (cc is ComboBox)
                                    continue;
                                else if (cc is TextBox)
                                    continue;
                                else if (cc is NumericUpDown)
                                    continue;
                                else if (cc is ListBox)
                                    continue;
                                else if (cc is Panel)
                                {
                                    foreach (Control ccc in cc.Controls)
                                    {
                                        name = ccc.Name.Trim();
                                        value = ccc.Text.Trim();
                                        if (value != "" && value != null)
                                        {
                                            Document.AddUITextToIO(name, value, gIO);
                                        }
                                    }
                                }
                                else if (cc is TabControl)
                                {
                                    TabControl tabctrl2 = cc as TabControl;
                                    for (int tePage2 = 0; tePage2 < tabctrl2.TabPages.Count; tePage2++)
                                    {
                                        name = tabctrl2.TabPages[tePage2].Name.Trim();
                                        value = tabctrl2.TabPages[tePage2].Text.Trim();
                                        Document.AddUITextToIO(name, value, gIO);

                                        foreach (Control cc2 in tabctrl2.TabPages[tePage2].Controls)
                                        {
                                            if (cc2 is ComboBox)
                                                continue;
                                            else if (cc2 is TextBox)
                                                continue;
                                            else if (cc2 is NumericUpDown)
                                                continue;
                                            else if (cc2 is ListBox)
                                                continue;
                                            else if (cc2 is Panel)
                                            {
                                                foreach (Control ccc in cc2.Controls)
                                                {
                                                    name = ccc.Name.Trim();
                                                    value = ccc.Text.Trim();
                                                    if (value != "" && value != null)
                                                    {
                                                        Document.AddUITextToIO(name, value, gIO);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                name = cc2.Name.Trim();
                                                value = cc2.Text.Trim();
                                                if (value != "" && value != null)
                                                {
                                                    Document.AddUITextToIO(name, value, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    name = cc.Name.Trim();
                                    value = cc.Text.Trim();
                                    if (value != "" && value != null)
                                    {
                                        Document.AddUITextToIO(name, value, gIO);
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    else if (ctrl is ListBox)
                    {
                        continue;
                    }

                    // Top-level controls other than the skipped kinds are recorded by Name only
                    // when they have text.
                    name = ctrl.Name.Trim();
                    value = ctrl.Text.Trim();
                    if (value != "" && value != null)
                    {
                        Document.AddUITextToIO(name, value, gIO);
                    }
                }
            }
            catch (Exception exx)
            {
                // As in LoadUIText, one exception ends the walk, so the pairs recorded after that
                // point are missing.
                EventCenter.Raise(exx.Message, "Exception at SaveUILanguage");
            }
        }



        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Clearing runFlag before Close turns any later RunMonitor call into a pass that only
            // marks itself finished. The closing handler then clears it again.
            runFlag = false;
            Close();
        }

             
        /// <summary>
        /// This is one polling pass. It returns the elapsed ticks and sets gIO.updateFinished,
        /// which closing waits on. Only the visible tab's controls are polled when there are more
        /// than 8 inputs. The WDT is polled every pass.
        /// </summary>
        public uint RunMonitor()
        {
            int step = 0;
            bool setConfig = false;
            byte reg = 0;
            byte tmp = 0;
            // The ticks come from gIO.GetTicks, and both the stored loop time and the return value
            // are differences from this start point.
            startLoopTime = gIO.GetTicks();
            // This is cleared before any work and set again on both paths below, so the close
            // logic never sees a pass that is still in progress as finished.
            gIO.updateFinished = false;

            if (runFlag)
            {
                try
                {
                    if (hasDipSW)
                    {
                        step = 0;
                        // UpdateDipSwitch can change the hardware values and setConfig through
                        // their ref parameters. step moves from 0 to 1 once it returns.
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref setConfig);
                        step = 1;

                        // For Z and 20 modules, a change in the software-config switch forces
                        // setConfig, and hardwareConfig becomes its inverse.
                        if (gIO.module.ID.Substring(0, 1) == "Z" || gIO.module.ID.Substring(0, 2) == "20")
                        {
                            step = 4;
                            enableSoftwareConfig = ioConfig.UpdateZTSoftwareConfig(dipArray);
                            if (enableSoftwareConfig != preSoftwareFlag)
                            {
                                setConfig = true;
                                preSoftwareFlag = enableSoftwareConfig;
                            }
                            hardwareConfig = !enableSoftwareConfig;
                        }
                        
                        step = 5;
                    }

                    // Update DI
                    int tabNum = tabDIO.SelectedIndex;
                    // step records the last stage reached, so the status-bar message shows where
                    // an exception happened.
                    System.Windows.Forms.TabPage checkTab = tabDIO.TabPages[tabNum];
                    
                        
                    
                    if (hasDI)
                    {

                        // The page checks compare against designer Name values such as "tbDICnt".
                        // Translation changes only Text, so the checks still hold after
                        // LoadUIText.
                        if (checkTab.Name != null)
                        {
                            if (DICh > 8)
                            {
                                if (checkTab.Name == "tbDI")
                                {
                                    di.UpdateDI();
                                    step = 6;
                                }

                                if (checkTab.Name == "tbDILatch")
                                {
                                    diLatch.UpdateDILatch();
                                }

                                // step reaches 7 on every tab once the DI checks pass, even when
                                // neither the DI nor the latch control was updated.
                                step = 7;

                                if (checkTab.Name == "tbDICnt")
                                {
                                    diCnt.UpdateCnt();
                                }
                            }
                            else
                            {
                                // In the combined layout all three input controls are updated on
                                // every pass, whatever tab is showing.
                                di.UpdateDI();
                                diLatch.UpdateDILatch();
                                diCnt.UpdateCnt();
                            }
                        }
                    }

                    if (hasDO)
                    {
                        step = 8;
                        // Outputs are read back only while the DO page is selected.
                        if (checkTab.Name == "tbDO")
                        {
                            dotrl.UpdateDO();
                        }
                    }

                    if (hasWDT)
                    {
                        step = 9;
                        wdt.UpdateWDT();
                    }
                }
                catch (System.Exception ex)
                {
                    // For example, when hasDipSW is false and a latch update throws while
                    // tbDILatch is showing with more than 8 inputs, the message reports step 0,
                    // because step is set to 6 only on the tbDI page.
                    statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + ex.Message;
                }

                // set run time status
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
               
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }

            // This is set even when runFlag is false, so the first update counts as done after any
            // call.
            gIO.hasFinishFirstUpdate = true;
            // The elapsed ticks are returned as uint, taken from the same start point as
            // oneLoopTime but read again after the flags are set.
            return (uint)(gIO.GetTicks() - startLoopTime);
        }

		/// <summary>
		/// Var.waitFlag appears to coordinate with the polling side. It is cleared on every path,
		/// including the early one before Close when a non-zero result comes back.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e) 
		{
            short r = 0;
            Var.waitFlag = true;
            // Var.waitReady decides whether the write goes ahead at all. If it returns false,
            // nothing is written and only the flag is cleared.
            if (Var.waitReady())
            {
                if (gIO.isRemote)
                {
                    // Remote modules write through the comment control, so ioConfig is not used on
                    // this path.
                    iniCtrl.ToRemote();
                }
                else
                {
                    // paraSel.all asks ioConfig to write every parameter group, and gIO is passed
                    // by ref.
                    r = ioConfig.UpdateModuleConfig(ref gIO,  (byte)LANNOTRA.paraSel.all);
                    // A non-zero result ends polling and closes the form, the same way as the EXIT
                    // event in OnConfigEvent.
                    if (r != 0)
                    {
                        Var.waitFlag = false;
                        runFlag = false;
                        Close();
                    }
                }
            }
            Var.waitFlag = false;
		}


        public int Firmware
        {
            get
            {
                // The raw module firmware is converted by DCONDatabase.ToFirmware. Every threshold
                // in the constructor and the hex title use this converted value.
                return DCONDatabase.ToFirmware(gIO.module.Firmware);
            }
        }


        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {                 
                // Each log line is passed to gIO.LogProtocol in list order. The success text
                // appears only after every line is written.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    gIO.LogProtocol(lstEvent.Items[i].ToString());
                }
                statusBar.Text = "Save Event Log OK";
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }


		private void btnClear_Click(object sender, System.EventArgs e) 
		{
			// Only the on-screen log is cleared. Lines already saved through LogProtocol stay
			// where they were written.
			lstEvent.Items.Clear();
		}


		private  void LoadVer()
		{
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			
			// The version lines are read from the child controls under the same conditions that
			// created them: outputs for the DO control, hasWDT for WDT, inputs for the input
			// controls.
			if (gIO.module.doCh > 0)
			{
				lstAbout.Items.Add(dotrl.assemName + ".dll Version :" + dotrl.assemVer);
				if(hasWDT)
				lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
			}

			if (gIO.module.diCh > 0 )
			{
				lstAbout.Items.Add(di.assemName + ".dll Version :" + di.assemVer);
				lstAbout.Items.Add(diCnt.assemName + ".dll Version :" + diCnt.assemVer);
				lstAbout.Items.Add(diLatch.assemName + ".dll Version :" + diLatch.assemVer);
			}

			// The configuration control always exists by this point, so its line is always added.
			lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
			if(hasDipSW)
			{
				lstAbout.Items.Add(dipSW.assemName + ".dll Version :" + dipSW.assemVer);
			}

			if(gIO.isRemote)
			{
				lstAbout.Items.Add(iniCtrl.assemName + ".dll Version :" + iniCtrl.assemName);
			}
		}

        public string ID
        {
            get
            {
                // ID, DOCh and DICh read straight through to gIO.module with no cached copy, so
                // they always reflect the current module object.
                return gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        public short DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            waitTicks++;

            // Shutdown completes only once a polling pass has finished. Until then the timer keeps
            // ticking and retrying.
            if (gIO.updateFinished)
            {
                // The flags are set in this order, and the handler is detached last. gIO.quit and
                // stopUpdate are signals for the polling side to stop.
                gIO.quit = true;
                runFlag = false;
                activated = false;
                updateFinished = true;
                gIO.stopUpdate = true;
                canShutdown = true;
                // A new delegate instance is used to detach, which works because delegates compare
                // equal by target and method.
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
                // The timer stops after the first successful check, so the shutdown steps run only
                // once.
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// The handler clears the flags, then sleeps 100 ms to give an in-progress pass time to
        /// finish. canShutdown is set only if that pass has ended. Otherwise the timer path
        /// finishes the job.
        /// </summary>
        private void frmDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            activated = false;
            runFlag = false;
            // Clearing hasFinishFirstUpdate means the next RunMonitor call is again treated as the
            // first update.
            gIO.hasFinishFirstUpdate = false;
            // added to wait until protocol is normal
            System.Threading.Thread.Sleep(100);
            waitTicks++;

            // The close is not cancelled in either case. When a pass is still running, the timer
            // takes over the rest of the shutdown.
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;
                activated = false;
                updateFinished = true;
                canShutdown = true;
            }
            else timer1.Enabled = true;
        }

		private void frmDIO_Activated(object sender, System.EventArgs e)
		{
			// Only the first activation starts polling. Later activations, such as refocusing the
			// window, do not reset the flags.
			if (!frmActivated)
			{
                frmActivated = true;
				runFlag = true;
                activated = true;
			}
		}

		private void btnShowCmd_Click(object sender, System.EventArgs e)
		{
			// The command log is cleared before the table is written, so the list then holds only
			// the exported entries.
			lstEvent.Items.Clear();
			if (gIO.useProtocol < 1)
			{
				// DCON or Modbus is chosen by useProtocol, in the same way as the rest of the
				// form. Each register adds four lines: its name, the command, the reply and its
				// status.
				List<DCONReg> dcon = gIO.ShowDCONTable();
				if (dcon.Count > 0)
				{

					foreach (DCONReg reg in dcon)
					{
						lstEvent.Items.Add(reg.cmdName);
						lstEvent.Items.Add("cmd = " + reg.cmd);
						lstEvent.Items.Add("rec = " + reg.rec);
						lstEvent.Items.Add("err = " + reg.recStatus);
					}
				}
			}
			else
			{
				List<ModbusReg> modbus = gIO.ShowModbusTable();
				if (modbus.Count > 0)
				{
					foreach (ModbusReg reg in modbus)
					{							
						lstEvent.Items.Add(reg.cmdName);
						lstEvent.Items.Add("cmd = " + reg.cmd);
						lstEvent.Items.Add("rec = " + reg.rec);
						lstEvent.Items.Add("err = " + reg.recStatus);
					}
				}
			}
		}

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Re-runs the summary with the current data. In offline file mode this button was
            // disabled by UpdateSummarize.
            UpdateSummarize();
        }




        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // The summary is written by gIO.SaveIOSummary. This form does not pick the
            // destination.
            gIO.SaveIOSummary();
        }

        /// <summary>
        /// Releases the designer container when disposing. The base form then disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab pages are added in the order Configuration, DO, WDT, DI, DI Latch, DI Counter,
        /// Commands Log, Summary, About, so index 0 is always Configuration. Their Name values are
        /// the strings RunMonitor compares. Every page is 806 by 352, the form is a fixed dialog,
        /// and the Load, Activated and Closing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbDI = new System.Windows.Forms.TabPage();
            this.tabDIO = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbDILatch = new System.Windows.Forms.TabPage();
            this.tbDICnt = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.btnShowCmd = new System.Windows.Forms.Button();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbSummary = new System.Windows.Forms.TabPage();
            this.btnCmdConfig = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.lstIO = new System.Windows.Forms.ListBox();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.tabDIO.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDI
            // 
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(806, 352);
            this.tbDI.Text = "DI";
            // 
            // tabDIO
            // 
            this.tabDIO.Controls.Add(this.tbConfiguration);
            this.tabDIO.Controls.Add(this.tbDO);
            this.tabDIO.Controls.Add(this.tbWDT);
            this.tabDIO.Controls.Add(this.tbDI);
            this.tabDIO.Controls.Add(this.tbDILatch);
            this.tabDIO.Controls.Add(this.tbDICnt);
            this.tabDIO.Controls.Add(this.tbEvent);
            this.tabDIO.Controls.Add(this.tbSummary);
            this.tabDIO.Controls.Add(this.tbAbout);
            this.tabDIO.Location = new System.Drawing.Point(3, 6);
            this.tabDIO.Name = "tabDIO";
            this.tabDIO.SelectedIndex = 0;
            this.tabDIO.Size = new System.Drawing.Size(814, 381);
            this.tabDIO.TabIndex = 48;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(806, 352);
            this.tbConfiguration.Text = "Configuration";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(357, 234);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(223, 27);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tbDO
            // 
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(806, 352);
            this.tbDO.Text = "DO";
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(806, 352);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbDILatch
            // 
            this.tbDILatch.Location = new System.Drawing.Point(4, 25);
            this.tbDILatch.Name = "tbDILatch";
            this.tbDILatch.Size = new System.Drawing.Size(806, 352);
            this.tbDILatch.Text = "DI Latch";
            // 
            // tbDICnt
            // 
            this.tbDICnt.Location = new System.Drawing.Point(4, 25);
            this.tbDICnt.Name = "tbDICnt";
            this.tbDICnt.Size = new System.Drawing.Size(806, 352);
            this.tbDICnt.Text = "DI Counter";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.btnShowCmd);
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(806, 352);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(368, 324);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(229, 25);
            this.btnShowCmd.TabIndex = 114;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(215, 324);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 112;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(782, 306);
            this.lstEvent.TabIndex = 109;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 324);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
            this.btnSaveEvent.TabIndex = 111;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(623, 324);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbSummary
            // 
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label5);
            this.tbSummary.Controls.Add(this.label1);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(806, 352);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(100, 322);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(229, 27);
            this.btnCmdConfig.TabIndex = 147;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(3, 321);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 130;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(397, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(245, 23);
            this.label5.Text = "Configurations loaded from file";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(281, 22);
            this.label1.Text = "Configurations loaded from module";
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(397, 25);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(406, 290);
            this.lstFile.TabIndex = 129;
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 25);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(388, 290);
            this.lstIO.TabIndex = 128;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(806, 352);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(15, 11);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(788, 338);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(3, 393);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 26);
            this.btnExit.TabIndex = 47;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 425);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(820, 24);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UI_DIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(820, 449);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabDIO);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_DIO";
            this.Text = "frmDIO";
            this.Load += new System.EventHandler(this.frmDIO_Load);
            this.Activated += new System.EventHandler(this.frmDIO_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDIO_Closing);
            this.tabDIO.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

	}

}
