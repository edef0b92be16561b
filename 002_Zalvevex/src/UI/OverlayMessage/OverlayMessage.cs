using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Zalvevex.UI.OverlayMessage
{
	/// <summary>
	/// One floating message: it fades in while rising, holds, fades out, then reports it is done.
	/// </summary>
	[RequireComponent(typeof(CanvasGroup))]
	public class OverlayMessage : MonoBehaviour
	{
		public TextMeshProUGUI label;
		public float rise = 100f;
		public float duration = 2f;

		public void Show(string text, Color color, Action done)
		{
			label.SetText(text);
			label.color = color;

			var rectTransform = (RectTransform)transform;
			var canvasGroup = GetComponent<CanvasGroup>();
			canvasGroup.alpha = 0f;
			DOTween.Sequence()
				.Insert(0f, canvasGroup.DOFade(1f, 0.2f))
				.Insert(0f, rectTransform.DOAnchorPosY(rectTransform.anchoredPosition.y + rise, duration))
				.Insert(duration - 0.3f, canvasGroup.DOFade(0f, 0.3f))
				.SetUpdate(true)
				.OnComplete(() => done());
		}
	}
}
