namespace LANNOTRA
{
public class UDPInterface
{
    /// <summary>
    /// network adpater name
    /// </summary>
    public string AdapterName;
    public string MAC;
    public string IP;


    /// <summary>
    /// Stores the three strings as given, without parsing or checking them.
    /// </summary>
    public UDPInterface(string adapter, string macAddress, string ipAddress)
    {
        this.AdapterName = adapter;
        this.MAC = macAddress;
        this.IP = ipAddress;
    }
}//<---------------end of UDPInterface
}
