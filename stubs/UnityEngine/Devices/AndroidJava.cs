// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: no Java here; calls do nothing and return default (an inert object when one is asked for).
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args) => Inert<T>();

		public T GetStatic<T>(string fieldName) => Inert<T>();

		static T Inert<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
