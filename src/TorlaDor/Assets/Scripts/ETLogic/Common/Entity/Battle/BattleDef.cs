/*
 * Plain data holder for a battle's mode, name, map size, map id and ID lists.
 */
using System.Collections.Generic;

public class BattleDef
{
    public int mode;
    public string name;
    public uint width;
    public uint height;

    public uint mapid;
    public int mapType;
    /// <summary>
    /// The class creates no lists, so each list field stays null until assigned.
    /// </summary>
    public List<uint> landIDList;
    public List<string> breathidList;
    public List<string> radarIDList;
    public List<string> effLandIDList;
}
