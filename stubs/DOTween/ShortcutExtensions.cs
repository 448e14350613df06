// Stand-in for DOTween's shortcut extensions: the DO… methods on Unity objects that start tweens, and DOKill/DOPlayForward/DOPlayBackwards by target.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, new[] { endValue.x, endValue.y, endValue.z }, duration,
				() => new[] { target.localScale.x, target.localScale.y, target.localScale.z },
				v => target.localScale = new Vector3(v[0], v[1], v[2]));
		}

		/// <summary>
		/// This has no snapping parameter, unlike DOTween's DOMoveX, DOLocalMoveX, DOSizeDelta and
		/// DOVerticalNormalizedPos.
		/// </summary>
		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, new[] { endValue }, duration, () => new[] { target.position.x }, v =>
			{
				Vector3 p = target.position;
				p.x = v[0];
				target.position = p;
			});
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, new[] { endValue }, duration, () => new[] { target.localPosition.x }, v =>
			{
				Vector3 p = target.localPosition;
				p.x = v[0];
				target.localPosition = p;
			});
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, new[] { endValue }, duration, () => new[] { target.localPosition.y }, v =>
			{
				Vector3 p = target.localPosition;
				p.y = snapping ? System.MathF.Round(v[0]) : v[0];
				target.localPosition = p;
			});
		}

		public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
		{
			return new Tweener(target, new[] { endValue.x, endValue.y }, duration,
				() => new[] { target.sizeDelta.x, target.sizeDelta.y },
				v => target.sizeDelta = new Vector2(v[0], v[1]));
		}

		public static Tweener DOVerticalNormalizedPos(this ScrollRect target, float endValue, float duration)
		{
			return new Tweener(target, new[] { endValue }, duration, () => new[] { target.verticalNormalizedPosition },
				v => target.verticalNormalizedPosition = v[0]);
		}

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return new Tweener(target, new[] { endValue.r, endValue.g, endValue.b, endValue.a }, duration,
				() => new[] { target.color.r, target.color.g, target.color.b, target.color.a },
				v => target.color = new Color(v[0], v[1], v[2], v[3]));
		}

		/// <summary>
		/// Returns nothing and requires complete. DOTween returns the number of tweens affected
		/// from DOKill, DOPlayForward and DOPlayBackwards, and defaults complete to false.
		/// </summary>
		public static void DOKill(this Component target, bool complete)
		{
			DOTweenComponent.ForTarget(target, t => t.Kill(complete));
		}

		public static void DOPlayForward(this Component target)
		{
			DOTweenComponent.ForTarget(target, t => t.Play(true));
		}

		public static void DOPlayBackwards(this Component target)
		{
			DOTweenComponent.ForTarget(target, t => t.Play(false));
		}
	}
}
