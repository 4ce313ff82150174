/*
 * Typed list of ServiceCmd objects on CollectionBase, whose indexer casts stored items back to
 * ServiceCmd.
 */
namespace LANNOTRA
{
/// <summary>
/// Command collections
/// </summary>
public class CmdStruct : System.Collections.CollectionBase
{
    public int Add(ServiceCmd pI)
    {
        base.List.Add(pI);
        return base.Count;
    }

    /// <summary>
    /// Returns -1 and leaves the list unchanged when index is at or past Count; otherwise returns
    /// the count after removal.
    /// </summary>
    public int RemoveAt(int index)
    {
        if (index >= Count)
            return -1;
        base.List.RemoveAt(index);
        return Count;
    }

    public ServiceCmd this[int index]
    {
        get
        {
            return ((ServiceCmd)List[index]);
        }
        set
        {
            List[index] = value;
        }

    }

}//<-------------end of Class CmdStruct
}
