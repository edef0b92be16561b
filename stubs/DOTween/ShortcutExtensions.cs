// Stand-in for DOTween's shortcuts on Unity objects, with the UI, sprite and TextMeshPro modules (DG.Tweening;
// not served by a registry here).
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static Tweener To(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3? end, float duration,
			Func<float, Vector3> offset = null)
		{
			return DOTween.Run(new Tweener(target, get, set, end, duration, offset));
		}

		private static Vector3 X(float value) { return new Vector3(value, 0f, 0f); }

		private static Tweener Alpha(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
		{
			return To(target, () => X(get().a), v => { var c = get(); c.a = v.x; set(c); }, X(endValue), duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return To(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return To(target, () => X(target.localScale.y), v => { var s = target.localScale; s.y = v.x; target.localScale = s; }, X(endValue), duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return To(target, () => X(target.position.x), v => { var p = target.position; p.x = v.x; target.position = p; }, X(endValue), duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return To(target, () => X(target.localPosition.x), v => { var p = target.localPosition; p.x = v.x; target.localPosition = p; }, X(endValue), duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return To(target, () => X(target.localPosition.y), v => { var p = target.localPosition; p.y = v.x; target.localPosition = p; }, X(endValue), duration);
		}

		// Swings around the scale it started from, fading out, and ends there.
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			// The elasticity argument is ignored here, while DOTween uses it to set how far the
			// scale swings back past its start.
			return To(target, () => target.localScale, v => target.localScale = v, null, duration,
				e => punch * (float)(Math.Sin(e * Math.PI * Math.Max(1, vibrato)) * (1 - e)));
		}

		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness,
			bool snapping, bool fadeOut)
		{
			// The randomness argument is ignored: each axis follows a fixed sine wave, so every
			// shake is the same. DOTween instead picks random directions within that many degrees.
			return To(target, () => target.position, v => target.position = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v, null, duration, e =>
			{
				double a = e * Math.PI * vibrato;
				float k = fadeOut ? 1f - e : e < 1f ? 1f : 0f;
				return new Vector3(strength.x * (float)Math.Sin(a), strength.y * (float)Math.Sin(a * 1.3), strength.z * (float)Math.Sin(a * 0.7)) * k;
			}).SetEase(Ease.Linear);
		}

		// Goes to the end value in numJumps hops of the given height.
		public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
				e => new Vector3(0f, jumpPower * (float)Math.Abs(Math.Sin(e * Math.PI * numJumps)), 0f)).SetEase(Ease.Linear);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, () => X(target.anchoredPosition.y),
				v => { var p = target.anchoredPosition; p.y = snapping ? Mathf.Round(v.x) : v.x; target.anchoredPosition = p; }, X(endValue), duration);
		}

		public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
		{
			return To(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration);
		}

		// The stand-in's anchored position is the local position.
		public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return To(target, () => X(target.alpha), v => target.alpha = v.x, X(endValue), duration);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		}

		// DOTween Pro's TextMeshPro module scales the text's transform.
		public static Tweener DOScale(this TMP_Text target, float endValue, float duration)
		{
			return target.transform.DOScale(endValue, duration);
		}
	}
}
