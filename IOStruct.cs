using System;

namespace LANNOTRA
{
/// <summary>
/// IOStruct parameters from list group
/// </summary>
public class IOStruct : System.Collections.CollectionBase
{
    /// <summary>
    /// Module ID
    /// </summary>
    public String ID = String.Empty;

    /// <summary>
    /// Module Alias ID
    /// </summary>
    public string Aliases = string.Empty;

    /// <summary>
    /// change firmware ID
    /// </summary>
    public String reName = String.Empty;

    /// <summary>
    /// errorONID = "True"
    /// </summary>
    public String errID = String.Empty;

    /// <summary>
    /// Module Firmware
    /// </summary>
    public String Firmware;

    /// <summary>
    /// Parent Firmware fromXM configfile "ParentFirmware"
    /// </summary>
    public String ParentFirmware;

    /// <summary>
    /// Module Protocol, M/D/U, NUPORT DCON Modbus...
    /// </summary>
    public Int16 supportedProtocol;

    /// <summary>
    /// Module servie count
    /// </summary>
    public Int16 serviceCnt;

    /// <summary>
    /// Channel counts start at 0. piPattern, aiPattern, aoPattern and slotStatus start null.
    /// alarmDotPoint has 32 slots, but each holds null until an alarmWPoint is stored.
    /// </summary>
    public short diCh;
    public short doCh;
    public short aiCh;
    public short aoCh;
    public short cfCh;
    public short pwmCh;

    /// <summary>
    /// digital output pattern
    /// </summary>
    public DOPattern doPattern;
    
    /// <summary>
    /// Pluse input pattern setting
    /// </summary>
    public PIChPattern[] piPattern;

    /// <summary>
    /// analog input pattern setting
    /// </summary>
    public AIChPattern[] aiPattern;

    /// <summary>
    /// analog output pattern setting
    /// </summary>
    public AOChPattern[] aoPattern;

    /// <summary>
    /// use Data format:FF , 2C ,2E
    /// =1 is use LANNOTRA format
    /// =0 is not , Modbus format
    /// =-1 not use format 2
    /// </summary>
    public short useDataFormat;

    /// <summary>
    /// Alarm digit point number
    /// </summary>
    public alarmWPoint[] alarmDotPoint = new alarmWPoint[32];

    /// <summary>
    /// wdt is feature, Board have WDT register
    /// True/False
    /// </summary>
    public Boolean hasWDT = false;

    /// <summary>
    /// wdtTimeout =0.4 ~ 255.0 unit : 0.1 sec; fixed resolution = 0.1 sec
    /// </summary>
    public float wdtTimeout = 255.0f;

    /// <summary>
    /// wdtEnable = True/False
    /// g_aIOModuleConfiger.iIDArray[idOffset].cWDTEnable;
    /// </summary>
    public Boolean wdtEnable = false;

    /// <summary>
    /// wdtOverwrite = True/False
    /// </summary>
    public Boolean wdtOverwrite = false;
    
    /// <summary>
    /// autoConfig= true/False
    /// </summary>
    public Boolean autoConfig = false;

    /// <summary>
    /// boolean ru87K = false;
    /// </summary>
    public Boolean ru87K = false;

    /// <summary>
    /// boolean
    /// </summary>
    public Boolean dconMCU = false;

    //dcon Miscellaneous Configuation
    // 1.Dcon_Protocol,  "NoChecksum_baudrate*10_0000,checksum_baudrate*10_0001"
    // 2.Dcon_Event_Stamp ,  "disable_0000, enable_0001"
    // 3.Dcon_COUNTER , 16 bit Rollover_0000, 16bit_protect _0001, 32Biit_counter_0101
    // 4.Dcon_Cold_Start	, "Disable_0000, Enable_0001"
    // 5.Digital_Input_Filter	, "Debaunce_00, 50ms_01, 3ms_02, 10ms_03"
    // 6.8KL_Scan_Station	, "End_Station_0x00"
    // 7.Digital_Input_Active	, "HighActive_00, LowActive_01"
    // 8.Protocol_Mode	, "i7017Z_800, i7017Z_1650"
    public bool remote8K = false;//>>> if is remote8K, not with parameters filter/activeLevel
    /// <summary>
    /// specialVer starts at 0, and both DI flags start false.
    /// </summary>
    public Int16 specialVer = 0;
    public Boolean hasDIFilter = false;
    public Boolean hasDIActive = false;
    /// <summary>
    /// Eight zero bytes from the start, so indexes 0 to 7 can be read without a null check.
    /// </summary>
    public byte[] dioConfig = new byte[8];

    /// <summary>
    /// Both support flags start false.
    /// </summary>
    public bool support32BitDICounter = false;
    public bool supportRU = false;

    /// <summary>
    /// sub com flag
    /// </summary>
    public Boolean subCOMFlag = false;

    /// <summary>
    /// sub com index
    /// </summary>
    public int subCOMIndex = -1;

    /// <summary>
    /// Module have Find/ID change a full name
    /// </summary>
    public String ioDescr = String.Empty;

    /// <summary>
    /// Module type dll name
    /// </summary>
    public String moduleDLL = String.Empty;

    /// <summary>
    /// In ConfigProvider/IODLL namespace of the module
    /// </summary>
    public String moduleNameSpace = String.Empty;

    /// <summary>
    /// In ConfigProvider/IODLL class of the module
    /// </summary>
    public String moduleClass = String.Empty;

    /// <summary>
    /// Hardware firmware version 11 (w.x.y.z)
    /// </summary>
    public Int32 hVersion = 0;

    /// <summary>
    /// Setting a flag can banding a module configuration and ini file,
    /// Map a different ini setting
    /// </summary>
    public Int16 moduleType = -1 ;

    /// <summary>
    /// Firmware version that was defined in the the XML Configuration file
    /// </summary>
    public string configFirmware = String.Empty;

    /// <summary>
    /// Hardware version that was defined in the the XML Configuration file
    /// </summary>
    public Int32 configHVer = 0;

    /// <summary>
    /// Starts empty, not null.
    /// </summary>
    public string searchedIDResult = String.Empty;


    //-------------------------BP-9K----------------------------
    /// <summary>
    /// Slot counter on Backplane 04;07;12
    /// </summary>
    public Int16 slotCount;

    /// <summary>
    /// Slot Status packed from 0-3 section includes module types
    /// bin 3210=0000, Module = 0; bin 3210=0001, Module = 1 ; bin 3210=0100, Module = 4
    /// x1 x0 x2 x3, enum e.g. 4 slot:  bin 1011 = {1,u,3,2}  ,bin 1101 = {1,0,u,2}
    /// </summary>
    
    public Int16[] slotStatus;
    /// <summary>
    /// Starts at 0, like slotCount.
    /// </summary>
    public Int16 defaultDIActive;
    //-----------------------end of BP-9K-----------------
    public CmdStruct cmdList = new CmdStruct();

    /// <summary>
    /// Starts false. cmdList is created per instance, so it is never null unless replaced.
    /// </summary>
    public bool hasHardwareConfig = false;
}
}
