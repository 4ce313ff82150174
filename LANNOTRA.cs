using System;
using System.IO.Ports;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Reflection;
using System.Collections.Generic;

namespace LANNOTRA
{
    #region data conversion tool
    /// <summary>
    /// Data conversion tool
    /// </summary>
    public static partial class DCONDatabase
    {
        /// <summary>
        /// To convert firmware formatted with comma to double byte data type
        /// </summary>
        /// <param name="firm">
        /// firm format contains character '.' or ",".</param>
        /// <returns>
        /// formated to little endian firmware version
        /// </returns>
        public static Int32 ToFirmware(String firm)
        {
            // Every failure, including a null input, ends in the catch and yields 0, so 0 also
            // stands for text that did not parse.
            try
            {

                // Text with neither '.' nor ',' is read whole as hex, so "12" gives 18, not 12.
                String STest = String.Empty;
                // space, '.', ',', other delimiter
                if (firm.IndexOf(".") < 0 && firm.IndexOf(",") < 0) return Convert.ToInt32(firm, 16);
                
                string s0 = null;
                string s1 = null;

                // The test is > 0, not >= 0. A '.' in the first position skips this branch and the
                // text is split on ',' instead, where a missing ',' leaves one part and gives 0.
                if (firm.IndexOf(".") > 0)
                {
                    // Only the first two parts are used, so "1.2.3" reads as "1.2".
                    String[] s = firm.Split('.');
                    for (int i = 0; i < 2; i++)
                        switch (i)
                        {
                            case 0:
                                s0 = s[0];
                                break;
                            case 1:
                                s1 = s[1];
                                break;
                        }
                    // High part times 256 plus low part, both hex: "1.2" gives 258 and "A.10"
                    // gives 2576. A low part above FF runs into the high byte, so "1.100" and
                    // "2.0" both give 512.
                    return (Convert.ToInt32(s0, 16) * 256) + Convert.ToInt32(s1, 16);
                }

                // Reached for comma input such as "1,2", which gives 258 like "1.2".
                String[] t = firm.Split(',');
                for (int i = 0; i < 2; i++)
                    switch (i)
                    {
                        case 0:
                            s0 = t[0];
                            break;
                        case 1:
                            s1 = t[1];
                            break;
                    }
                return (Convert.ToInt32(s0, 16) * 256) + Convert.ToInt32(s1, 16);

            }
            catch (Exception ex)
            {
                return 0;
            }

        }//---------------end of toFirm-----------

    }//<---------------end of class DCONDatabase
    #endregion

    /// <summary>
    /// test of COM port uage status
    /// </summary>
    public class pacCOM
    {
        /// <summary>
        /// the path if initialized from registry
        /// </summary>
        public string comPath;

        /// <summary>
        /// internal name of port
        /// </summary>
        public string portName;
        public short portNum;

        //BK-6232_TCP的起始Slot
        public short startSlot = -1;

        //BK-6232_TCP的結束Slot
        public short endSlot = -1;

        //是否是虛擬連接用的COM
        public bool isBackplaneCOM = false;

        // Comport用作送值給 PCI-1601
        public bool xVBoard = false;
    }

    #region Auto configuration command structure
    /// <summary>
    /// Every list starts empty, never null, so entries can be added without a check.
    /// </summary>
    public class AutoConfigStruct
    {
        /// <summary>
        /// ConfigID and ScanedID start empty and SlotStatus starts at 0.
        /// </summary>
        public string ConfigID = string.Empty;
        public string ScanedID = string.Empty;
        public short SlotStatus = 0;

        /// <summary>
        /// CmdType       ConfigCmd       ConfigDescrName    
        /// GETCONFIG      #CC             Range
        /// GETCONFIG      %CCCCNNFF       Baudrate
        /// SETCONFIG      !CCCC           InputRange
        /// RESTORECONFIG  CO              CheckSum
        /// RESTORECONFIG  BU              FWReset
        /// </summary>
        public List<string> ConfigCmd = new List<string>();

        /// <summary>
        /// Every board response executed command
        /// </summary>
        public List<string> DebugCmd = new List<string>();

        /// <summary>
        /// Every board response command
        /// </summary>
        public List<string> DebugRec = new List<string>();

        /// <summary>
        /// if command executed success  = 0 ,restoreconfig command
        /// </summary>
        public List<Int16> CmdExecuteStatus = new List<Int16>();

        /// <summary>
        /// Address be changed to readable string
        ///        ConfigEvent      Descritpion
        ///        GETCONFIG        Range
        ///        GETCONFIG        Baudrate
        ///        GETCONFIG        CheckSum
        ///        GETCONFIG        ComAddress
        ///        SETCONFIG        Range
        ///        RESTORECONFIG    CheckSum
        ///        RESTORECONFIG    FirmwareRese
        ///        
        /// </summary>
        public List<string> ConfigDescrName = new List<string>();

        public List<string> ConfigDescr = new List<string>();
        /// <summary>
        /// Restore Configuration Command type
        /// </summary>
        public List<string> CmdType = new List<string>();
    }

    #endregion

    public static class IOModule
    {

        #region version and name handlers

        
        // version & name can not be changed from outside.
        public static string GetVersion()
        {
            // Reads the assembly that holds this class on every call and formats it as
            // Version.ToString does, in four dot-separated parts.
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName asmN = asm.GetName();
            return asmN.Version.ToString();

        }

        #endregion

        #region version and name handlers

        /// <summary>
        /// Static initializers run top to bottom. assem must stay above assemN, and assemN above
        /// the two strings, or they read null and the type fails to load with a
        /// TypeInitializationException.
        /// </summary>
        private static System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
        private static System.Reflection.AssemblyName assemN = assem.GetName();
        /// <summary>
        /// Captured once, when the type is first used.
        /// </summary>
        public static String assemName = assemN.Name;
        public static String assemVer = assemN.Version.ToString();

        #endregion

    }

}
