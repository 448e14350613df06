/// <summary>
/// Holds one qq entry read by QQConfig from its index, num, key and state attributes.
/// </summary>
public class QQDef
{
    public int index;
    public uint num;
    public string key;
    public int state;
}
