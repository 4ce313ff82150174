/*
 * Holds the connection settings, command lists and generated tables for one I/O module reached
 * over a serial port or TCP with DCON or Modbus RTU/ASCII. CheckProtocolSupport fills parallel
 * title, command and reply lists from loader classes chosen by module ID prefix. Offline lookups
 * such as GetCmd, UpdateCmd, SetCmd and GetModbusOfflineResponse then find a title and read or
 * rewrite the entry at the same position. modPool and dconPool collect probed commands;
 * ShowModbusTable, ShowDCONTable, SaveModbusPool and SaveDCONPool sort them by name prefix or
 * register type and write text tables or C#-style case blocks under the application folder. TLog
 * and LogProtocol append to hourly files and share logFile, and dconSaveStage marks a DCON write
 * in progress.
 */
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System;
using System.Diagnostics;

namespace LANNOTRA
{
    #region I/O structure
    public partial class CIO
    {
        /// <summary>
        /// The code compares it with ProtocolID values: anything below Modbus_RTU takes the DCON
        /// branches and anything at or above it the Modbus branches. It also indexes
        /// Var.protocolStr and is written after P in the summary file name.
        /// </summary>
        public short useProtocol = 0; //0, "DCON";1, "MODBUS RTU";2, "MODBUS ASCII"
        /// <summary>
        /// For offline modules CheckProtocolSupport sets this to 3, 1 or 0. It is written as the
        /// last field of the search row and into the generated GET_MODULE_PROTOCOL reply.
        /// </summary>
        public short supportedProtocol;//bit1: Modbus support or not, bit0: DCON support or not;
        public short eepSet_Protocol;
        public short wantSetProtocol;//for error detecting 2011/09/09
        public short usePort;
        /// <summary>
        /// Holds an index, not a rate. updateSearchInfoStr looks it up in Var.BaudRateSelection,
        /// and SaveIOSummary writes it as a hex digit after B in the file name.
        /// </summary>
        public int useBaudrate;
        public short useDataBit;
        public short useParity;
        public short useStopBit;
        /// <summary>
        /// Index into Var.checksumStr; also written after C in the summary file name.
        /// </summary>
        public short useChecksum = 0;
        public string communicationParaStr;
        /// <summary>
        /// Also indexes Var.parityS for the search row and Var.parityFormatStr for the summary file
        /// name, so it must lie inside both tables.
        /// </summary>
        public short parityIndex;//0:None, 1:Odd, 2:Even, 3:Mark, 4:Space
        //TCP*****************************************
        public TcpClient tcpClient;
        public NetworkStream netStream;
        public string IP;
        public short DHCP = 0;
        public string Gateway;
        public string Mask;
        public string MAC;
        public int tcpPort;
        public bool hasModuleINI = false;//for special M7k COM Metering Demon
        public bool alreadyConfig = false;
        //**********************************************
        public short delayTime;
        public short retry;
        public short ifDebug = 0;
        public short cmdIndex;
        /// <summary>
        /// For an offline module CheckProtocolSupport loads the offline lists whatever its protocol
        /// and also sets supportedProtocol.
        /// </summary>
        public bool isOffline = false;
        public bool isRemote = false;//if Slot I/O module => false
        public bool isINIT = false;
        public bool enableLinear = false;//for DL-121XX_SLAVE ADC linear transform
        public Int16 TT, FF, CC;
        public bool wdtTimeout = false; //no use 2010/10/8
        public bool useTerminal = false;//For speacial Protocol
        public Int32 duChannelMode = 0; //2011/02/23

        /// <summary>
        /// Semicolon-separated row rebuilt by updateSearchInfoStr and written as the second line of
        /// the summary file.
        /// </summary>
        public string searchedInfoStr = string.Empty;
        /// <summary>
        /// Opened and closed again on every TLog or LogProtocol call, so no handle stays open
        /// between calls.
        /// </summary>
        private StreamWriter wLog;
        public bool hasShow = false; //for detect error if COM structure have close 2011/09/22
        public bool LangSaved;
        public bool plugRemoved;//2012/10/11
        public int operateMode = 0;// 0: Normal, 1: Service, 2: Import
        public int loadCheckErrorCode = 0;
        public bool supportStatus = false;
        public List<string> uiName = new List<string>();
        public List<string> uiValue = new List<string>();
        #region single thread update
        public bool doModel = false;
        public bool quit = false;
        public double oneLoopTime = 0;
        public bool updateFinished = false;
        public bool stopUpdate = false;
        public short failedCnt = 0;
        #endregion
        #region refresh
        /// <summary>
        /// OpenTCP and CloseTCP act only when this is 1.
        /// </summary>
        public short useInterface = 0;//0:com port, 1:ethernet
        /// <summary>
        /// The default of -1 means no address. When slotLocate is 0 or more, both 0 and -1 make
        /// updateSearchInfoStr show the slot instead of the address.
        /// </summary>
        public short netAddress = -1;//Station ID
        public short slotLocate = -1;//for M-7K Demon
        public bool needRefresh;
        public List<CIO> ruList = new List<CIO>();
        public bool ruAddrMode = false;
        public List<CIO> subCOMList = new List<CIO>();
        #endregion
        #region for searched list => offline command
        //***************** for HiTimer ***************************
        private HiPerfTimer hTimer = new HiPerfTimer(); //2010/10/01
        #region Offline
        public short searchedIndex = -1;
        /// <summary>
        /// Descriptions kept at the same index as their title in offlineTitleList (DCON) or
        /// modGETTitleList (Modbus). UpdateDescr writes them and SaveIOSummary reads them, so this
        /// list must be at least as long as the title list in use.
        /// </summary>
        public List<string> cmdDescList = new List<string>();
        public List<string> tempDescList = new List<string>();
        /// <summary>
        /// offlineTitleList and offlineCmdList are parallel. GetCmd finds a title and returns the
        /// command at the same position, and UpdateCmd and SetCmd overwrite that slot.
        /// </summary>
        public List<string> offlineTitleList = new List<string>();
        public List<string> offlineCmdList = new List<string>();
        public List<string> offlineRecList = new List<string>();
        public List<int> offlineCmdStatus = new List<int>();
        public List<string> dconTitleList = new List<string>();
        public List<string> dconCmdList = new List<string>();
        public List<string> dconRecList = new List<string>();
        /// <summary>
        /// modGETCmdList, modGETTitleList and modGETRecList are parallel lists of the GET commands
        /// that CheckProtocolSupport picks out. UpdateModbusGETCmd writes a command and reply at a
        /// title's position.
        /// </summary>
        public List<string> modGETCmdList = new List<string>();
        public List<string> modGETTitleList = new List<string>();
        public List<string> modGETRecList = new List<string>();
        public List<string> tempCmdList = new List<string>();
        public List<string> tempTitleList = new List<string>();
        public List<string> tempRecList = new List<string>();
 
        #endregion
        #region SearchForm Command checking
        /// <summary>
        /// Probed Modbus commands. LoadModbusTable appends to it, and ShowModbusTable and
        /// SaveModbusPool read it.
        /// </summary>
        public ModbusCmdPool modPool = new ModbusCmdPool();
        /// <summary>
        /// Probed DCON commands, ordered by SortDCON before ShowDCONTable and SaveDCONPool write
        /// them.
        /// </summary>
        public DCONCmdPool dconPool = new DCONCmdPool();
        /// <summary>
        /// modTitleList, rtuCmdList and rtuRecList are parallel lists filled by the loaders.
        /// asciiCmdList and asciiRecList are built from them by index, so one index means the same
        /// command in all five lists.
        /// </summary>
        public List<string> modTitleList = new List<string>();
        public List<string> rtuCmdList = new List<string>();
        public List<string> asciiCmdList = new List<string>();
        public List<string> rtuRecList = new List<string>();
        public List<string> asciiRecList = new List<string>();
        /// <summary>
        /// Each of these four arrays holds 2048 entries.
        /// </summary>
        public short[] rtuAI = new short[0x800];
        public short[] rtuAO = new short[0x800];
        public byte[] rtuDI = new byte[0x800];
        public byte[] rtuDO = new byte[0x800];
        /// <summary>
        /// CheckProtocolSupport reloads a list when its flag is false or the list is empty.
        /// LoadModbusTable sets hasModbusTable to whether its INI exists.
        /// </summary>
        public bool hasDCONCmdList = false;
        public bool hasModCmdList = false;
        public bool hasOfflineCmdList = false;
        public bool hasModbusTable = false;
        public bool hasDCONTable = false;
        /// <summary>
        /// Holds 1 while ShowDCONTable or SaveDCONPool is writing and 0 otherwise. SaveDCONPool
        /// writes only when it finds 0.
        /// </summary>
        private int dconSaveStage = 0;
        #endregion
        #endregion
        //for module monitor
        public IOStruct module = new IOStruct();
        public short[] pwmSetting = new short[16];
        public bool hasFinishFirstUpdate = false;
        /// <summary>
        /// The default is 300. The serial constructor sets it again and the copy constructor copies
        /// it.
        /// </summary>
        public short useTimeout = 300;
        public bool dconOnly = false;
        public bool multiTypeCode = false;//use multi typecode
        public List<MemoryReg> diRegs = new List<MemoryReg>();
        public List<MemoryReg> doRegs = new List<MemoryReg>();
        public List<MemoryReg> aiRegs = new List<MemoryReg>();
        public List<MemoryReg> aoRegs = new List<MemoryReg>();
        public bool hasPowerFilter = false;
        public bool hasFastMode = false;
        /// <summary>
        /// Service entries keyed by logName. AddServiceCmd keeps the names unique, and
        /// SaveServiceCmd writes the entries in list order.
        /// </summary>
        public List<CmdDebug> serviceList = new List<CmdDebug>();
        /// <summary>
        /// Path of the log file last used by TLog or LogProtocol.
        /// </summary>
        private string logFile = string.Empty;
        #region Construct function
        public CIO()
        {}
        
        /// <summary>
        /// Sets serial defaults (DCON, 8 data bits, 1 stop bit, parity index 0, checksum 0, timeout
        /// 300), then picks the module type and baud index from the ID. An ID starting with 87 or
        /// containing ZT gives remote type -1 and baud index 10. An ID starting with 80, 90 or COM
        /// gives slot type 0 and leaves the baud index at 0. Any other ID gives type -1 and baud
        /// index 6. The ID needs at least two characters, and three when none of the earlier tests
        /// match, or Substring throws.
        /// </summary>
        public CIO(string id, Int16 aa, Int16 port)
        {
            this.usePort = port;
            this.useProtocol = 0;
            this.netAddress = aa;
            this.useChecksum = 0;
            this.useParity = (short)0;
            this.useDataBit = (short)8;
            this.useStopBit = (short)1;
            this.parityIndex = 0;
            //
            this.useTimeout = 300;
            this.module.ID = id;
            if (this.module.ID.Substring(0, 2) == "87" || this.module.ID.IndexOf("ZT") >= 0)//87, 97, jzt serial moudle, only DCON and define default baudrate 9600
            {
                this.module.moduleType = -1;//remoteI/O
                this.useBaudrate = 10;
            }
            else if (this.module.ID.Substring(0, 2) == "80" || this.module.ID.Substring(0, 2) == "90" || this.module.ID.Substring(0, 3) == "COM") //80, 90, Slot I/O
            {
                this.module.moduleType = 0;
            }
            else
            {
                this.module.moduleType = -1;//remote I/O
                this.useBaudrate = 6;
            }
        }
        
        /// <summary>
        /// Copy constructor. Little bit messy
        /// </summary>
        /// <param name="copyIOCommPara">Copy source</param>

        public CIO(CIO copyIOCommPara)
        {
            this.usePort = copyIOCommPara.usePort;
            this.useProtocol = copyIOCommPara.useProtocol;
            this.netAddress = copyIOCommPara.netAddress;
            this.useChecksum = copyIOCommPara.useChecksum;
            this.useParity = copyIOCommPara.useParity;
            this.useDataBit = copyIOCommPara.useDataBit;
            this.useStopBit = copyIOCommPara.useStopBit;
            this.parityIndex = copyIOCommPara.parityIndex;
            this.useTimeout = copyIOCommPara.useTimeout;
            this.module.moduleType = copyIOCommPara.module.moduleType;
            this.useBaudrate = copyIOCommPara.useBaudrate;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds the ten-field, semicolon-separated row that describes this module, stores it in
        /// searchedInfoStr and returns it. The fields are COM port, ID with channel counts, slot or
        /// address, baud, checksum, parity, module kind, description, firmware and supported
        /// protocols. A moduleType other than 0 or -1 leaves the row empty.
        /// </summary>
        public string updateSearchInfoStr()
        {
            string searchInfo = string.Empty;
            string[] temp = this.searchedInfoStr.Split(';');
            string slotRecord = string.Empty;
            // The slot form is used when a slot is set and the address is 0 or unset. Otherwise
            // the address is shown in decimal and hex: netAddress 10 gives "10[0Ah]". An unset
            // address with no slot gives "-1[FFFFh]", because X2 on a negative short prints all
            // four hex digits.
            if (this.netAddress == 0 && this.slotLocate >= 0)
            {
                slotRecord = "Slot" + this.slotLocate.ToString();
            }
            else if (this.netAddress == -1 && this.slotLocate >= 0)
            {
                slotRecord = "Slot" + this.slotLocate.ToString();
            }
            else
            {
                slotRecord = this.netAddress.ToString() + "[" + this.netAddress.ToString("X2") + "h]";
            }
            // These lookups throw IndexOutOfRangeException if useChecksum, useBaudrate,
            // parityIndex or useProtocol lies outside its Var table, even for slot modules whose
            // row does not show them.
            string ckm = Var.checksumStr[this.useChecksum];
            string bdr = Var.BaudRateSelection[this.useBaudrate].ToString();
            string parityStr = Var.parityS[this.parityIndex];
            string desc = "[" + Var.protocolStr[this.useProtocol] + "]" + this.module.ioDescr;
            string formatStr = ":[{0},{1},{2},{3},{4},{5}]";
            // Appends the channel counts in the order DI, DO, AI, AO, CF, PWM. For example, 8 DI
            // and 8 DO channels give ":[8,8,0,0,0,0]" after the ID.
            string ioCH = string.Format(formatStr, this.module.diCh, this.module.doCh, this.module.aiCh, this.module.aoCh, this.module.cfCh, this.module.pwmCh);
            if (this.module.moduleType == 0)// Slot I/O
            {
                // Slot I/O rows show "-" for baud, checksum and parity, and 0 for firmware and
                // protocol support.
                searchInfo = string.Format("COM{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}", this.usePort, this.module.ID + ioCH, slotRecord, "-", "-", "-", "Slot I/O",
                    desc, 0, 0);
            }
            else if (this.module.moduleType == -1)
            {
                // A remote module in a slot with address 0 is labelled Slot I/O but still shows
                // its serial settings, firmware and protocol support.
                if (this.netAddress == 0 && this.slotLocate >= 0)
                {
                    searchInfo = string.Format("COM{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}", this.usePort, this.module.ID + ioCH, slotRecord, bdr, ckm, parityStr, "Slot I/O",
                        desc, this.module.Firmware, this.supportedProtocol);
                }
                else
                {
                    searchInfo = string.Format("COM{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}", this.usePort, this.module.ID + ioCH, slotRecord, bdr, ckm, parityStr, "Remote I/O",
                        desc, this.module.Firmware, this.supportedProtocol);
                }
            }
            this.searchedInfoStr = searchInfo;
            return searchInfo;
        }
        
        ///<summary>
        ///Update description
        ///</summary>
        /// <param name="io">CIO database</param>
        /// <param name="cmdName">Title of command</param>
        /// <param name="descr">Update string</param>
        public bool UpdateDescr(ref CIO io, string cmdName, string descr)
        {
            bool updateOk = false;
            int indexCount = 0;
            // ProtocolID values below Modbus_RTU count as DCON here.
            if (io.useProtocol < (short)(ProtocolID.Modbus_RTU))//is DCON
            {
                foreach (string title in io.offlineTitleList)
                {
                    if (title == cmdName)
                    {
                        io.cmdDescList[indexCount] = descr;
                        updateOk = true;
                        break;
                    }
                    indexCount++;
                }
            }
            else
            {
                foreach (string title in this.modGETTitleList)
                {
                    if (title == cmdName)
                    {
                        io.cmdDescList[indexCount] = descr;
                        updateOk = true;
                        break;
                    }
                    indexCount++;
                }
            }
            return updateOk;
        }

        ///<summary>
        ///Save Command and Description
        ///</summary>
        public bool SaveIOSummary()
        {
            string filePath = string.Empty;
            int indexCount = 0;
            bool saveOk = false;
            try
            {
                // The station part of the name encodes the settings. netAddress 1, baud index 10,
                // checksum 0 and protocol 0 give "_A01_BA_C0_<parity>_P0_", since X1 prints 10 as
                // A.
                string currStation = string.Format("_A{0:X2}_B{1:X1}_C{2}_{3}_P{4}_",
                    this.netAddress, this.useBaudrate, this.useChecksum, Var.parityFormatStr[this.parityIndex], this.useProtocol);
                filePath = FileUtil.GetAppPath() + "cmd_config\\" + this.module.ID + currStation +"Confg.txt";
                StreamWriter saveStream = new StreamWriter(filePath, false, Encoding.Default);

                saveStream.WriteLine(System.DateTime.Now.ToLongDateString());
                saveStream.WriteLine(this.searchedInfoStr);
                // cmdDescList is read at each title's position, so it must be at least as long as
                // offlineTitleList. Titles with empty descriptions are left out.
                foreach (string title in this.offlineTitleList)
                {
                    string descr = this.cmdDescList[indexCount];
                    if (descr.Length != 0)
                    {
                        string saveString = string.Format("{0} = {1}", title, descr);
                        saveStream.WriteLine(saveString);
                    }
                    indexCount++;
                }
                saveStream.Close();
                // Success is reported only after the writer has been closed.
                EventCenter.OnUpdateMessage(this, "Save " + filePath + " OK !");
                saveOk = true;
            }
            catch (IOException fileEx)
            {
                // The exception message goes to EventCenter together with the path, and the method
                // returns false.
                EventCenter.Raise("Exception when write file " + filePath, fileEx.Message);
            }
            return saveOk;
        }
        #region For Modbus Command
        /// <summary>
        /// Convert String to byte
        /// </summary>
        /// <param name="cmdString"></param>
        /// <returns></returns>
        private byte[] ModbusStrToByte(string cmdString)
        {
            char[] delimiter = new char[] { '=', ' ', '_', '+', '-'};
            string[] tempArray = cmdString.Split(delimiter);
            byte[] byArray = new byte[tempArray.Length];
            int byteCount = 0;
            int indexCount = 0;
            for (indexCount = 0; indexCount < tempArray.Length; indexCount++)
            {
                if (Var.IsNumeric(tempArray[indexCount]) == true)
                {
                    byArray[byteCount] = Convert.ToByte(tempArray[indexCount], 16);
                    byteCount++;
                }
            }
            // Copies the parsed bytes into an array of exact length, so callers can use Length as
            // the frame size.
            byte[] byArray2 = new byte[byteCount];
            for (indexCount = 0; indexCount < byteCount; indexCount++)
            {
                byArray2[indexCount] = byArray[indexCount];
            }
            return byArray2;
        }
        
        /// <summary>
        /// Looks up p.cmdName in modTitleList, copies the stored reply at the same position into
        /// p.rec, and returns it as bytes. RTU replies go through ModbusStrToByte and come back at
        /// their exact length. ASCII replies drop the leading ':' and are parsed two hex digits at
        /// a time into a 256-byte buffer, so the rest of the buffer stays zero and an odd trailing
        /// digit is ignored. With no matching title, 256 zero bytes are returned and p.rec is left
        /// unchanged.
        /// </summary>
        public byte[] GetModbusOfflineResponse(ref CmdDebug p)
        {
            byte[] byArray = new byte[256];
            int indexCount = 0;
            foreach (string title in this.modTitleList)
            {
                if (title == p.cmdName)
                {
                    if (this.useProtocol == (short)(ProtocolID.Modbus_RTU))//RTU
                    {
                        p.rec = this.rtuRecList[indexCount];
                        byArray = ModbusStrToByte(p.rec);                        
                    }
                    else
                    {
                        p.rec = this.asciiRecList[indexCount];
                        // For example, ":010304" becomes "010304", which fills the first three
                        // bytes with 0x01, 0x03 and 0x04.
                        string tranStr = p.rec.Substring(1);
                        // indexCount is reused as the byte position. The title index is no longer
                        // needed because the loop breaks right after.
                        indexCount = 0;
                        for (; indexCount < (tranStr.Length / 2); indexCount++)
                        {
                            byArray[indexCount] = Convert.ToByte(tranStr.Substring(indexCount*2, 2), 16);
                        }
                    }
                    break;
                }
                indexCount++;
            }
            return byArray;
        }

        /// <summary>
        /// For Modbus protocols, finds mod.cmdName in modGETTitleList and overwrites the command
        /// and reply at that position, returning the index or -1. Every call appends an "aa" line
        /// to log_report\debug.txt, plus a "bb" line on a match. The folder must exist, or the
        /// StreamWriter constructor throws before anything else happens. modGETCmdList and
        /// modGETRecList must be as long as the title list for the writes to succeed.
        /// </summary>
        public int UpdateModbusGETCmd(ModbusReg mod)
        {
            int index = -1;
            int indexCount = 0;
            StreamWriter fs1 = new StreamWriter(FileUtil.GetAppPath() + "log_report\\debug.txt", true, Encoding.Default);
            string dmsg = string.Empty;
            dmsg = string.Format("aa {0}, {1}, {2}", mod.cmdName, mod.cmd, mod.rec);
            fs1.WriteLine(dmsg);
            if (this.useProtocol >= (short)(ProtocolID.Modbus_RTU))//modbus
            {
                foreach (string title in this.modGETTitleList)
                {
                    if (title == mod.cmdName)
                    {
                        dmsg = string.Format("bb {0}, {1}, {2}", title, mod.cmd, mod.rec);
                        fs1.WriteLine(dmsg);
                        index = indexCount;
                        // Only the first matching title is updated.
                        this.modGETCmdList[index] = mod.cmd;
                        this.modGETRecList[index] = mod.rec;
                        break;
                    }
                    indexCount = indexCount +1;
                }
                
            }
            fs1.Flush();
            fs1.Close();
            return index;
        }
        #endregion
        /// <summary>
        /// Check support protocol
        /// </summary>
        /// <param name="io"></param>
        public void CheckProtocolSupport(ref CIO io, bool notify)
        {
            if (io.module.ID == string.Empty)
                return;
            io.hasFinishFirstUpdate = false;
            string modType = io.module.ID.Substring(0, 2);
            // dconMCU and remote8K modules keep whatever lists they already have.
            if (io.module.dconMCU || io.module.remote8K)
            { }
            else
            {
                if (io.module.ID != string.Empty)
                {
                    #region Offline Command
                    // An offline module gets the offline lists whatever its protocol: a Modbus
                    // row's search reads no type code, and the offline window takes it from the
                    // lists' MODULE_CONFIG entry as a DCON row's does.
                    if (io.useProtocol < (short)(ProtocolID.Modbus_RTU) || io.isOffline)
                    {
                        // The DCON and offline loaders always run as a pair for the same ID group.
                        if (io.hasOfflineCmdList == false || io.offlineCmdList.Count == 0)
                        {
                            // Prefix order matters. IDs starting with 70 or GPS are matched first;
                            // then those starting with t, Z, M, XV, 60, DDC or 20; then 87 and 97;
                            // everything else falls to the sensor loaders. An ID shorter than
                            // three characters that fails the 70 test makes Substring(0, 3) throw.
                            if (io.module.ID.Substring(0, 2) == "70" || io.module.ID.Substring(0, 3) == "GPS")//7K & GPS DEMON
                            {
                                DCONDatabase.Load_7K_DCONCmd(ref io, notify);
                                OfflineCmdList.Load_7K_OfflineCmd(ref io, notify);
                            }
                            else if (io.module.ID.Substring(0, 1) == "t" || io.module.ID.Substring(0, 2) == "XV" || io.module.ID.Substring(0, 1) == "Z" ||
                                io.module.ID.Substring(0, 2) == "60" || io.module.ID.Substring(0, 3) == "DDC" || io.module.ID.Substring(0, 1) == "M"
                                || io.module.ID.Substring(0, 2) == "20")
                            //Add 2xxx:
                            {
                                DCONDatabase.Load_tM_75_8K_ZT_6K_2K_DCONCmd(ref io, notify);
                                OfflineCmdList.Load_tM_75_8K_ZT_6K_2K_OfflineCmd(ref io, notify);
                            }
                            else if (io.module.ID.Substring(0, 2) == "87" || io.module.ID.Substring(0, 2) == "97")//87& 97 Series JZT DEMON
                            {
                                DCONDatabase.LoadDCONCmd(ref io, notify);
                                OfflineCmdList.LoadOfflineCmd(ref io, notify);
                            }
                            else // dcon sensor
                            {
                                DCONDatabase.LoadSensorDCONCmd(ref io, notify);
                                OfflineCmdList.Load_Sensor_OfflineCmd(ref io, notify);
                            }
                        }
                    }
                    if (io.useProtocol >= (short)(ProtocolID.Modbus_RTU))//modbus
                    {
                        // Reloaded when the flag is false or the RTU command list is empty.
                        if (io.hasModCmdList == false || io.rtuCmdList.Count == 0)
                        {
                            // The GET lists are replaced with empty ones so that the block below
                            // rebuilds them from the freshly loaded titles.
                            io.modGETTitleList = new List<string>();
                            io.modGETCmdList = new List<string>();
                            if (io.module.ID.Substring(0, 2) == "70" || io.module.ID.Substring(0, 3) == "GPS")//7K & GPS DEMON
                                 ModCmdList.Load7K_RTUList(ref io, notify);
                            else if (io.module.ID.Substring(0, 1) == "t" || io.module.ID.Substring(0, 2) == "XV" || io.module.ID.Substring(0, 1) == "Z" ||
                                io.module.ID.Substring(0, 2) == "60" || io.module.ID.Substring(0, 3) == "DDC" || io.module.ID.Substring(0, 1) == "M" 
                                || io.module.ID.Substring(0, 2) == "20")
                            //Add 2xxx:
                            {
                                ModCmdList.Load_tM_75_8K_ZT_6K_2K_RTUList(ref io, notify);
                            }
                            else
                                ModCmdList.Load_Sensor_RTUList(ref io, notify);
                            // Each RTU command gets an ASCII twin at the same index: ':' plus the
                            // RTU text with spaces removed, so "01 03 00 00" becomes ":01030000".
                            // Replies are converted the same way, or left empty when there are no
                            // RTU replies. This block tests this instance's hasModCmdList rather
                            // than io's.
                            if (hasModCmdList == true)
                            {
                                int indexCount = 0;
                                io.asciiCmdList = new List<string>();
                                io.asciiRecList = new List<string>();
                                foreach (string rtuString in io.rtuCmdList)
                                {
                                    string aa = ":" + rtuString.Replace(" ", "");
                                    io.asciiCmdList.Add(aa);//Add ascii
                                    // rtuRecList must be either empty or at least as long as
                                    // rtuCmdList.
                                    if (io.rtuRecList.Count == 0)
                                    {
                                        io.asciiRecList.Add("");
                                    }
                                    else
                                    {
                                        io.asciiRecList.Add(":" + io.rtuRecList[indexCount].Replace(" ", ""));
                                       
                                    }
                                    indexCount++;
                                }
                            }
                        }
                    }
                    // Runs whatever the protocol, so any module whose hasModCmdList is set gets
                    // its GET subset.
                    if (io.hasModCmdList == true)
                    {
                        int indexCount = 0;
                        int modGETcmdCount = 0;
                        indexCount = 0;
                        // The GET subset is built only while modGETTitleList is empty.
                        if (io.modGETTitleList.Count == 0)
                        {
                            foreach (string title in io.modTitleList)
                            {
                                // Matching is by substring, so any title containing GET qualifies,
                                // not only those starting with it. The module name, firmware and
                                // address reads are excluded.
                                if (title.IndexOf("GET") >= 0 && title.IndexOf("GET_MODULE_NAME") < 0 && title.IndexOf("GET_MODULE_FIRMWARE") < 0
                                    && title.IndexOf("GET_MODULE_ADDRESS") < 0)
                                {
                                    // tempDescList gains a slot only in normal mode, so it can be
                                    // shorter than cmdDescList in service or import mode.
                                    if (io.operateMode == 0)//normal
                                    {
                                        io.tempDescList.Add(string.Empty);
                                    }
                                    io.cmdDescList.Add(string.Empty);
                                    io.modGETTitleList.Add(title);
                                    // indexCount counts every title, so it addresses the full RTU
                                    // or ASCII lists. A command is copied only when that list has
                                    // one entry per title. Otherwise the title and description are
                                    // added without a command, and the GET lists end up different
                                    // lengths.
                                    if (io.useProtocol == (short)(ProtocolID.Modbus_RTU))
                                    {
                                        if (io.rtuCmdList.Count == io.modTitleList.Count)
                                        {
                                            io.modGETCmdList.Add(io.rtuCmdList[indexCount]);
                                            if (io.rtuRecList.Count == 0)
                                                io.modGETRecList.Add(string.Empty);
                                            else
                                                io.modGETRecList.Add(io.rtuRecList[indexCount]);
                                        }
                                    }
                                    else
                                    {
                                        if (io.asciiCmdList.Count == io.modTitleList.Count)
                                        {
                                            io.modGETCmdList.Add(io.asciiCmdList[indexCount]);
                                            if (io.asciiRecList.Count == 0)
                                                io.modGETRecList.Add(string.Empty);
                                            else
                                                io.modGETRecList.Add(io.asciiRecList[indexCount]);
                                        }
                                    }
                                }
                                indexCount++;
                            }
                        }
                    }
                    // An offline module gets supportedProtocol 3 when it has Modbus commands and
                    // its ID contains a lower-case t anywhere. It gets 1 when it has Modbus
                    // commands otherwise, and 0 without them.
                    if (io.isOffline)
                    {
                        if (io.hasModCmdList)
                        {
                            if (io.module.ID.IndexOf("t") >= 0)
                                io.supportedProtocol = 3;
                            else
                                io.supportedProtocol = 1;
                        }
                        else
                            io.supportedProtocol = 0;
                    }
                    #endregion
                    else
                    { }
                }
            }
        }
        #region Show & Save Table
        /// <summary>
        /// Show modbus and dcon table
        /// </summary>
        public List<ModbusReg> ShowModbusTable()
        {
            if (useProtocol == (short)(ProtocolID.Modbus_ASCII))
                return null;
            else
            {
                string modTablePath = Platform.GetAppPath() + "\\modbus\\" + this.module.ID + "_ModbusTable.txt";
                List<RegPair> fc46Buffer = new List<RegPair>(); bool inFc46Section = false;
                List<RegPair> doBuffer = new List<RegPair>(); bool matchFind = false;
                List<RegPair> diBuffer = new List<RegPair>(); bool match2Find = false;
                List<RegPair> aiBuffer = new List<RegPair>(); bool match3Find = false;
                List<RegPair> aoBuffer = new List<RegPair>(); bool match4Find = false;
                List<ModbusReg> sortedModPool = new List<ModbusReg>();
                string iniFile = Platform.GetAppPath() + "\\modbus\\" + this.module.ID + "_ModbusTable.ini";//
                INI iniObj = new INI(iniFile, true);
                string strBuffer = string.Empty;
                string strBuffer1 = string.Empty;
                string strBuffer2 = string.Empty;
                foreach (ModbusReg p in this.modPool)
                {
                    switch (p.funCode)
                    {
                        // Coil functions 0x01, 0x05 and 0x0F keep the raw address.
                        // Holding-register functions 0x03, 0x06 and 0x10 add 40000, discrete input
                        // 0x02 adds 10000, and input register 0x04 adds 30000, following the usual
                        // Modbus reference numbering. For example, function 0x04 at address 5 is
                        // written as "30005".
                        case 0x01:
                        case 0x05:
                        case 0x0F:
                            {
                                strBuffer = string.Format("{0:D5}", p.refAddr);
                                iniObj.WriteINI("DO_Registers", p.cmdName, strBuffer);
                                break;
                            }
                        case 0x03:
                        case 0x06:
                        case 0x10:
                            {
                                strBuffer = string.Format("{0:D5}", 40000 + p.refAddr);
                                iniObj.WriteINI("AO_Registers", p.cmdName, strBuffer);
                                break;
                            }
                        case 0x02:
                            {
                                strBuffer = string.Format("{0:D5}", 10000 + p.refAddr);
                                iniObj.WriteINI("DI_Registers", p.cmdName, strBuffer);
                                break;
                            }
                        case 0x04:
                            {
                                strBuffer = string.Format("{0:D5}", 30000 + p.refAddr);
                                iniObj.WriteINI("AI_Registers", p.cmdName, strBuffer);
                                break;
                            }
                        case 0x46:
                            {
                                // 0x46 entries have no reference address, so their value is
                                // "None".
                                iniObj.WriteINI("0x46_Registers", p.cmdName, "None");                                
                                break;
                            }
                    }
                }
                // Must run after all INI writes. ReWorkFile reads the INI back, writes the text
                // table, opens it and then deletes the INI.
                ReWorkFile(iniFile);
                foreach (ModbusReg p in this.modPool)
                {
                    switch (p.funCode)
                    {
                        case 0x01:
                        case 0x05:
                        case 0x0F:
                            {
                                RegPair doPair = new RegPair();
                                doPair.Key = p.cmdName;
                                doPair.Val = p.refAddr;
                                doPair.mod = p;
                                doBuffer.Add(doPair);
                                break;
                            }
                        case 0x03:
                        case 0x06:
                        case 0x10:
                            {
                                RegPair aoPair = new RegPair();
                                aoPair.Key = p.cmdName;
                                aoPair.Val = p.refAddr;
                                aoPair.mod = p;
                                aoBuffer.Add(aoPair);                              
                                break;
                            }
                        case 0x02:
                            {
                                RegPair diPair = new RegPair();
                                diPair.Key = p.cmdName;
                                diPair.Val = p.refAddr;
                                diPair.mod = p;
                                diBuffer.Add(diPair);
                                break;
                            }
                        case 0x04:
                            {
                                RegPair aiPair = new RegPair();
                                aiPair.Key = p.cmdName;
                                aiPair.Val = p.refAddr;
                                aiPair.mod = p;
                                aiBuffer.Add(aiPair);
                                break;
                            }
                        case 0x46:
                            {
                                RegPair diPair = new RegPair();
                                diPair.Key = p.cmdName;
                                // Val -1 marks 0x46 entries; they keep pool order and are never
                                // sorted.
                                diPair.Val = -1;
                                diPair.mod = p;
                                fc46Buffer.Add(diPair);
                                break;
                            }

                    }
                }
                // The returned list follows the same section order as the text table: 0x46, DO,
                // DI, AO, AI.
                if (fc46Buffer.Count > 0)
                {
                    foreach (RegPair fp in fc46Buffer)
                    {
                        sortedModPool.Add(fp.mod); //Update User Interface
                    }
                }
                // Sorts by reference address. List.Sort is not stable, so entries with the same
                // address may come out in either order.
                Comparison<RegPair> de = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                doBuffer.Sort(de);
                if (doBuffer.Count > 0)
                {
                    foreach (RegPair fp in doBuffer)
                    {
                        sortedModPool.Add(fp.mod); //Update User Interface
                    }
                }
                Comparison<RegPair> dx = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                diBuffer.Sort(dx);
                if (diBuffer.Count > 0)
                {
                    foreach (RegPair fp in diBuffer)
                    {
                        sortedModPool.Add(fp.mod); //Update User Interface
                    }
                }
                Comparison<RegPair> da = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                aoBuffer.Sort(da);
                if (aoBuffer.Count > 0)
                {
                    foreach (RegPair fp in aoBuffer)
                    {
                        sortedModPool.Add(fp.mod); //Update User Interface                        
                    }
                }
                Comparison<RegPair> d5 = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                aiBuffer.Sort(d5);
                if (aiBuffer.Count > 0)
                {
                    foreach (RegPair fp in aiBuffer)
                    {
                        sortedModPool.Add(fp.mod); //Update User Interface
                    }
                }

                return sortedModPool;
            }
        }
        
        /// <summary>
        /// Unless the protocol is Modbus ASCII, writes two generated source snippets for this
        /// module and returns true. This happens only when the RTU command-list INI under
        /// modbus\codeList does not exist yet and needUpdate is true; otherwise nothing is written
        /// and it returns false. The codeList INI holds a case block that fills modTitleList,
        /// rtuCmdList and rtuRecList. The table_cmdlist text holds a switch that maps each title to
        /// its function code and reference address.
        /// </summary>
        public bool SaveModbusPool(bool needUpdate, bool showFile)
        {
            bool opResult = false;
            if (useProtocol == (short)(ProtocolID.Modbus_ASCII))
                return false;
            else
            {
                List<ModbusReg> list = new List<ModbusReg>();
                List<patternStruc> getCmd = new List<patternStruc>();
                List<patternStruc> setCmd = new List<patternStruc>();
                List<patternStruc> outCmd = new List<patternStruc>();
                List<patternStruc> rdCmd = new List<patternStruc>();
                List<patternStruc> otherCmd = new List<patternStruc>();
                // Whether this file exists decides whether anything is written, so it must be
                // deleted before the snippets can be regenerated.
                string cmdListFile = Platform.GetAppPath() + "\\modbus\\codeList\\" + this.module.ID + "_RTUCmdList.ini";
                string ModCodeFormFile = Platform.GetAppPath() + "\\modbus\\table_cmdlist\\" + this.module.ID + "_ModCode.txt";//Add 2012/8/16
                // Both output folders are created first so that the writers below can open their
                // files.
                FileUtil.MKDir(Platform.GetAppPath() + "\\modbus\\codeList\\");
                FileUtil.MKDir(Platform.GetAppPath() + "\\modbus\\table_cmdlist\\");
                if (!FileUtil.IsFileExist(cmdListFile))
                {
                    if (needUpdate)
                    {
                        StreamWriter saveForm = new StreamWriter(ModCodeFormFile, false, Encoding.Default); //Open Save File
                        string offlineFormatStr = string.Empty;
                        #region Defaul Expression
                        saveForm.WriteLine("#region " + this.module.ID);
                        saveForm.WriteLine("case \"" + this.module.ID + "\":");
                        saveForm.WriteLine("hasCmd = false;");
                        saveForm.WriteLine("switch (cmdTitle)");
                        saveForm.WriteLine("{");
                        #endregion
                        StreamWriter saveFile = new StreamWriter(cmdListFile, false, Encoding.Default); //Open Save File
                        string abilityStr = string.Format(" DI={0},DO={1},AI={2},AO={3},CF={4},PWM={5}",
                            this.module.diCh, this.module.doCh, this.module.aiCh, this.module.aoCh, this.module.cfCh, this.module.pwmCh);
                        // The region header records the channel counts and pool size, for example
                        // " DI=8,DO=8,AI=0,AO=0,CF=0,PWM=0 cmdCnt = 12".
                        saveFile.WriteLine("#region " + this.module.ID + abilityStr + " cmdCnt = " + this.modPool.Count.ToString());
                        saveFile.WriteLine("case \"" + this.module.ID + "\":");
                        int saveCounter = 0;
                        // The generated block sets hasModCmdList, which is the flag
                        // CheckProtocolSupport tests before reloading.
                        saveFile.WriteLine("io.hasModCmdList = true;");
                        string vb6OfflineStr = string.Empty;
                        string vb6DetailStr = string.Empty;
                        #region Sort command string
                        foreach (ModbusReg p in this.modPool)
                        {
                            patternStruc cmdStruc = new patternStruc();
                            cmdStruc.flag = false;
                            cmdStruc.title = p.cmdName;
                            cmdStruc.cmd = p.cmd;
                            cmdStruc.rec = p.rec;
                            // Commands are grouped by name prefix. A name that starts with neither
                            // GET nor SET needs at least six characters, or Substring(0, 6)
                            // throws.
                            if (p.cmdName.Substring(0, 3) == "GET")
                            {
                                getCmd.Add(cmdStruc);
                            }
                            else if (p.cmdName.Substring(0, 3) == "SET")
                            {
                                setCmd.Add(cmdStruc);
                            }
                            else if (p.cmdName.Substring(0, 6) == "OUTPUT")
                            {
                                outCmd.Add(cmdStruc);
                            }
                            else if (p.cmdName.Substring(0, 4) == "READ")
                            {
                                rdCmd.Add(cmdStruc);
                            }
                            else
                                otherCmd.Add(cmdStruc);
                            #region VB6under
                            // The table_cmdlist snippet lists every pool entry in pool order,
                            // whatever its group.
                            saveForm.WriteLine("case \"" + p.cmdName + "\":");
                            // Function codes are written in hex without padding (3 becomes "0x3"),
                            // while reference addresses are written in decimal.
                            saveForm.WriteLine("functionCode = 0x" + p.funCode.ToString("X") + ";");
                            saveForm.WriteLine("refAddr = " + p.refAddr.ToString() + ";");
                            saveForm.WriteLine("break;");
                            #endregion
                        }
                        #endregion
                        // The codeList snippet lists READ commands, then OUTPUT, then each GET
                        // followed by every SET whose name contains the GET's name after its first
                        // four characters, then SETs with no such GET, then the rest. For example,
                        // GET_AI_RANGE is followed by SET_AI_RANGE. A SET matching several GETs is
                        // written once for each. The unpaired test instead checks whether a GET
                        // name contains the SET's remainder.
                        foreach (patternStruc pStruc in rdCmd)
                        {
                            saveFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                            saveFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                            saveFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                        }
                        foreach (patternStruc pStruc in outCmd)
                        {
                            saveFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                            saveFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                            saveFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                        }
                        for (int i = 0; i < getCmd.Count; i++)
                        {
                            patternStruc pStruc = getCmd[i];
                            saveFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                            saveFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                            saveFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                            string findStr = pStruc.title.Substring(4);
                            for (int j = 0; j < setCmd.Count; j++)
                            {
                                patternStruc cmdStruc = setCmd[j];
                                if (cmdStruc.title.IndexOf(findStr) >= 0)
                                {
                                    saveFile.WriteLine("io.modTitleList.Add(\"" + cmdStruc.title + "\");");
                                    saveFile.WriteLine("io.rtuCmdList.Add(\"" + cmdStruc.cmd + "\");");
                                    saveFile.WriteLine("io.rtuRecList.Add(\"" + cmdStruc.rec + "\");");
                                    cmdStruc.flag = true;
                                }
                            }
                        }
                        for (int j = 0; j < setCmd.Count; j++)
                        {
                            patternStruc cmdStruc = setCmd[j];
                            string findStr = cmdStruc.title.Substring(4);
                            bool findFlag = false;
                            for (int i = 0; i <getCmd.Count; i++)
                            {
                                patternStruc pStruc = getCmd[i];
                                if (pStruc.title.IndexOf(findStr) >= 0)
                                {
                                    findFlag = true;
                                    break;
                                }
                            }
                            if (!findFlag)
                            {
                                saveFile.WriteLine("io.modTitleList.Add(\"" + cmdStruc.title + "\");");
                                saveFile.WriteLine("io.rtuCmdList.Add(\"" + cmdStruc.cmd + "\");");
                                saveFile.WriteLine("io.rtuRecList.Add(\"" + cmdStruc.rec + "\");");
                            }
                        }
                        foreach (patternStruc pStruc in otherCmd)
                        {
                            saveFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                            saveFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                            saveFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                        }
                        // The block ends with break and an #endregion that repeats the header.
                        saveFile.WriteLine("break;");
                        saveFile.WriteLine("#endregion " + this.module.ID + abilityStr + " cmdCnt = " + this.modPool.Count.ToString());
                        saveFile.Flush();
                        saveFile.Close();//Close Save File
                        saveForm.WriteLine("}");
                        saveForm.WriteLine("break;");
                        saveForm.WriteLine("#endregion " + this.module.ID);
                        saveForm.Flush();
                        saveForm.Close();//Close Save File
                        if (opResult == true)
                        {
                            Process openFile = new Process();
                            openFile.StartInfo.FileName = cmdListFile;
                            openFile.Start();
                        }
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Reads the INI written by ShowModbusTable line by line and collects each key=value line
        /// under the section header seen last. Writes them to the module's _ModbusTable.txt in the
        /// order 0x46, DO, DI, AO, AI, with each numbered section sorted. It then opens the text
        /// file with the platform viewer, even when the INI was missing, and deletes the INI.
        /// </summary>
        private void ReWorkFile(string iniFile)
        {
            List<RegPair> fc46Buffer = new List<RegPair>(); bool inFc46Section = false;
            List<RegPair> doBuffer = new List<RegPair>(); bool matchFind = false;
            List<RegPair> diBuffer = new List<RegPair>(); bool match2Find = false;
            List<RegPair> aiBuffer = new List<RegPair>(); bool match3Find = false;
            List<RegPair> aoBuffer = new List<RegPair>(); bool match4Find = false;
            string modTablePath = Platform.GetAppPath() + "\\modbus\\" + this.module.ID + "_ModbusTable.txt";
            List<string> regBuffer = new List<string>();
            FileInfo srcFile = new FileInfo(iniFile);
            if (srcFile.Exists)//find file
            {
                StreamReader sr = new StreamReader(iniFile, Encoding.Default);
                while (!sr.EndOfStream)
                {
                    string tempBuffer = sr.ReadLine();
                    // Section headers are recognised by their name anywhere in the line, and each
                    // header clears the other flags, so a line belongs to the most recent header.
                    // Lines before any header are ignored.
                    if (tempBuffer.IndexOf("0x46_Registers") >= 0)
                    {
                        inFc46Section = true;
                        matchFind = false;
                        match2Find = false;
                        match3Find = false;
                        match4Find = false;
                    }
                    if (inFc46Section)
                    {
                        if (tempBuffer.IndexOf("=") >= 0)
                        {
                            string[] cmdPair = tempBuffer.Split('=');
                            RegPair doPair = new RegPair();
                            doPair.Key = cmdPair[0];
                            doPair.Val = -1;
                            fc46Buffer.Add(doPair);
                        }
                    }
                    if (tempBuffer.IndexOf("DI_Registers") >= 0)
                    {
                        inFc46Section = false;
                        matchFind = true;
                        match2Find = false;
                        match3Find = false;
                        match4Find = false;
                    }
                    if (matchFind)
                    {
                        if (tempBuffer.IndexOf("=") >= 0)
                        {
                            string[] cmdPair = tempBuffer.Split('=');
                            RegPair diPair = new RegPair();
                            diPair.Key = cmdPair[0];
                            // The value is the five-digit number written by ShowModbusTable, for
                            // example "30005". A value that is not an integer makes
                            // Convert.ToInt32 throw.
                            diPair.Val = Convert.ToInt32(cmdPair[1]);
                            diBuffer.Add(diPair);
                        }
                    }
                    if (tempBuffer.IndexOf("DO_Registers") >= 0)
                    {
                        inFc46Section = false;
                        matchFind = false;
                        match2Find = true;
                        match3Find = false;
                        match4Find = false;
                    }
                    if (match2Find)
                    {
                        if (tempBuffer.IndexOf("=") >= 0)
                        {
                            string[] cmdPair = tempBuffer.Split('=');
                            RegPair doPair = new RegPair();
                            doPair.Key = cmdPair[0];
                            doPair.Val = Convert.ToInt32(cmdPair[1]);
                            doBuffer.Add(doPair);
                        }
                    }
                    if (tempBuffer.IndexOf("AI_Registers") >= 0)
                    {
                        inFc46Section = false;
                        matchFind = false;
                        match2Find = false;
                        match3Find = true;
                        match4Find = false;
                    }
                    if (match3Find)
                    {
                        if (tempBuffer.IndexOf("=") >= 0)
                        {
                            string[] cmdPair = tempBuffer.Split('=');
                            RegPair aiPair = new RegPair();
                            aiPair.Key = cmdPair[0];
                            aiPair.Val = Convert.ToInt32(cmdPair[1]);
                            aiBuffer.Add(aiPair);
                        }
                    }
                    if (tempBuffer.IndexOf("AO_Registers") >= 0)
                    {
                        inFc46Section = false;
                        matchFind = false;
                        match2Find = false;
                        match3Find = false;                       
                        match4Find = true;
                    }
                    if (match4Find)
                    {
                        if (tempBuffer.IndexOf("=") >= 0)
                        {
                            string[] cmdPair = tempBuffer.Split('=');
                            RegPair aoPair = new RegPair();
                            aoPair.Key = cmdPair[0];
                            aoPair.Val = Convert.ToInt32(cmdPair[1]);
                            aoBuffer.Add(aoPair);
                        }
                    }
                }
                sr.Close();
                // The text table is replaced on every call, and 0x46 rows are written in INI order
                // without a number.
                StreamWriter ww = new StreamWriter(modTablePath, false, Encoding.Default);
                if (fc46Buffer.Count > 0)
                {
                    ww.WriteLine("\n\n********************************[0x46_Registers]********************************");
                    foreach (RegPair p in fc46Buffer)
                    {
                        ww.WriteLine("XXXXX = " + p.Key);
                    }
                }
                // Sorting compares the five-digit numbers. Each section shares one offset, so
                // order within a section follows the address.
                Comparison<RegPair> de = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                doBuffer.Sort(de);
                if (doBuffer.Count > 0)
                {
                    ww.WriteLine("\n\n********************************[DO_Registers]********************************");
                    foreach (RegPair p in doBuffer)
                    {
                        ww.WriteLine(string.Format("{0:D5}", p.Val) + " = " + p.Key);
                    }
                }
                Comparison<RegPair> dx = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                diBuffer.Sort(dx);
                if (diBuffer.Count > 0)
                {
                    ww.WriteLine("\n\n********************************[DI_Registers]********************************");
                    foreach (RegPair p in diBuffer)
                    {
                        ww.WriteLine(string.Format("{0:D5}", p.Val) + " = " + p.Key);
                    }
                }
                Comparison<RegPair> d4 = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                aoBuffer.Sort(d4);
                if (aoBuffer.Count > 0)
                {
                    ww.WriteLine("\n\n********************************[AO_Registers]********************************");
                    foreach (RegPair p in aoBuffer)
                    {
                        ww.WriteLine(string.Format("{0:D5}", p.Val) + " = " + p.Key);
                    }
                }
                Comparison<RegPair> d5 = delegate(RegPair x, RegPair y)
                {
                    return x.Val.CompareTo(y.Val);
                };
                aiBuffer.Sort(d5);
                if (aiBuffer.Count > 0)
                {
                    ww.WriteLine("\n\n********************************[AI_Registers]********************************");
                    foreach (RegPair p in aiBuffer)
                    {
                        ww.WriteLine(string.Format("{0:D5}", p.Val) + " = " + p.Key);
                    }
                }

                ww.Flush();
                ww.Close();
            }
           
            // On macOS the table is opened with INotepad.exe from the modbus folder; on other
            // systems Platform.Start opens the file itself.
            if (Platform.OSID == (int)OSID.MAC_OSX) // use iNoptepad
            {
                Process open1 = new Process();
                Process.Start(Platform.GetAppPath() + "\\modbus\\INotepad.exe", modTablePath);
            }
            else
            {
                Process open1 = new Process();
                open1.StartInfo.FileName = modTablePath;
                Platform.Start(open1);
            }
            // Deleting the INI stops a later ShowModbusTable call from reading back keys left over
            // from an earlier pool.
            FileInfo tmpIni = new FileInfo(iniFile);
            if (tmpIni.Exists)//find file                
            {
                tmpIni.Delete();
            }

        }
        /// <summary>
        /// ShoWDCON
        /// </summary>
        public List<DCONReg> ShowDCONTable()
        {
            List<patternStruc> getCmd = new List<patternStruc>();
            List<patternStruc> setCmd = new List<patternStruc>();
            List<patternStruc> rdCmd = new List<patternStruc>();
            List<patternStruc> outCmd = new List<patternStruc>();
            List<patternStruc> otherCmd = new List<patternStruc>();
            bool needWDTFuns = false;
            bool needProtocol = false;
            string DCONTablePath = Platform.GetAppPath() + "\\dcon\\" + this.module.ID + "_DCONCmdTable.txt";
            int saveCounter = 0;
            // SortDCON leaves hasDefined true on every command it places except those in its
            // catch-all group. This method uses the flag to mark what is still to be written, so
            // catch-all commands get no row here.
            List<DCONReg> sortedDCONList = SortDCON();
            this.dconSaveStage = 1;
            // The table file is replaced on each call, and the dcon folder must already exist.
            StreamWriter fs = new StreamWriter(DCONTablePath, false, Encoding.Default); 
            string abilityStr = string.Format(" DI={0},DO={1},AI={2},AO={3},CF={4},PWM={5}",
                        this.module.diCh, this.module.doCh, this.module.aiCh, this.module.aoCh, this.module.cfCh, this.module.pwmCh);
            // formatStr pads the command to 16 characters before the arrow, so "$00M" gets 12
            // spaces and the names line up.
            fs.WriteLine(formatStr("$00M", 16, "=> ") + "GET_MODULE_NAME");
            fs.WriteLine(formatStr("$00F", 16, "=> ") + "GET_MODULE_FIRMWARE");
            fs.WriteLine(formatStr("$002", 16, "=> ") + "GET_MODULE_CONFIG");
            saveCounter = 3;
            int logCount = 0;
            foreach (DCONReg p in sortedDCONList)
            {
                string dmsg = string.Format("{0}, {1}, {2}",logCount, p.cmdName, p.cmd);
                // Each sorted command is also appended to the hourly log through TLog.
                TLog(dmsg);
                logCount++;
                if (p.cmdName == "GET_MODULE_NAME")
                {
                    p.hasDefined = false;
                }
                else if (p.cmdName == "GET_MODULE_FIRMWARE")
                {
                    p.hasDefined = false;
                }
                else if (p.cmdName == "GET_MODULE_CONFIG")
                {
                    p.hasDefined = false;
                }
                else if (p.cmdName == "SET_MODULE_CONFIG")
                {
                    fs.WriteLine(formatStr(p.cmd, 16, "=> ") + p.cmdName);
                    saveCounter++;
                    p.hasDefined = false;
                }
                else if (p.cmdName.IndexOf("MODULE_PROTOCOL") >= 0)
                {
                    if (p.recStatus == "No Error")
                    {
                        needProtocol = true;
                        p.hasDefined = false;
                    }
                    else
                    {
                        needProtocol = false;
                        p.hasDefined = true;
                    }
                }
            }
            // The protocol row is written once, before the remaining commands.
            if (needProtocol)
            {
                fs.WriteLine(formatStr("$00P1", 16, "=> ") + "SET_MODULE_PROTOCOL");
                saveCounter = saveCounter + 2;
            }
            
            foreach (DCONReg p in sortedDCONList)
            {
                if (p.hasDefined)
                {
                    // WDT and HOST_OK commands get no row of their own; they trigger the fixed
                    // block below instead.
                    if (p.cmdName.IndexOf("WDT") >= 0 || p.cmdName.IndexOf("HOST_OK") >= 0)
                    {
                        needWDTFuns = true;
                        p.hasDefined = false;
                    }
                    else
                    {
                        fs.WriteLine(formatStr(p.cmd, 16, "=> ") + p.cmdName);
                        saveCounter++;
                        p.hasDefined = false;
                    }
                }
            }
            // The fixed watchdog rows are written in this order, whatever the pool held.
            if (needWDTFuns)
            {
                fs.WriteLine(formatStr("~002", 16, "=> ") + "GET_WDT_STATUS_TIMER");
                fs.WriteLine(formatStr("~0030FA", 16, "=> ") + "SET_WDT_STATUS_TIMER");            
                fs.WriteLine(formatStr("~000", 16, "=> ") + "READ_WDT_STATUS");
                fs.WriteLine(formatStr("~001", 16, "=> ") + "CLEAR_WDT_FLAG");
                fs.WriteLine(formatStr("~**", 16, "=> ") + "HOST_OK");
                saveCounter = saveCounter + 5;
            }
            fs.Flush();
            fs.Close();
            // Reset once the file is closed, before the viewer starts.
            this.dconSaveStage = 0;
            // Opens the table the same way as the Modbus table: INotepad.exe from the dcon folder
            // on macOS, Platform.Start elsewhere.
            if (Platform.OSID == (int)OSID.MAC_OSX) // use iNoptepad
            {
                Process open1 = new Process();
                Process.Start(Platform.GetAppPath() + "\\dcon\\INotepad.exe", DCONTablePath);
            }
            else
            {
                Process open1 = new Process();
                open1.StartInfo.FileName = DCONTablePath;
                Platform.Start(open1);
            }
            return sortedDCONList;
        }

        /// <summary>
        /// When the offline-list INI under dcon\offCmdList or the command-list INI under
        /// dcon\codeList is missing, returns true and writes both files if needUpdate is set and
        /// dconSaveStage is 0. When both exist it returns false. The offline file holds a case
        /// block filling offlineTitleList and offlineCmdList with ToOffLine strings. The command
        /// file fills dconTitleList, dconCmdList and dconRecList with fixed module entries and then
        /// the sorted pool commands whose status is "No Error".
        /// </summary>
        public bool SaveDCONPool(bool needUpdate, bool showFile)
        {
            bool opResult = false;
            List<patternStruc> getCmd = new List<patternStruc>();
            List<patternStruc> setCmd = new List<patternStruc>();
            List<patternStruc> rdCmd = new List<patternStruc>();
            List<patternStruc> outCmd = new List<patternStruc>();
            List<patternStruc> otherCmd = new List<patternStruc>();
            bool needWDTFuns = false;
            bool needProtocol = false;
            string cmdListFile = Platform.GetAppPath() + "\\dcon\\codeList\\" + this.module.ID + "_DCONCmdList.ini"; 
            string listFile = Platform.GetAppPath() + "\\dcon\\offCmdList\\" + this.module.ID + "_DCONOffCmdList.ini"; 
            // Only the offCmdList folder is created here. The dcon\codeList folder must already
            // exist, or opening cmdListFile throws.
            FileUtil.MKDir(Platform.GetAppPath() + "\\dcon\\offCmdList\\");
            int offCounter = 0;
            string offlineFormatStr = string.Empty;
            int saveCounter = 0;
            List<DCONReg> sortedDCONList = SortDCON();
            // Either file missing causes both to be rewritten.
            if (!FileUtil.IsFileExist(listFile) || !FileUtil.IsFileExist(cmdListFile))
            {
                // The method still returns true below when nothing is written because needUpdate
                // is false or dconSaveStage is not 0.
                if (needUpdate && this.dconSaveStage == 0)
                {
                    this.dconSaveStage = 1;
                    StreamWriter saveFile = new StreamWriter(listFile, false, Encoding.Default); //Open Save File
                    StreamWriter saveRuleFile = new StreamWriter(cmdListFile, false, Encoding.Default); //Open Save File
                    string abilityStr = string.Format(" DI={0},DO={1},AI={2},AO={3},CF={4},PWM={5}",
                        this.module.diCh, this.module.doCh, this.module.aiCh, this.module.aoCh, this.module.cfCh, this.module.pwmCh);
                    // Both headers give the number of sorted commands. The closing lines give the
                    // counts actually written.
                    saveFile.WriteLine("#region " + this.module.ID + abilityStr + " cmdCnt = " + sortedDCONList.Count.ToString());
                    saveFile.WriteLine("case \"" + this.module.ID + "\":");
                    saveFile.WriteLine("io.hasOfflineCmdList = true;");
                    saveRuleFile.WriteLine("#region " + this.module.ID + abilityStr + " cmdCnt = " + sortedDCONList.Count.ToString());
                    saveRuleFile.WriteLine("case \"" + this.module.ID + "\":");
                    // The name, firmware and configuration entries come first. The firmware entry
                    // writes its reply before its command, which still leaves each list with one
                    // entry per title.
                    saveRuleFile.WriteLine("io.dconTitleList.Add(\"GET_MODULE_NAME\");");
                    saveRuleFile.WriteLine("io.dconCmdList.Add(\"$00M\");");
                    saveRuleFile.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}", this.module.ID) + "\");");
                    saveRuleFile.WriteLine("io.dconTitleList.Add(\"GET_MODULE_FIRMWARE\");");
                    saveRuleFile.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}", this.module.Firmware) + "\");");
                    saveRuleFile.WriteLine("io.dconCmdList.Add(\"$00F\");");
                    saveRuleFile.WriteLine("io.dconTitleList.Add(\"GET_MODULE_CONFIG\");");
                    saveRuleFile.WriteLine("io.dconCmdList.Add(\"$002\");");
                    // The configuration reply is netAddress followed by three further fields, each
                    // as two hex digits. Address 1 gives a reply starting "!01".
                    saveRuleFile.WriteLine("io.dconRecList.Add(\"" + string.Format("!{0:X2}{1:X2}{2:X2}{3:X2}",
                        this.netAddress, this.TT, this.CC, this.FF) + "\");");
                    saveCounter = 3;
                    int logCount = 0;
                    string offlineCmdStr = string.Empty;
                    foreach (DCONReg p in sortedDCONList)
                    {
                        string dmsg = string.Format("{0}, {1}, {2}",logCount, p.cmdName, p.cmd);
                        TLog(dmsg);
                        logCount++;
                        if (p.cmdName == "GET_MODULE_NAME")
                        {
                            p.hasDefined = false;
                        }
                        else if (p.cmdName == "GET_MODULE_FIRMWARE")
                        {
                            p.hasDefined = false;
                        }
                        else if (p.cmdName == "GET_MODULE_CONFIG")
                        {
                            p.hasDefined = false;
                        }
                        else if (p.cmdName == "SET_MODULE_CONFIG")
                        {
                            // SET_MODULE_CONFIG goes into both files only when it has a reply. The
                            // first reply character becomes the response head for ToOffLine, and
                            // the offline title drops the SET_ prefix.
                            if (p.rec.Length > 0)
                            {
                                saveFile.WriteLine("io.offlineTitleList.Add(\"" + p.cmdName.Substring(4) + "\");");
                                offlineCmdStr = ToOffLine(p.cmd, p.rec.Substring(0, 1), 0);
                                saveFile.WriteLine("io.offlineCmdList.Add(\"" + offlineCmdStr + "\");");
                                offCounter++;
                                saveRuleFile.WriteLine("io.dconTitleList.Add(\"" + p.cmdName + "\");");
                                saveRuleFile.WriteLine("io.dconCmdList.Add(\"" + p.cmd + "\");");
                                saveRuleFile.WriteLine("io.dconRecList.Add(\"" + p.rec + "\");");
                            }
                            saveCounter++;
                            p.hasDefined = false;
                        }
                        else if (p.cmdName.IndexOf("MODULE_PROTOCOL") >= 0)
                        {
                            if (p.recStatus == "No Error")
                            {
                                needProtocol = true;
                                p.hasDefined = false;
                            }
                            else
                            {
                                needProtocol = false;
                                p.hasDefined = true;
                            }
                        }
                    }
                    // The protocol entries are built from this module's settings. The GET reply is
                    // "!00" followed by useProtocol and supportedProtocol, so protocol 0 with
                    // support 3 gives "!0003".
                    if (needProtocol)
                    {
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"GET_MODULE_PROTOCOL\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"$00P\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}{1}", this.useProtocol, this.supportedProtocol) + "\");");
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"SET_MODULE_PROTOCOL\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"$00P1\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"!00\");");
                        saveCounter = saveCounter + 2;
                    }
                    foreach (DCONReg p in sortedDCONList)
                    {
                        if (p.hasDefined)
                        {
                            // WDT and HOST_OK commands are held back here and replaced by the
                            // fixed block after this loop.
                            if (p.cmdName.IndexOf("WDT") >= 0 || p.cmdName.IndexOf("HOST_OK") >= 0)
                            {
                                needWDTFuns = true;
                                p.hasDefined = false;
                            }
                            else
                            {
                                if (p.recStatus == "No Error")
                                {
                                    // Only SET commands go into the offline list. SET_ALARM_STATUS
                                    // keeps its whole name. AO_POWER and AO_SAFE names swap their
                                    // first two parts, so SET_AO_POWER_ON becomes AO_SET_POWER_ON;
                                    // these names need at least four parts, and any further parts
                                    // are dropped. Other names lose their first four characters.
                                    if (p.cmdName.Substring(0, 3) == "SET")
                                    {
                                        if (p.cmdName == "SET_ALARM_STATUS")
                                            saveFile.WriteLine("io.offlineTitleList.Add(\"" + p.cmdName + "\");");
                                        else if (p.cmdName.IndexOf("_AO_POWER") >= 0 || p.cmdName.IndexOf("_AO_SAFE") >= 0)
                                        {
                                            string[] bufferC = p.cmdName.Split('_');
                                            string sss = bufferC[1] + "_" + bufferC[0] + "_" + bufferC[2] + "_" + bufferC[3];
                                            saveFile.WriteLine("io.offlineTitleList.Add(\"" + sss + "\");");
                                        }
                                        else
                                            saveFile.WriteLine("io.offlineTitleList.Add(\"" + p.cmdName.Substring(4) + "\");");
                                        // p.rec must not be empty here, or Substring(0, 1) throws.
                                        offlineCmdStr = ToOffLine(p.cmd, p.rec.Substring(0, 1), 0);
                                        saveFile.WriteLine("io.offlineCmdList.Add(\"" + offlineCmdStr + "\");");
                                        offCounter++;
                                    }
                                    saveRuleFile.WriteLine("io.dconTitleList.Add(\"" + p.cmdName + "\");");
                                    saveRuleFile.WriteLine("io.dconCmdList.Add(\"" + p.cmd + "\");");
                                    saveRuleFile.WriteLine("io.dconRecList.Add(\"" + p.rec + "\");");
                                    saveCounter++;
                                    p.hasDefined = false;
                                }
                                else
                                {
                                    // Commands whose status is not "No Error" stay flagged and are
                                    // left out of both files.
                                    p.hasDefined = true;
                                }
                            }
                        }
                    }
                    // WDT and HOST_OK commands are replaced by five fixed rule entries. Two of
                    // them, the timer set and the flag clear, are also added to the offline list.
                    if (needWDTFuns)
                    {
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"GET_WDT_STATUS_TIMER\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"~002\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"!00FA\");");
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"SET_WDT_STATUS_TIMER\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"~0030FA\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"!00\");");
                        saveFile.WriteLine("io.offlineTitleList.Add(\"SET_WDT_STATUS_TIMER\");");
                        offlineCmdStr = ToOffLine("~0030FA", "!", 0);
                        saveFile.WriteLine("io.offlineCmdList.Add(\"" + offlineCmdStr + "\");");
                        offCounter++;
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"READ_WDT_STATUS\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"~000\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"!0000\");");
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"CLEAR_WDT_FLAG\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"~001\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"!00\");");
                        saveFile.WriteLine("io.offlineTitleList.Add(\"CLEAR_WDT_FLAG\");");
                        offlineCmdStr = ToOffLine("~001", "!", 0);
                        saveFile.WriteLine("io.offlineCmdList.Add(\"" + offlineCmdStr + "\");");
                        offCounter++;
                        saveRuleFile.WriteLine("io.dconTitleList.Add(\"HOST_OK\");");
                        saveRuleFile.WriteLine("io.dconCmdList.Add(\"~**\");");
                        saveRuleFile.WriteLine("io.dconRecList.Add(\"\");");
                        saveCounter = saveCounter + 5;
                    }
                    foreach (patternStruc pStruc in outCmd)
                    {
                        saveRuleFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                        saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                        saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                    }
                    foreach (patternStruc pStruc in rdCmd)
                    {
                        saveRuleFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                        saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                        saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                    }
                    for (int i = 0; i < getCmd.Count; i++)
                    {
                        patternStruc pStruc = getCmd[i];
                        saveRuleFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                        saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                        saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                        string findStr = pStruc.title.Substring(4);
                        for (int j = 0; j < setCmd.Count; j++)
                        {
                            patternStruc cmdStruc = setCmd[j];
                            if (cmdStruc.title.IndexOf(findStr) >= 0)
                            {
                                saveRuleFile.WriteLine("io.modTitleList.Add(\"" + cmdStruc.title + "\");");
                                saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + cmdStruc.cmd + "\");");
                                saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + cmdStruc.rec + "\");");
                                cmdStruc.flag = true;
                            }
                        }
                    }
                    for (int j = 0; j < setCmd.Count; j++)
                    {
                        patternStruc cmdStruc = setCmd[j];
                        string findStr = cmdStruc.title.Substring(4);
                        bool findFlag = false;
                        for (int i = 0; i <getCmd.Count; i++)
                        {
                            patternStruc pStruc = getCmd[i];
                            if (pStruc.title.IndexOf(findStr) >= 0)
                            {
                                findFlag = true;
                                break;
                            }
                        }
                        if (!findFlag)
                        {
                            saveRuleFile.WriteLine("io.modTitleList.Add(\"" + cmdStruc.title + "\");");
                            saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + cmdStruc.cmd + "\");");
                            saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + cmdStruc.rec + "\");");
                        }
                    }
                    foreach (patternStruc pStruc in otherCmd)
                    {
                        saveRuleFile.WriteLine("io.modTitleList.Add(\"" + pStruc.title + "\");");
                        saveRuleFile.WriteLine("io.rtuCmdList.Add(\"" + pStruc.cmd + "\");");
                        saveRuleFile.WriteLine("io.rtuRecList.Add(\"" + pStruc.rec + "\");");
                    }
                    // The command file marks its DCON list as loaded, just as the offline file
                    // sets hasOfflineCmdList at its top.
                    saveRuleFile.WriteLine("io.hasDCONCmdList = true;");
                    saveRuleFile.WriteLine("break;");
                    // The closing #endregion lines carry saveCounter for the command file and
                    // offCounter for the offline file.
                    saveRuleFile.WriteLine("#endregion " + this.module.ID + " //save count = " + saveCounter);
                    saveFile.WriteLine("break;");
                    saveFile.WriteLine("#endregion " + this.module.ID + " //save count = " + offCounter);
                    saveRuleFile.Flush();
                    saveRuleFile.Close();//Close Save File
                    saveFile.Flush();
                    saveFile.Close();//Close Save File

                    if (opResult == true)
                    {
                        if (Platform.OSID == (int)OSID.MAC_OSX) // use iNoptepad
                        {
                            Process open1 = new Process();
                            Process.Start(Platform.GetAppPath() + "\\dcon\\INotepad.exe", listFile);
                            Process open2 = new Process();
                            Process.Start(Platform.GetAppPath() + "\\dcon\\INotepad.exe", cmdListFile);
                        }
                        else
                        {
                            Process open1 = new Process();
                            open1.StartInfo.FileName = listFile;
                            Platform.Start(open1);
                            Process open2 = new Process();
                            open2.StartInfo.FileName = cmdListFile;
                            Platform.Start(open2);
                        }
                    }
                    // Reset so that a later SaveDCONPool call can write again.
                    this.dconSaveStage = 0;
                }
                return true;
            }
            return false;
        }

        #region Convert
        /// <summary>
        /// from configCmdString to DCONString
        /// </summary>
        /// <param name="configCmd"></param>
        /// <returns></returns>
        public string ToDCON(string configCmd)
        {
            string strBuffer = string.Empty;
            strBuffer = Convert.ToChar(Convert.ToInt16(configCmd.Substring(0, 2), 16)).ToString() + "00" + configCmd.Substring(2, configCmd.Length - 5);
            return strBuffer;
        }
        /// <summary>
        /// To Save List
        /// </summary>
        /// <param name="dconCmd"></param>
        /// <param name="responseHead"></param>
        /// <param name="errGrade"></param>
        /// <returns></returns>
        private string ToOffLine(string dconCmd, string responseHead, int errGrade)
        {
            //2010/9/29
            string offlineCmdStr = string.Empty;
            switch (errGrade)
            {
                case 0: //OK
                    offlineCmdStr = ToByteStr(dconCmd.Substring(0, 1)) + dconCmd.Substring(3) + ToByteStr(responseHead) + "F";
                    break;
                case 1: //ERROR
                    offlineCmdStr = ToByteStr(dconCmd.Substring(0, 1)) + dconCmd.Substring(3) + ToByteStr(responseHead) + "W";
                    break;
                case 2: //RESPONSE CODE ERR
                    offlineCmdStr = ToByteStr(dconCmd.Substring(0, 1)) + dconCmd.Substring(3) + ToByteStr(responseHead) + "R";
                    break;
                case 3: //Protocol Err
                    offlineCmdStr = ToByteStr(dconCmd.Substring(0, 1)) + dconCmd.Substring(3) + ToByteStr(responseHead) + "P";
                    break;
            }
            return offlineCmdStr;
        }
        #endregion
        /// <summary>
        /// Get Command by string from ini file
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetCmd(string cmdName, ref int index)
        {
            index = -1;
            // An empty title list returns at once with index -1.
            if (offlineTitleList.Count == 0)
                return string.Empty;
            foreach (string title in this.offlineTitleList)
            {
                index = index + 1;
                if (title == cmdName)
                {
                    // A title whose position lies past the end of offlineCmdList counts as not
                    // found.
                    if (index < this.offlineCmdList.Count)
                    {
                        return this.offlineCmdList[index];
                    }
                    else
                    {
                        index = -1;
                        return string.Empty;
                    }
                }
            }
            index = -1;
            return string.Empty;
        }
        /// <summary>
        /// Save string method
        /// </summary>
        /// <param name="index"></param>
        /// <param name="cmdName"></param>
        /// <param name="updateCmd"></param>
        /// <returns></returns>
        public string UpdateCmd(ref int index, string cmdName, string updateCmd)
        {
            if (offlineCmdList.Count == 0)
                return string.Empty;
            string addrStr = string.Empty;
            string cmdBuffer = GetCmd(cmdName, ref index);
            if (index == -1)
            {
                addrStr = string.Empty;
                return addrStr;
            }
            else
            {
                offlineCmdList[index] = updateCmd;
                return updateCmd;
            }
        }

        /// <summary>
        /// Rewrites the offline command stored under cmdName with a new body, keeps its last three
        /// characters, and sets recStr to the expected reply prefix. The stored command must start
        /// with cmdHead; otherwise an event is raised and nothing changes. An empty command list
        /// returns without touching index or recStr, and a missing title sets index to -1.
        /// </summary>
        public void SetCmd(ref int index, string cmdHead, string cmdName, string cmdBody, ref string recStr)
        {
            if (offlineCmdList.Count == 0)
                return;
            string addrStr = ("?" + string.Format("{0:X2}", this.netAddress));
            string cmdBuffer = GetCmd(cmdName, ref index);
            int cmdLength = cmdBuffer.Length;
            if (cmdLength < 1)
            {
                index = -1; // have to catch offline records.
            }
            else
            {
                if (index == -1)
                {
                    EventCenter.Raise("Command not find error", cmdName);
                }
                else
                {
                    // The first two characters hold the command character in hex, as ToOffLine
                    // wrote them, and must equal cmdHead.
                    if (cmdHead != cmdBuffer.Substring(0, 2))
                    {
                        // On a mismatch, OnIOConfigEvent is called with 1 and
                        // Var.ErrorCodeStr[13], and the list is left unchanged; success below uses
                        // 0 and Var.ErrorCodeStr[0].
                        EventCenter.OnIOConfigEvent(this, 1, index + " :: " + cmdName + "[ " + cmdBuffer + " ]; [ " + cmdBody + " ];", " (" + Var.ErrorCodeStr[13] + ")");
                    }
                    else
                    {
                        // The last three characters are the response head in hex plus the grade
                        // letter. The head is turned back into its character. Stored "7E30FA21F"
                        // with cmdHead "7E" and body "3064" gives "7E306421F" and head '!', so
                        // with netAddress 1 recStr becomes "!01". A '>' head gives recStr ">" with
                        // no address.
                        string sRawCRC = cmdBuffer.Substring(cmdLength - 3, 3);
                        string sNewCRC = Convert.ToChar(Convert.ToByte(cmdBuffer.Substring(cmdLength - 3, 2), 16)).ToString();
                        // cmdHead is a string, so the X2 format leaves it unchanged.
                        string mcmd = string.Format("{0:X2}", cmdHead) + cmdBody + sRawCRC;
                        if (sNewCRC == ">")
                            addrStr = sNewCRC;
                        else						
                            addrStr = sNewCRC + ("" + string.Format("{0:X2}", this.netAddress)) + "";
                        // The new command takes the old one's index, so the title list needs no
                        // change.
                        offlineCmdList[index] = mcmd;
                        recStr = addrStr;
                        string uiStr = cmdName + "|" + cmdBuffer + "|" + mcmd;
                        EventCenter.OnIOConfigEvent(this, 0, "Index[" + index + "] :: " + cmdName + "[ " + mcmd + " ]; [ Command Updated OK ];", " (" + Var.ErrorCodeStr[0] + ")");
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the first character's ASCII code as two hex digits, so "!" gives "21". An empty
        /// string throws, and characters outside ASCII are encoded as '?' first.
        /// </summary>
        private string ToByteStr(string ascii)//change to byte array
        {
            byte[] array = Encoding.ASCII.GetBytes(ascii);
            return array[0].ToString("X2");
        }
        /// <summary>
        /// formatSTring
        /// </summary>
        /// <param name="raw"></param>
        /// <param name="length"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        private string formatStr(string raw, int length, string separator)
        {
            return raw.PadRight(length, ' ') + separator;
        }
        /// <summary>
        /// Sort DCOn
        /// </summary>
        /// <returns></returns>
        private List<DCONReg> SortDCON()
        {
            bool syncCmd = false;
            List<DCONReg> setCmd = new List<DCONReg>();
            List<DCONReg> getCmd = new List<DCONReg>();
            List<DCONReg> readCmd = new List<DCONReg>();
            List<DCONReg> clearCmd = new List<DCONReg>();
            List<DCONReg> outputCmd = new List<DCONReg>();
            List<DCONReg> otherCmd = new List<DCONReg>();
            List<DCONReg> sortedList = new List<DCONReg>();
            List<DCONReg> wdtCmd = new List<DCONReg>();
            // An empty pool returns an empty list.
            if (this.dconPool.Count > 0)
            {
                int cmdCounter = 0;
                for (int i = 0; i < this.dconPool.Count; i++)
                {
                    DCONReg p = this.dconPool[i];
                    p.hasDefined = false;
                    // Grouping uses the text before the first underscore, so GET_AI_RANGE goes to
                    // the GET group. A name without an underscore is compared whole and falls to
                    // the catch-all group.
                    string[] s1 = p.cmdName.Split('_');
                    if (p.cmdName.IndexOf("WDT") >= 0 || p.cmdName.IndexOf("HOST_OK") >= 0)
                    {
                        p.hasDefined = true;
                        wdtCmd.Add(p);
                    }
                    else
                    {
                        switch (s1[0])
                        {
                            case "GET":
                                {
                                    getCmd.Add(p);
                                    break;
                                }
                            case "SET":
                                {
                                    setCmd.Add(p);
                                    break;
                                }

                            case "READ":
                                {
                                    readCmd.Add(p);
                                    break;
                                }

                            case "OUTPUT":
                                {
                                    outputCmd.Add(p);
                                    break;
                                }

                            case "CLEAR":
                                {
                                    clearCmd.Add(p);
                                    break;
                                }
                            default:
                                {
                                    otherCmd.Add(p);
                                    break;
                                }
                        }
                    }
                }
                if (outputCmd.Count > 0)//outputCmd
                {
                    foreach (DCONReg op in outputCmd)
                    {
                        // Names are matched on what follows the prefix, underscore included.
                        // OUTPUT_DO, GET_DO and READ_DO all give "_DO", so OUTPUT_DO is placed
                        // before GET_DO. Each command takes part in at most one pair.
                        string opString = op.cmdName.Substring(6);
                        foreach (DCONReg get in getCmd)
                        {
                            string cp1 = get.cmdName.Substring(3);
                            if (cp1 == opString)
                            {
                                if (!get.hasDefined)
                                {
                                    if (!op.hasDefined)
                                    {
                                        op.hasDefined = true;
                                        sortedList.Add(op);
                                        get.hasDefined = true;
                                        sortedList.Add(get);

                                    }
                                }
                            }
                        }
                        foreach (DCONReg read in readCmd)
                        {
                            string rd1 = read.cmdName.Substring(4);
                            if (rd1 == opString)
                            {
                                if (!read.hasDefined)
                                {
                                    if (!op.hasDefined)
                                    {
                                        op.hasDefined = true;
                                        sortedList.Add(op);
                                        read.hasDefined = true;
                                        sortedList.Add(read);

                                    }
                                }
                            }
                        }
                    }
                }
                // Outputs left without a partner follow all output pairs, in pool order.
                if (outputCmd.Count > 0)//outputCmd
                {

                    foreach (DCONReg op in outputCmd)
                    {
                        if (!op.hasDefined)
                        {
                            op.hasDefined = true;
                            sortedList.Add(op);
                        }
                    }
                }
                if (setCmd.Count > 0)//setCmd
                {

                    // SET names drop three characters, so SET_AI_RANGE gives "_AI_RANGE" and pairs
                    // with GET_AI_RANGE or READ_AI_RANGE.
                    foreach (DCONReg set in setCmd)
                    {
                        string sSetStr = set.cmdName.Substring(3);
                        foreach (DCONReg get in getCmd)
                        {
                            string g1 = get.cmdName.Substring(3);
                            if (g1 == sSetStr)
                            {
                                if (!get.hasDefined)
                                {
                                    if (!set.hasDefined)
                                    {
                                        set.hasDefined = true;
                                        sortedList.Add(set);
                                        get.hasDefined = true;
                                        sortedList.Add(get);

                                    }
                                }
                            }
                        }
                        foreach (DCONReg read in readCmd)
                        {
                            string rd1 = read.cmdName.Substring(4);
                            if (rd1 == sSetStr)
                            {
                                if (!read.hasDefined)
                                {
                                    if (!set.hasDefined)
                                    {
                                        set.hasDefined = true;
                                        sortedList.Add(set);
                                        read.hasDefined = true;
                                        sortedList.Add(read);

                                    }
                                }
                            }
                        }
                    }
                }
                if (setCmd.Count > 0)//setCmd
                {

                    foreach (DCONReg set in setCmd)
                    {
                        if (!set.hasDefined)
                        {
                            set.hasDefined = true;
                            sortedList.Add(set);
                        }
                    }
                } //end set & get
                if (clearCmd.Count > 0)
                {
                    foreach (DCONReg cl in clearCmd)
                    {
                        // CLEAR names drop five characters, so CLEAR_COUNTER gives "_COUNTER".
                        string clString = cl.cmdName.Substring(5);
                        foreach (DCONReg get in getCmd)
                        {
                            string cp1 = get.cmdName.Substring(3);
                            if (cp1 == clString)
                            {
                                if (!get.hasDefined)
                                {
                                    if (!cl.hasDefined)
                                    {
                                        cl.hasDefined = true;
                                        sortedList.Add(cl);
                                        get.hasDefined = true;
                                        sortedList.Add(get);

                                    }
                                }
                            }
                        }
                        foreach (DCONReg read in readCmd)
                        {
                            string rd1 = read.cmdName.Substring(4);
                            if (rd1 == clString)
                            {
                                if (!read.hasDefined)
                                {
                                    if (!cl.hasDefined)
                                    {
                                        cl.hasDefined = true;
                                        sortedList.Add(cl);
                                        read.hasDefined = true;
                                        sortedList.Add(read);

                                    }
                                }
                            }
                        }
                    }
                }
                if (clearCmd.Count > 0)
                {
                    foreach (DCONReg cl in clearCmd)
                    {
                        if (!cl.hasDefined)
                        {
                            cl.hasDefined = true;
                            sortedList.Add(cl);
                        }
                    }
                }
                // READ and GET commands not taken by any pair come next, each group in pool order.
                if (readCmd.Count > 0)
                {
                    foreach (DCONReg rd in readCmd)
                    {
                        if (!rd.hasDefined)
                        {
                            rd.hasDefined = true;
                            sortedList.Add(rd);
                        }
                    }
                }
                if (getCmd.Count > 0)
                {
                    foreach (DCONReg get in getCmd)
                    {
                        if (!get.hasDefined)
                        {
                            get.hasDefined = true;
                            sortedList.Add(get);
                        }
                    }
                }
                // Catch-all commands keep hasDefined false, so the table and save methods skip
                // them in their flagged pass.
                if (otherCmd.Count > 0)
                {
                    foreach (DCONReg oop in otherCmd)
                    {
                        sortedList.Add(oop);
                    }
                }
                // WDT and HOST_OK commands were flagged when grouped and always come last.
                if (wdtCmd.Count > 0)
                {
                    foreach (DCONReg wdt in wdtCmd)
                    {
                        sortedList.Add(wdt);
                    }
                }
            }
            return sortedList;
        }
        #endregion
        #endregion

        #region LoadSave pool
        /// <summary>
        /// Reads the module's _ModbusTable.ini as five-line records and returns whether the file
        /// exists. Each record is a bracketed name, three name=hex lines for function code,
        /// sub-code and reference address, and a fifth line that is skipped. One ModbusReg per
        /// record is appended to modPool, which is not cleared first. If the last record has fewer
        /// than four lines, indexing past the buffer throws.
        /// </summary>
        public bool LoadModbusTable()
        {
            string modTablePath = Platform.GetAppPath() + "\\modbus\\" + this.module.ID + "_ModbusTable.ini";
            List<string> strBuffer = new List<string>();
            FileInfo refTableFile = new FileInfo(modTablePath);
            if (refTableFile.Exists)//find file
            {
                hasModbusTable = true;
                StreamReader sr = new StreamReader(modTablePath, Encoding.Default);
                int regCmdIdx = 0;
                int regAdrIdx = 0;
                while (!sr.EndOfStream)
                {
                    string tempBuffer = sr.ReadLine();
                    strBuffer.Add(tempBuffer);                    
                }
                sr.Close();
                if (strBuffer.Count > 0)
                {
                    for (int i = 0; i < strBuffer.Count; i = i + 5)
                    {
                        ModbusReg tempReg = new ModbusReg();
                        // Drops the first and last character, so "[GET_AI]" gives GET_AI. With
                        // "F=04", "S=00" and "R=0A" after it, the record gets function 4, sub-code
                        // 0 and address 10.
                        tempReg.cmdName = strBuffer[i].Substring(1, strBuffer[i].Length - 2);
                        string funCode = strBuffer[i + 1];
                        string[] funCodeTransfer = funCode.Split('='); //GetType
                        tempReg.funCode = Convert.ToUInt16(funCodeTransfer[1], 16);
                        string subCode = strBuffer[i + 2];
                        string[] subCodeTransfer = subCode.Split('='); //GetType
                        tempReg.subCode = Convert.ToUInt16(subCodeTransfer[1], 16);
                        string refAddr = strBuffer[i + 3];
                        string[] refAddrTransfer = refAddr.Split('='); //GetType
                        tempReg.refAddr = Convert.ToUInt16(refAddrTransfer[1], 16);
                        // Entries loaded from the file are marked as recorded.
                        tempReg.hasRecorded = true;
                        this.modPool.Add(tempReg);
                    }                    
                }
            }
            else
            {
                hasModbusTable = false;
            }
            return hasModbusTable;
        }
        #endregion
        #region TCP_Client
        /// <summary>
        /// Connects tcpClient to IP and tcpPort, keeps its stream in netStream, and returns true on
        /// success after a 10 ms pause. Only ethernet modules (useInterface 1) try to connect;
        /// others get false. Socket and I/O failures return false, while other exceptions, such as
        /// one for a null IP, propagate.
        /// </summary>
        public bool OpenTCP()
        {
            if (this.useInterface == 1)
            {
                try
                {
                    tcpClient = new TcpClient();
                    tcpClient.Connect(this.IP, this.tcpPort);
                    netStream = tcpClient.GetStream();
                    System.Threading.Thread.Sleep(10);
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        ///***************** Get Time******************************///
        public double GetTicks()
        {
            return this.hTimer.GetTicks();
        }
        /// <summary>
        /// Close TCP_Client Object
        /// </summary>
        public void CloseTCP()
        {
            if (this.useInterface == 1)// ethernet
            {
                tcpClient.Close();
                netStream.Close();
            }
        }
        #endregion
        #region ServiceTool
        /// <summary>
        /// Finds the first service entry whose logName equals cmdName, hands it back through p and
        /// returns true. p keeps its old value when nothing matches.
        /// </summary>
        public bool GetServiceCmd(string cmdName, ref CmdDebug p)
        {
            bool gotCmd = false;
            if (this.serviceList.Count > 0)
            {
                foreach (CmdDebug item in this.serviceList)
                {
                    if (item.logName == cmdName)
                    {
                        p = item;
                        gotCmd = true;
                        break;
                    }
                }
            }
            return gotCmd;
        }
        /// <summary>
        /// Add a structure and check it's have or not
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool AddServiceCmd(CmdDebug p)
        {
            bool cmdExist = false;
            CmdDebug tempCmd = new CmdDebug(string.Empty);
            cmdExist = GetServiceCmd(p.logName, ref tempCmd);
            if (!cmdExist)
                this.serviceList.Add(p);
            return cmdExist;
        }
        /// <summary>
        /// Writes the service entries as a CSV table to path + file and as a generated switch block
        /// to path + id + ".cs", replacing both files. Only Modbus RTU fills them; for DCON, ASCII
        /// or any other protocol both files are still created, but empty.
        /// </summary>
        public void SaveServiceCmd(string path, string file, string id)
        {
            List<string> modbusPool = new List<string>();
            List<string> cFilePool = new List<string>();
            // Both writers are flushed and closed at the end, whatever the protocol.
            StreamWriter csWriter = new StreamWriter(path + file, false, Encoding.Default);
            StreamWriter asWriter = new StreamWriter(path + id + ".cs", false, Encoding.Default);
            if (this.useProtocol == (short)ProtocolID.DCON)
            {
            }
            else if (this.useProtocol == (short)ProtocolID.Modbus_RTU)
            {
                modbusPool.Add("Command Name,Command Type,Command,Response,Function Code, Referent Address");
                cFilePool.Add("#region " + id);
                cFilePool.Add("case \"" + id + "\":");
                cFilePool.Add("hasCmd = false; ");
                cFilePool.Add("switch (cmdTitle) ");
                cFilePool.Add("{");
                if (serviceList.Count > 0)
                {
                    foreach (CmdDebug p in serviceList)
                    {
                        cFilePool.Add("case \"" + p.logName + "\":");
                        // p.cmd must be space-separated hex bytes, at least four of them. All
                        // tokens except the last two are joined into rawCmd. For example, "01 03
                        // 00 09 00 02 14 09" gives rawCmd "01 03 00 09 00 02", function code 03
                        // and refAddr 0x0009 + 1 = 10.
                        string[] sBuffer1 = p.cmd.Split(' ');
                        string bufferCmd = string.Empty;
                        for (int i = 0; i < sBuffer1.Length-2; i++ )
                        {
                            if (i == sBuffer1.Length - 3)
                                bufferCmd += sBuffer1[i];
                            else
                                bufferCmd = bufferCmd + sBuffer1[i] + " ";
                        }
                        // Function 0x46 entries keep the third byte as a hex address, and their
                        // CSV row has no function-code or address columns.
                        if (sBuffer1[1] == "46")
                        {
                            cFilePool.Add("functionCode = 0x" + sBuffer1[1] + ";");
                            cFilePool.Add("refAddr = 0x" + sBuffer1[2] + ";");
                            cFilePool.Add("rawCmd = \"" + bufferCmd + "\";");
                            modbusPool.Add(p.logName + "," + p.cmdType + "," + p.cmd + "," + p.rec);
                        }
                        else
                        {
                            cFilePool.Add("functionCode = 0x" + sBuffer1[1] + ";");
                            // The two address bytes are read as one big-endian 16-bit value and
                            // written one higher than in the frame.
                            cFilePool.Add("refAddr = " + (Convert.ToUInt16(sBuffer1[2] + sBuffer1[3],16) + 1).ToString() + ";");
                            cFilePool.Add("rawCmd = \"" + bufferCmd + "\";");
                            modbusPool.Add(p.logName + "," + p.cmdType + "," + p.cmd + "," + p.rec + "," + sBuffer1[1] + "," + (Convert.ToUInt16(sBuffer1[2] + sBuffer1[3], 16) + 1).ToString());
                        }
                        cFilePool.Add("break;");
                    }
                }
                cFilePool.Add("}");
                cFilePool.Add("break;");
                cFilePool.Add("#endregion " + id);
                foreach (string p in cFilePool)
                {
                    asWriter.WriteLine(p);
                }
                foreach (string p in modbusPool)
                {
                    csWriter.WriteLine(p);
                }
            }
            asWriter.Flush();
            asWriter.Close();
            csWriter.Flush();
            csWriter.Close();

        }
        #endregion

        #region TimeLog
        /// <summary>
        /// Appends a line stamped with the long time to
        /// log_report/&lt;ID&gt;_Log_&lt;month&gt;_&lt;day&gt;_&lt;hour&gt;.txt. The file is opened
        /// and closed on every call, so a new file starts each hour. An IOException, including one
        /// for a missing folder, is written to the console instead of being thrown. The HiPerfTimer
        /// stamp appears only in that console message.
        /// </summary>
        public void TLog(string eventStr)
        {
            string timeStr = DateTime.Now.Month.ToString() + "_" +
                             DateTime.Now.Day.ToString() + "_" +
                             DateTime.Now.Hour.ToString();
            // The date parts are not zero-padded: month 3, day 5, hour 9 gives "3_5_9".
            string fn = Platform.GetAppPath() + "//log_report//" + module.ID + "_Log_" + timeStr + ".txt";
            string lsm0 = string.Empty;
            try
            {
                if (fn != this.logFile)
                {
                    this.logFile = fn;
                }
                wLog = new StreamWriter(logFile, true, Encoding.Default);
                if (wLog != null)
                {
                    HiPerfTimer hTimer1 = new HiPerfTimer();
                    timeStr = hTimer1.TimeStamp();
                    lsm0 = timeStr + "-> " + eventStr;
                    wLog.WriteLine(DateTime.Now.ToLongTimeString() + "-> " + eventStr);
                }
                wLog.Close();
            }
            catch (System.IO.IOException ei)
            {
                System.Console.WriteLine("ei0 {0}", ei.Message);
                System.Console.WriteLine("ei file = {0}", fn);
                System.Console.WriteLine("ei msg = {0}", lsm0);
            }
        }

        /// <summary>
        /// Uses the same scheme as TLog, but the file name includes the protocol name and the event
        /// is written without a timestamp. Both methods set logFile, so it holds whichever path was
        /// used last.
        /// </summary>
        public void LogProtocol(string eventStr)
        {
            string timeStr = DateTime.Now.Month.ToString() + "_" +
                             DateTime.Now.Day.ToString() + "_" +
                             DateTime.Now.Hour.ToString();
            // Var.protocolStr is indexed by useProtocol, so the protocol must be in range or the
            // lookup throws before the try block.
            string fn = Platform.GetAppPath() + "//log_report//" + this.module.ID + "_" + Var.protocolStr[this.useProtocol] + "_" + timeStr + ".txt";
            string lsm0 = string.Empty;
            try
            {
                if (fn != this.logFile)
                {
                    this.logFile = fn;
                }
                wLog = new StreamWriter(logFile, true, Encoding.Default);
                if (wLog != null)
                {
                    wLog.WriteLine(eventStr);
                }
                wLog.Close();
            }
            catch (System.IO.IOException ei)
            {
                System.Console.WriteLine("ei0 {0}", ei.Message);
                System.Console.WriteLine("ei file = {0}", fn);
                System.Console.WriteLine("ei msg = {0}", lsm0);
            }
        }
        #endregion
        #region search file list
        /// <summary>
        /// 檔案清單
        /// </summary>
        /// <param name="DirectoryPath">檔案的資料夾路徑</param>
        /// <returns>回傳型態:List<string>  所有檔案的名稱</returns>
        private List<string> FileNameList(string DirectoryPath)
        {
            try
            {
                List<string> list = new List<string>();
                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo root = new DirectoryInfo(DirectoryPath);
                    FileInfo[] files = root.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        list.Add(file.Name);
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        /// <summary>
        /// 判斷資料夾是否存在
        /// </summary>
        /// <param name="DirectoryPath">資料夾路徑</param>
        /// <returns>回傳型態:bool</returns>
        private bool DirectoryExists(string DirectoryPath)
        {
            try
            {
                return System.IO.Directory.Exists(DirectoryPath);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #region Helper
        public static class Helper
        {
            /// <summary>
            /// Sorts array[left..right], both ends inclusive, in ascending order. It partitions
            /// around the middle element and recurses into both parts. For example, {3, 1, 2} with
            /// bounds 0 and 2 takes pivot 1 and swaps 3 with 1, then sorts {3, 2} to give {1, 2,
            /// 3}. Bounds must lie inside the array: an empty array called with 0 and -1 still
            /// reads array[0] and throws.
            /// </summary>
            public static void QuickSort<T>(ref T[] array, int left, int right) where T : IComparable<T>
            {
                int i = left;
                int j = right;
                T w = array[(left + right) / 2];
                while (i <= j)
                {
                    while (array[i].CompareTo(w) < 0) i++;
                    while (array[j].CompareTo(w) > 0) j--;
                    // Each swap moves both cursors past the pair, so elements equal to the pivot
                    // are split between the parts and the loop always advances.
                    if (i <= j) Swap(ref array[i++], ref array[j--]);
                }
                if (j > left) QuickSort(ref array, left, j);
                if (i < right) QuickSort(ref array, i, right);
            }

            /// <summary>
            /// Exchanges the two variables through a temporary.
            /// </summary>
            public static void Swap<T>(ref T a, ref T b)
            {
                T tmp = a;
                a = b;
                b = tmp;
            }
        }
        #endregion
    }
    #endregion
}
