using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.UI.OverlayMessage
{
	/// <summary>
	/// Shows short messages over the UI, each from a pooled copy of the template, at the
	/// template's place.
	/// </summary>
	public class OverlayMessageManager : MonoBehaviour
	{
		public OverlayMessage messageTemplate;
		public Color warningColor = Color.red;

		[Inject] private readonly ObjectPoolService _poolService;

		private void Awake()
		{
			messageTemplate.gameObject.SetActive(false);
		}

		public void Show(string text, Color color)
		{
			var message = _poolService.Create(messageTemplate.gameObject);
			message.transform.SetParent(messageTemplate.transform.parent, false);
			((RectTransform)message.transform).anchoredPosition = ((RectTransform)messageTemplate.transform).anchoredPosition;
			message.GetComponent<OverlayMessage>().Show(text, color, () => _poolService.Destroy(message));
		}

		public void ShowWarning(string text)
		{
			Show(text, warningColor);
		}
	}
}
