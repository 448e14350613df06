/*
 * Loads every game configuration table at startup and hands each one to its parser. When asset
 * bundles are in use, Setup first preloads the bundles for the named XML files and the map files,
 * then continues in OnXMLConfigLoadComplete; otherwise it calls that method directly. That method
 * parses the XML tables one after another in a fixed order. It then requests six binary tables
 * through GetBinaryResource, each with its own callback. COMPLETE is raised on the shared
 * dispatcher only from the Daily callback; nothing counts the other binary callbacks.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class ConfigManager
{
    /// <summary>
    /// Map ids whose XML files are both preloaded and parsed, so the two loops over this list must
    /// stay in step.
    /// </summary>
    private static List<string> _mapList = new List<string>()
    {
        "1001",
        "1002",
        "1003",
        "1004",
        "1005",
        "1006",
        "1007",
        "1008",
        "1009",
        "1010",
        "1101",
        "1201",
    };

    /// <summary>
    /// Filled only in asset bundle mode, as the list of bundle names handed to Preload.
    /// </summary>
    private static List<string> _loadList;
    /// <summary>
    /// One static dispatcher shared by every listener of this class.
    /// </summary>
    private static EventDispatcher _eventDispatcher = new EventDispatcher();

    public static void Setup()
    {
        if (Global.IsUseAB)
        {
            _loadList = new List<string>();
            // Each name here must match a name read back in OnXMLConfigLoadComplete. A file left
            // out is not preloaded before GetResource asks for it in bundle mode.
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("LanguageConfig")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("NameConfig")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("locationcfg")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("dirtywordconfig")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("level")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("animal")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("animalEx")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("layer")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("game")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("food")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("shop")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("rules")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("sign")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("rank")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("teamname")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("qq")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("mapUnlock")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("Vehicle")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("VehicleDesc")));
            _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML("survive")));

            foreach (string mapId in _mapList) 
            {
                _loadList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetXML(mapId)));
            }

            // Parsing starts only in the callback, after all listed bundles have been preloaded.
            ResourceManager.Preload(_loadList, OnXMLConfigLoadComplete);
        }
        else 
        {
            // Without bundles, resources are read directly, so parsing starts at once.
            OnXMLConfigLoadComplete();
        }
    }

    private static void OnXMLConfigLoadComplete() 
    {
        // Each handler receives the object GetResource returns and casts it itself.
        OnLangeuageLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("LanguageConfig")));
        OnNameConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("NameConfig")));
        OnLocationConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("locationcfg")));
        OnDirtyWordConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("dirtywordconfig")));
        OnLevelConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("level")));
        OnPetConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("animal")));
        OnAnimalExConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("animalEx")));
        OnLayerConfigLoadCompete(ResourceManager.GetResource(AssetPathUtil.GetXML("layer")));
        OnGameConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("game")));
        OnFoodConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("food")));
        OnShopItemConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("shop")));
        OnRulesConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("rules")));
        OnSignItemConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("sign")));
        OnRankConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("rank")));
        OnTeamConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("teamname")));
        OnQQConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("qq")));
        OnMapUnlockConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("mapUnlock")));
        OnVehicleConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("Vehicle")));
        OnVehicleDescConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("VehicleDesc")));
        OnSurviveConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML("survive")));

        foreach (string mapId in _mapList) 
        {
            OnMapConfigLoadComplete(ResourceManager.GetResource(AssetPathUtil.GetXML(mapId)));
        }

        // Binary tables are addressed as configPath + name + BYTES_SUFFIX, not through GetXML, and
        // are not part of the preload list.
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "item" + AssetPathUtil.BYTES_SUFFIX, OnItemConfigLoadComplete);
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "vehicle" + AssetPathUtil.BYTES_SUFFIX, OnVehicleBytesLoadComplete);
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "RankStar" + AssetPathUtil.BYTES_SUFFIX, OnRankStarConfigLoadComplete);
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "Skill" + AssetPathUtil.BYTES_SUFFIX, OnSkillConfigLoadComplete);
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "Activity" + AssetPathUtil.BYTES_SUFFIX, OnActivityConfigLoadComplete);
        // Requested last; its callback is the one that raises COMPLETE.
        ResourceManager.GetBinaryResource(AssetPathUtil.configPath + "Daily" + AssetPathUtil.BYTES_SUFFIX, OnDailyConfigLoadComplete);
    }

    private static void OnSurviveConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        // Passes "config" explicitly, unlike the four handlers that rely on the default root name
        // "Config". XPath names are case sensitive.
        SurviveConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnVehicleDescConfigLoadComplete(object content)
    {
        // The description file is stored as plain text from ToString, not parsed as XML.
        VehicleConfig.vehicleDesc = content.ToString();
    }

    private static void OnVehicleBytesLoadComplete(object content)
    {
        // Vehicle data comes from both an XML file and a bytes file, and each reaches its own
        // VehicleConfig.Parse overload.
        VehicleConfig.Parse(content as byte[]);
    }

    private static void OnItemConfigLoadComplete(object content) 
    {
        ItemConf.Parse(content as byte[]);
    }

    private static void OnVehicleConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        VehicleConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnMapUnlockConfigLoadComplete(object content) 
    {
        TextAsset xmlAsset = content as TextAsset;
        MapUnlockConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnQQConfigLoadComplete(object content) 
    {
        TextAsset xmlAsset = content as TextAsset;
        QQConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnTeamConfigLoadComplete(object content) 
    {
        TextAsset xmlAsset = content as TextAsset;
        TeamConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnRankStarConfigLoadComplete(object obj)
    {
        RankConf.Parse(obj as byte[]);
    }

    private static void OnRankConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        RankConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    /// <summary>
    /// Public pass-through, so callers can reach the RankStar table without going through RankConf.
    /// </summary>
    public static RankStarDef GetRankConf(int lv)
    {
        return RankConf.GetRankConf(lv);
    }

    private static void OnSignItemConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        // SignConfig and MapConfig take the raw XML text rather than a parsed node.
        SignConfig.Instance.Setup(xmlAsset.text);
    }

    private static void OnMapConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        // Called once per entry in _mapList, so MapConfig.Parse runs once per map file.
        MapConfig.Parse(xmlAsset.text);
    }

    private static void OnLangeuageLoadComplete(object content) 
    {
        TextAsset xmlAsset = content as TextAsset;
        // No root name is given, so the default "Config" is used.
        LanguageConfig.Parse(LoadXml(xmlAsset));
    }

    private static void OnNameConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        NameConfig.Parse(LoadXml(xmlAsset));
    }

    private static void OnLocationConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        // LocationConfig and AnimalExConfig are reached through their Ins instances rather than
        // static Parse methods.
        LocationConfig.Ins.Parse(LoadXml(xmlAsset));
    }

    private static void OnDirtyWordConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        DirtyWordConfig.Parse(LoadXml(xmlAsset));
    }

    private static void OnLevelConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        LevelConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnLayerConfigLoadCompete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        LayerConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnPetConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        PetConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnAnimalExConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        AnimalExConfig.Ins.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnGameConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        GameConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnFoodConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        FoodConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnShopItemConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        ShopItemConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnRulesConfigLoadComplete(object content)
    {
        TextAsset xmlAsset = content as TextAsset;
        RulesConfig.Parse(LoadXml(xmlAsset, "config"));
    }

    private static void OnSkillConfigLoadComplete(object content)
    {
        SkillConfig.Parse(content as byte[]);
    }

    private static void OnActivityConfigLoadComplete(object content)
    {
        ActivityConfig.Parse(content as byte[]);
    }

    private static void OnDailyConfigLoadComplete(object content)
    {
        DailyConfig.Parse(content as byte[]);

        // Raised with null data once the Daily table is parsed.
        _eventDispatcher.DispatchEvent(BaseEvent.COMPLETE, null);
    }

    /// <summary>
    /// Loads the asset text into an XmlDocument and returns the node named nodeName. A parse error,
    /// or a null asset whose text access throws inside the try, is only logged. In that case the
    /// document stays empty and the method returns null, which the caller's parser then receives.
    /// </summary>
    private static XmlNode LoadXml(TextAsset xmlAsset, string nodeName = "Config")
    {
        XmlDocument XmlDoc = new XmlDocument();
        try
        {
            XmlDoc.LoadXml(xmlAsset.text);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        XmlNode root = XmlDoc.SelectSingleNode(nodeName);
        return root;
    }

    /// <summary>
    /// These three methods forward to the shared dispatcher, which is how callers wait for
    /// COMPLETE.
    /// </summary>
    public static bool HasEventListener(string type)
    {
        return _eventDispatcher.HasEventListener(type);
    }

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _eventDispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _eventDispatcher.RemoveEventListener(type, listener);
    }
}
