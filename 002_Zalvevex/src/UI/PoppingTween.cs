using DG.Tweening;
using UnityEngine;

namespace Zalvevex.UI
{
	/// <summary>
	/// Pops its object in from zero to full size after a delay.
	/// </summary>
	public class PoppingTween : MonoBehaviour
	{
		public float duration = 0.3f;

		private Tweener _tween;

		/// <summary>
		/// Hides the object at once; it pops in when the delay has passed.
		/// </summary>
		public void Animate(float delay)
		{
			transform.localScale = Vector3.zero;
			if (_tween == null)
			{
				_tween = transform.DOScale(1f, duration).SetEase(Ease.OutBack).SetAutoKill(false);
			}

			_tween.Restart(true, delay);
		}

		/// <summary>
		/// Stops any pop and hides the object until the next Animate.
		/// </summary>
		public void Reset()
		{
			if (_tween != null)
			{
				_tween.Pause();
			}

			transform.localScale = Vector3.zero;
		}
	}
}
