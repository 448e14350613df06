// Stand-in for Unity's Input: a device at rest (no button or key; acceleration is what the host sets).
namespace UnityEngine
{
	public enum KeyCode
	{
		Tab = 9,
		E = 101,
		Q = 113,
		R = 114,
		W = 119
	}

	public static class Input
	{
		public static Vector3 acceleration { get; set; }

		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
	}
}
