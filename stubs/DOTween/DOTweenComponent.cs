// Stand-in for DOTween's hidden [DOTween] object: a MonoBehaviour that steps every live tween by Time.deltaTime each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal class DOTweenComponent : MonoBehaviour
	{
		private static DOTweenComponent instance;
		private static readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween)
		{
			if (instance == null)
			{
				tweens.Clear();
				var host = new GameObject("[DOTween]");
				DontDestroyOnLoad(host);
				instance = host.AddComponent<DOTweenComponent>();
			}
			tweens.Add(tween);
		}

		internal static void ForTarget(object target, System.Action<Tweener> action)
		{
			foreach (var tween in tweens.ToArray())
			{
				if (tween.target == target)
				{
					action(tween);
				}
			}
			tweens.RemoveAll(t => t.killed);
		}

		private void Update()
		{
			float deltaTime = Time.deltaTime;
			foreach (var tween in tweens.ToArray())
			{
				tween.Update(deltaTime);
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}
