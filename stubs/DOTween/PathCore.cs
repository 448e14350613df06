// Stand-in for DOTween's DG.Tweening.Plugins.Core.PathCore: only the namespace, which TeamInvitePanel imports and uses nothing from.
namespace DG.Tweening.Plugins.Core.PathCore
{
	/// <summary>
	/// Empty here, while DOTween's namespace holds its path types.
	/// </summary>
	internal static class PathCore
	{
	}
}
