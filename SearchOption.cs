/*
 * Keeps search settings for each serial port in memory and stores them in an XML file. The
 * SearchPort tree is plain serializable data whose public fields become XML elements, with Port as
 * an attribute. SearchOptionHelper holds one shared SearchOptions: Init must run first, since it
 * creates the port list and, when the file exists, replaces the whole object with the file's
 * contents. GetSearchOptions reads from that cache, while SaveSearchPortOptions updates it and
 * rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace LANNOTRA
{
    public class SearchOptions
    {
        /// <summary>
        /// Holds one entry per port once saved through SearchOptionHelper; null until Init assigns
        /// it.
        /// </summary>
        public List<SearchPort> COM;
        public SearchOptions() { }
    }

    public class SearchPort
    {

        /// <summary>
        /// Written as an XML attribute of the entry rather than as a child element;
        /// GetSearchOptions compares it with the requested port.
        /// </summary>
        [XmlAttributeAttribute()]
        public decimal Port;


        /// <summary>
        /// This attribute applies only to Start; the fields below use the default element mapping.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public decimal Start = 0;

        /// <summary>
        /// Start, End and Timeout are 0, 10 and 300 for a new entry or when the XML omits them.
        /// </summary>
        public decimal End = 10;
        public decimal Timeout = 300;
        public bool needRUAddress = false;

        /// <summary>
        /// Each group holds independent flags, so several choices in one group may be true at once.
        /// </summary>
        public _Baudrate Baudrate = new _Baudrate();
        public _Checksum Checksum = new _Checksum();
        public _Protocol Protocol = new _Protocol();
        public _DataFormat DataFormat = new _DataFormat();
    }

    public class _Baudrate
    {
        /// <summary>
        /// One flag per rate, matching the rates SearchInfo.Load decodes; 115200 and 9600 are on by
        /// default.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public bool B115200 = true;
        public bool B57600 = false;
        public bool B38400 = false;
        public bool B19200 = false;
        public bool B9600 = true;
        public bool B4800 = false;
        public bool B2400 = false;
        public bool B1200 = false;
    }
    public class _Checksum
    {
        /// <summary>
        /// Enable and Disable are separate flags and may both be true.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public bool Enable = false;
        public bool Disable = true;
    }
    public class _Protocol
    {
        /// <summary>
        /// DCON and RTU are on by default, ASCII off.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public bool DCON = true;
        public bool RTU = true;
        public bool ASCII = false;
    }
    public class _DataFormat
    {
        /// <summary>
        /// Only N81 is on by default; the names match the parity, data bit and stop bit formats
        /// SearchInfo.Load decodes.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public bool N81 = true;
        public bool N82 = false;
        public bool E81 = false;
        public bool O81 = false;
    }


    public static class SearchOptionHelper
    {

        /// <summary>
        /// Evaluated once when the class is first used, so a later change to gPath.searchOptionPath
        /// does not move the file.
        /// </summary>
        private static string filePathName = gPath.searchOptionPath + "SearchOption.xml";
        /// <summary>
        /// Its COM list is null until Init runs, so GetSearchOptions, and SaveSearchPortOptions
        /// with a non-null argument, throw if called earlier.
        /// </summary>
        private static SearchOptions gOptions = new SearchOptions();

        /// <summary>
        /// Initialise the module's options
        /// </summary>
        public static void Init()
        {
            gOptions.COM = new List<SearchPort>();
            // With no file the list stays empty and every port falls back to defaults.
            if (File.Exists(filePathName)) LoadOptions();
        }

        public static SearchPort GetSearchOptions(int port)
        {
            // A port with no entry gets a fresh default SearchPort whose Port is 0, not the
            // requested number. A found entry is the cached object itself, so changes to it show
            // in later calls and are written by the next save.
            SearchPort ret = new SearchPort();
            foreach (SearchPort comObj in gOptions.COM)
            {
                // Returns the entry for the port; saving a port replaces its earlier entry.
                if (comObj.Port == (decimal)port)
                {
                    ret = comObj;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Save Options to the Xmlfile.
        /// </summary>
        public static bool SaveSearchPortOptions(SearchPort comObj)
        {
            // A null argument returns false before anything is written.
            XmlSerializer xml = new XmlSerializer(typeof(SearchOptions));
            if (comObj != null)
            {
                // Replaces an earlier entry for the same port, so the file holds one per port.
                gOptions.COM.RemoveAll(c => c.Port == comObj.Port);
                gOptions.COM.Add(comObj);
            }
            else return false;
            // Serializes every cached port, not only the one passed in. The file is opened outside
            // the try, so failures there propagate; only an IOException while writing returns
            // false.
            TextWriter tw = new StreamWriter(filePathName);
            try
            {
                xml.Serialize(tw, gOptions);
                tw.Close();
                return true;
            }
            catch (IOException)
            {
                return false;
            }

        }

        /// <summary>
        /// For Test to reading the xml file 
        /// </summary>
        private static void LoadOptions()
        {
            // Replaces gOptions with the deserialized object, then prints each port's values to
            // the console.
            XmlSerializer xml = new XmlSerializer(typeof(SearchOptions));
            // Unknown XML nodes and attributes are printed and skipped rather than ending the
            // load.
            xml.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            xml.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            FileStream str = new FileStream(filePathName, FileMode.Open);
            gOptions = (SearchOptions)xml.Deserialize(str);
            str.Close();

            if (gOptions.COM.Count > 0)
            {
                foreach (SearchPort comObj in gOptions.COM)
                {
                    System.Console.WriteLine("Comport: " + comObj.Port);
                    System.Console.WriteLine("Start: " + comObj.Start);
                    System.Console.WriteLine("End: " + comObj.End);
                    System.Console.WriteLine("Timeout: " + comObj.Timeout);
                    System.Console.WriteLine("RU_Address:" + comObj.needRUAddress);

                    System.Console.WriteLine("Checksum Enable: " + comObj.Checksum.Enable);
                    System.Console.WriteLine("Checksum Disable: " + comObj.Checksum.Disable);

                    System.Console.WriteLine("B115200: " + comObj.Baudrate.B115200);
                    System.Console.WriteLine("B57600: " + comObj.Baudrate.B57600);
                    System.Console.WriteLine("B38400: " + comObj.Baudrate.B38400);
                    System.Console.WriteLine("B19200: " + comObj.Baudrate.B19200);
                    System.Console.WriteLine("B9600: " + comObj.Baudrate.B9600);
                    System.Console.WriteLine("B4800: " + comObj.Baudrate.B4800);
                    System.Console.WriteLine("B1200: " + comObj.Baudrate.B1200);

                    System.Console.WriteLine("DCON:" + comObj.Protocol.DCON);
                    System.Console.WriteLine("RTU:" + comObj.Protocol.RTU);
                    System.Console.WriteLine("ASCII:" + comObj.Protocol.ASCII);

                    System.Console.WriteLine("N81:" + comObj.DataFormat.N81);
                    System.Console.WriteLine("N82:" + comObj.DataFormat.N82);
                    System.Console.WriteLine("E81:" + comObj.DataFormat.E81);
                    System.Console.WriteLine("O81:" + comObj.DataFormat.O81);
                }
            }
        }
        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            Console.WriteLine("Unknown Node:" + e.Name + "\t" + e.Text);
        }

        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            Console.WriteLine("Unknown attribute " +
            attr.Name + "='" + attr.Value + "'");
        }
    }
}
