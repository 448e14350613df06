/// <summary>
/// Builds Resources-relative paths by prefixing a folder name to an asset name.
/// </summary>
public static class AssetPathUtil
{
    public const string XML_SUFFIX = ".xml";
    public const string BYTES_SUFFIX = ".bytes";
    public const string configPath = "Config/";

    /// <summary>
    /// No suffix is appended: "rules" becomes "Config/rules".
    /// </summary>
    public static string GetXML(string name)
    {
        return configPath + name;
    }

    public static string GetUI(string name)
    {
        return "UI/" + name;
    }

    public static string GetModel(string name)
    {
        return "Model/" + name;
    }

    public static string GetEffectPath(string name)
    {
        return "Effect/" + name;
    }

    public static string GetEmo(string name)
    {
        return "Emo/" + name;
    }

    public static string GetPrefab(string name)
    {
        return "Prefab/" + name;
    }
}
