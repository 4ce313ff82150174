/*
 * Reads a text file of device records, one semicolon-separated line per device, into CIO objects,
 * and writes the lines back out. Load keeps each raw line in ioInfoList and a parsed record in
 * fileIOList. Save writes only the raw lines, so changes made to the parsed records are not
 * written. Load resets fileIOList but not ioInfoList, so after two loads Save writes the lines of
 * both files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace LANNOTRA
{
    public class SearchInfo
    {
        /// <summary>
        /// Parsed records, rebuilt from scratch by each Load.
        /// </summary>
        public List<CIO> fileIOList = new List<CIO>();
        /// <summary>
        /// Raw lines exactly as read; Save writes these back in the same order.
        /// </summary>
        public List<string> ioInfoList = new List<string>();
        public SearchInfo()
        {
            ioInfoList = new List<string>();
            fileIOList = new List<CIO>();
        }

        /// <summary>
        /// Load the data from the file.
        /// </summary>
        /// <param name="path">The file path</param>
        /// <returns>Indicate if the file can be accessed.</returns>
        public bool Load(String path)
        {
            // Returns false without reading when the file is missing. Otherwise each line yields
            // one CIO, in file order, and a line whose fields cannot be parsed throws out of Load.
            fileIOList = new List<CIO>();
            if (FileUtil.IsFileExist(path) == true)
            {
                // Encoding.Default matches the encoding Save writes with.
                StreamReader file = new StreamReader(path, Encoding.Default);
                while (!file.EndOfStream)
                {
                    string s = file.ReadLine();
                    ioInfoList.Add(s);
                    // Fields by index: 0 port, 1 model (its ID, then ':' and the channel counts), 2 slot or address, 3 baud rate, 4
                    // checksum, 5 data format, 7 protocol and description, 8 firmware. A line with fewer than
                    // eight fields throws here or below.
                    string[] s1 = s.Split(';');
                    CIO ioRecord = new CIO();
                    ioRecord.isRemote = false;
                    // Drops the first three characters of the port field and parses the rest, so
                    // "COM12" gives 12.
                    ioRecord.usePort = Convert.ToInt16(s1[0].Substring(3));
                    string name = s1[1].Split(':')[0];
                    // A leading '-' marks a name with a bracketed suffix; each branch strips the
                    // '-' and the suffix to get the ID.
                    if (name.StartsWith("-", StringComparison.Ordinal))
                    {
                        if (name.IndexOf("(87K)") >= 0)
                        {
                            // "(87K)" is five characters, so Length - 6 removes it and the '-':
                            // "-87017(87K)" (11 chars) gives Substring(1, 5) = "87017".
                            ioRecord.module.moduleType = CIO.ModuleType.I_87KCard;
                            ioRecord.module.ID = name.Substring(1, name.Length - 6);
                        }
                        else if (name.IndexOf("(8K)") >= 0)
                        {
                            // "(8K)" is four characters, so "-8017(8K)" (9 chars) gives
                            // Substring(1, 4) = "8017".
                            ioRecord.module.moduleType = CIO.ModuleType.I_8KCard;
                            ioRecord.module.ID = name.Substring(1, name.Length - 5);
                        }
                        else
                        {
                            // Any other suffix is read as four characters with the slot digit
                            // second inside the brackets, so "-87017(S3)" gives slot 3 and ID
                            // "87017".
                            ioRecord.module.moduleType = CIO.ModuleType.RU_87;
                            ioRecord.module.ru87K = true;
                            string[] sa1 = name.Split('(');
                            ioRecord.slotLocate = Convert.ToInt16(sa1[1].Substring(1, 1));
                            ioRecord.module.ID = name.Substring(1, name.Length - 5);
                        }
                    }
                    else
                    {
                        switch (name)
                        {
                            case "RU-87P1":
                            case "RU-87P2":
                            case "RU-87P4":
                            case "RU-87P8":
                            case "ET-87P4":
                            case "ET-87P8":
                            case "USB-87P1":
                            case "USB-87P2":
                            case "USB-87P4":
                            case "USB-87P8":
                                string[] sa = name.Split('-');
                                // The slot count is the fourth character after the '-', so
                                // "RU-87P4" gives "87P4" and a count of 4.
                                short slotCount = Convert.ToInt16(sa[1].Substring(3, 1));
                                ioRecord.module.slotCount = slotCount;
                                break;
                        }
                        ioRecord.module.ID = name;
                    }
                    ioRecord.module.Aliases = ioRecord.module.ID;
                    // The module type set here replaces the one set from the name above. name
                    // still holds any leading '-', so only names beginning "87" become RU_87, and
                    // a name shorter than two characters throws.
                    if (s1[2].IndexOf("Slot") >= 0)
                    {
                        if (name.Substring(0, 2) == "87")
                        {
                            ioRecord.module.moduleType = CIO.ModuleType.RU_87;
                            ioRecord.netAddress = 0;
                        }
                        else
                        {
                            ioRecord.module.moduleType = CIO.ModuleType.Local;
                            ioRecord.netAddress = 0;
                        }
                        // Parses what follows "Slot", so "Slot3" gives 3.
                        ioRecord.slotLocate = Convert.ToInt16(s1[2].Substring(4));
                    }
                    else
                    {
                        // Without "Slot" the field is an address: the text before any '[' is
                        // parsed, so "5[...]" gives 5, and slotLocate -1 marks that there is no
                        // slot.
                        ioRecord.module.moduleType = CIO.ModuleType.RU_87;
                        ioRecord.slotLocate = -1;
                        string[] sa1 = s1[2].Split('[');
                        ioRecord.netAddress = Convert.ToInt16(sa1[0]);
                    }

                    // Maps rate text to a code, 115200 to 10 down to 1200 to 3; any other rate
                    // leaves useBaudrate as CIO set it.
                    if (s1[3] == "115200") ioRecord.useBaudrate = 10;
                    else if (s1[3] == "57600") ioRecord.useBaudrate = 9;
                    else if (s1[3] == "38400") ioRecord.useBaudrate = 8;
                    else if (s1[3] == "19200") ioRecord.useBaudrate = 7;
                    else if (s1[3] == "9600") ioRecord.useBaudrate = 6;
                    else if (s1[3] == "4800") ioRecord.useBaudrate = 5;
                    else if (s1[3] == "2400") ioRecord.useBaudrate = 4;
                    else if (s1[3] == "1200") ioRecord.useBaudrate = 3;

                    // Only the exact text "Enable" turns the checksum on.
                    if (s1[4] == "Enable") ioRecord.useChecksum = 1;
                    else ioRecord.useChecksum = 0;

                    string[] s2 = s1[5].Split(',');
                    // Parity codes are N 0, O 1, E 2, and parityIndex follows the order N81, N82,
                    // E81, O81; any other format leaves these fields as CIO set them.
                    if (s2.Length == 3)
                        switch (s1[5])
                        {
                            case "N,8,1":
                                ioRecord.useParity = 0; ioRecord.useDataBit = 8; ioRecord.useStopBit = 1; ioRecord.parityIndex = 0;
                                break;
                            case "N,8,2":
                                ioRecord.useParity = 0; ioRecord.useDataBit = 8; ioRecord.useStopBit = 2; ioRecord.parityIndex = 1;
                                break;
                            case "E,8,1":
                                ioRecord.useParity = 2; ioRecord.useDataBit = 8; ioRecord.useStopBit = 1; ioRecord.parityIndex = 2;
                                break;
                            case "O,8,1":
                                ioRecord.useParity = 1; ioRecord.useDataBit = 8; ioRecord.useStopBit = 1; ioRecord.parityIndex = 3;
                                break;
                        }
                    // The description is the text after the ']' and is kept only when the field
                    // contains exactly one ']'.
                    string[] s3 = s1[7].Split(']');
                    if (s3.Length == 2) ioRecord.module.ioDescr = s3[1];
                    // Protocol codes are DCON 0, Modbus RTU 1 and Modbus ASCII 3, tested in that
                    // order; text matching none leaves useProtocol unchanged.
                    if (s1[7].IndexOf("DCON") >= 0) ioRecord.useProtocol = 0;
                    else if (s1[7].IndexOf("Modbus RTU") >= 0) ioRecord.useProtocol = 1;
                    else if (s1[7].IndexOf("Modbus ASCII") >= 0) ioRecord.useProtocol = 3;
                    // Firmware is optional and read only when a ninth field exists.
                    if (s1.Length > 8) ioRecord.module.Firmware = s1[8];
                    fileIOList.Add(ioRecord);
                }
                file.Close();
                return true;
            }
            else return false;

        }

        /// <summary>
        /// Save the data to the file
        /// </summary>
        /// <param name="path">The file's path</param>
        /// <returns>Indicate if the file can be accessed.</returns>
        public bool Save(String path)
        {
            bool result = false;
            // With no lines loaded, returns false without creating or touching the file; otherwise
            // the file is overwritten, not appended to.
            if (ioInfoList.Count > 0)
            {
                StreamWriter file = new StreamWriter(path, false, Encoding.Default);
                foreach (string line in ioInfoList)
                {
                    file.WriteLine(line);
                }
                file.Close();
                return true;
            }
            return result;
        }
    }
}
