/*
 * Builds a singleton table of AnimalEx entries from the XML animal nodes under the config root,
 * which ConfigManager passes to Parse. Attributes are read by position rather than by name, so
 * their order in the XML must match the indexes used here. While reading, it counts type 1 entries
 * into LandTotal and type 2 entries into OceanTotal. Lookups then go through ANIMALTOTAL, either
 * by key or by scanning its values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class AnimalExConfig : SingletonBase<AnimalExConfig>
{

    public Dictionary<uint, AnimalEx> ANIMALTOTAL;
    /// <summary>
    /// Parse does not reset these counters, so a second Parse adds to the earlier counts.
    /// </summary>
    public int LandTotal = 0, OceanTotal = 0;
    public AnimalExConfig() : base()
    {}

    public void Parse(XmlNode node)
    {
        // Replaced on each Parse. A duplicate ID within one file makes Add throw.
        ANIMALTOTAL = new Dictionary<uint, AnimalEx>();
        XmlNodeList roots = node.SelectNodes("animal");
        CheckAnimal(roots);
    }

    private void CheckAnimal(XmlNodeList nodes)
    {
        for (int i = 0; i < nodes.Count; i++)
        {
            AnimalEx _ins = new AnimalEx();
            XmlNode _root = nodes[i];
            // Attributes 0 to 8 hold ID, head icon, type, name, four speeds and a time, in that
            // order.
            _ins.ID = UInt32.Parse(_root.Attributes[0].Value);
            _ins.HeadIcon = UInt32.Parse(_root.Attributes[1].Value);
            _ins.Type = UInt32.Parse(_root.Attributes[2].Value);
            if (_ins.Type == 1)
                LandTotal++;
            else if (_ins.Type == 2)
                OceanTotal++;
            _ins.Name = _root.Attributes[3].Value;
            // InvariantCulture makes "1.5" parse the same way under any system locale.
            _ins.Speed1 = float.Parse(_root.Attributes[4].Value, CultureInfo.InvariantCulture);
            _ins.Speed2 = float.Parse(_root.Attributes[5].Value, CultureInfo.InvariantCulture);
            _ins.Speed3 = float.Parse(_root.Attributes[6].Value, CultureInfo.InvariantCulture);
            _ins.Speed4 = float.Parse(_root.Attributes[7].Value, CultureInfo.InvariantCulture);
            _ins.Time1 = float.Parse(_root.Attributes[8].Value, CultureInfo.InvariantCulture);
            // Each animal node needs tips and food children; if either is missing, the helpers
            // dereference null.
            CheckTips(_ins, _root.SelectSingleNode("tips"));
            CheckFood(_ins, _root.SelectSingleNode("food"));
            ANIMALTOTAL.Add(_ins.ID,_ins );
        }
    }

    private void CheckTips( AnimalEx _ins, XmlNode node)
    {
        // Only the first attribute of the tips node is read.
        _ins.Tips = node.Attributes[0].Value;
    }
    /// <summary>
    /// Compares each entry's ID, which equals its dictionary key, so this finds the same entry
    /// GetBy would. An unknown id returns 1.
    /// </summary>
    public UInt32 GetHeadIcon(UInt32 actorId)
    {
        foreach (var item in ANIMALTOTAL.Values)
        {
            if (item.ID == actorId)
            {
                return item.HeadIcon;
            }
        }

        return 1;
    }

    public UInt32 GetHeadIconType(UInt32 actorId)
    {
        foreach (var item in ANIMALTOTAL.Values)
        {
            if (item.ID == actorId)
            {
                // A stored Type 1 gives 0 and Type 2 gives 1. An unknown id also returns 0.
                return item.Type - 1;
            }
        }

        return 0;
    }

    private void CheckFood(AnimalEx _ins, XmlNode node)
    {
        _ins.FoodIcon = new List<uint>();
        string _foods = node.Attributes[0].Value;
        // Pieces containing '|' are skipped, so "3,4|5,6" gives [3, 6]. Every other piece must
        // parse as uint.
        foreach (var Id in _foods.Split(','))
        {
            if (!Id.Contains("|"))
            {
                _ins.FoodIcon.Add(uint.Parse(Id));
            }
        }
    }

    public AnimalEx GetBy(uint ID)
    {
        if (ANIMALTOTAL.ContainsKey(ID))
        {
            return ANIMALTOTAL[ID];
        }
        return null;
    }
}

/// <summary>
/// Plain data for one animal. CheckAnimal fills every field except Present, CanHave, Have, Speed5
/// and levelDef, which it leaves at their defaults.
/// </summary>
public class AnimalEx
{
    public bool Present = false;
    public bool CanHave = false;
    public bool Have = false;
    #region 初始化
    public UInt32 ID;
    public UInt32 HeadIcon;
    public UInt32 Type;
    public String Name;
    public float Speed1;
    public float Speed2;
    public float Speed3;
    public float Speed4;
    public float Speed5;
    public float Time1;
    public String Tips;
    public List<UInt32> FoodIcon;
    LevelDef levelDef;
    #endregion
}
