// Stand-in for Unity's HideInInspector attribute: such a field is not filled on a prefab object.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute
	{
	}
}
