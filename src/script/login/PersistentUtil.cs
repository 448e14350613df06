/// <summary>
/// Holds constant keys and builds one shop tab key per kind; kind 3 gives shop_tab_3.
/// </summary>
public static class PersistentUtil
{
	public const string MAP_ENTER_KEY = "map_enter";
	public const string TEAM_BATTLE_OPEN_KEY = "team_battle_open";

	public static string GetShopTabKey(int kind)
	{
		return "shop_tab_" + kind;
	}
}
