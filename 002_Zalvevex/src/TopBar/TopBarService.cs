using DG.Tweening;
using UnityEngine;

namespace Zalvevex.TopBar
{
	/// <summary>
	/// Sits on the top bar and slides it up out of view, by its own height, and back.
	/// </summary>
	public class TopBarService : MonoBehaviour
	{
		public float slideDuration = 0.3f;

		private RectTransform _rectTransform;
		private float _shownY;
		private Tween _slide;

		private void Awake()
		{
			_rectTransform = (RectTransform)transform;
			_shownY = _rectTransform.anchoredPosition.y;
		}

		public void HideTopBar()
		{
			SlideTo(_shownY + _rectTransform.sizeDelta.y);
		}

		public void ShowTopBar()
		{
			SlideTo(_shownY);
		}

		/// <summary>
		/// A slide still running is stopped where it is, so the last call wins.
		/// </summary>
		private void SlideTo(float y)
		{
			if (_slide != null)
			{
				_slide.Pause();
			}

			_slide = _rectTransform.DOAnchorPosY(y, slideDuration).SetUpdate(true);
		}
	}
}
