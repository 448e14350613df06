/// <summary>
/// Holds LoginManager.Version as read at type initialization, so later changes to it are not seen.
/// </summary>
public static class VersionManager
{
	public static string localVersion = LoginManager.Version;
}
