/*
 * Static helpers for account screens: empty-input checks that pop a message, status text with and
 * without rich-text color, a capacity label, MD5 hex hashing and int parsing.
 */
using System.Security.Cryptography;
using System.Text;

public static class GeneralUtils
{
	public static bool CheckInputPlayerName(string name)
	{
		// Only null or empty is rejected; a name of spaces passes.
		if (string.IsNullOrEmpty(name))
		{
			PopManager.ShowSimpleItem("用户名不能为空", POP_TYPE.NONE, 1.5f);
			return false;
		}
		return true;
	}

	public static bool CheckPassword(string account, string password)
	{
		if (string.IsNullOrEmpty(password))
		{
			PopManager.ShowSimpleItem("密码不能为空", POP_TYPE.NONE, 1.5f);
			return false;
		}
		return true;
	}

	public static string CheckState(PlayerStatus status)
	{
		// Only Offline and Playing have their own text; every other status falls to the default
		// branch.
		switch (status)
		{
			case PlayerStatus.Offline:
				return "<color=#969696>离线</color>";
			case PlayerStatus.Playing:
				return "<color=#16AC16>在线</color>";
			default:
				return "<color=#E64A4A>游戏中</color>";
		}
	}

	public static string CheckStateWithoutColor(PlayerStatus status)
	{
		switch (status)
		{
			case PlayerStatus.Offline:
				return "离线";
			case PlayerStatus.Playing:
				return "在线";
			default:
				return "游戏中";
		}
	}

	public static string GetQQState(int state)
	{
		// A state of 3 or more counts as full.
		return state >= 3 ? "已满" : "未满";
	}

	public static string ToMd5(string str)
	{
		byte[] bytes = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
		StringBuilder sb = new StringBuilder();
		foreach (byte b in bytes)
		{
			// x2 gives two lowercase hex digits per byte, so the 16-byte hash becomes 32
			// characters.
			sb.Append(b.ToString("x2"));
		}
		return sb.ToString();
	}

	public static void TryParseInt(string str, out int value)
	{
		// On a failed parse value is set to 0.
		int.TryParse(str, out value);
	}
}
