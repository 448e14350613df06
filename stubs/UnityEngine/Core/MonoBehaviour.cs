// Stand-in for Unity's MonoBehaviour: coroutines and Invoke, run by the PlayerLoop; its life cycle is called by the PlayerLoop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			PlayerLoop.coroutines.Add(c);
			PlayerLoop.Step(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.done = true;
		}

		/// <summary>
		/// The stub does not check repeatRate, while Unity throws when the repeat rate is zero or
		/// too small.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}

		public static void print(object message) => Debug.Log(message);
	}
}
