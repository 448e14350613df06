/*
 * Names atlas categories as string constants and turns a category into an asset bundle name by
 * prefixing it and lowercasing it.
 */
using System;

public class AtlasType
{
	public static readonly string BATTLE_MODEL = "BattleModel";
	public static readonly string BATTLE_UI = "Battle";
	public static readonly string COMMON = "Common";
	public static readonly string ICON = "Icon";
	public static readonly string ITEM = "Item";

	/// <summary>
	/// For example, ICON gives "atlas_icon", and a null type throws because ToLower is called on
	/// it.
	/// </summary>
	public static string GetAtlasABName(string type)
	{
		return "atlas_" + type.ToLower();
	}
	
}
