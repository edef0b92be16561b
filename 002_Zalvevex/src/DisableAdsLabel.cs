/*
 * UI label that shows a localized "ads disabled" text to paying users and an offer text to
 * everyone else, and refreshes after purchases and language changes.
 */
using UnityEngine;
using Zenject;
using Entitas;
using Entitas.Unity;
using TMPro;
using Zalvevex.Common;

public class DisableAdsLabel : MonoBehaviour 
{
	[Inject] 
	private readonly InAppService _inAppService;

	[Inject]
	private readonly LocalizationService _localizationService;

	private TextMeshProUGUI _text;

	private const string IAP_DISABLES_ADS = "NO_ADS";
	private const string ADS_DISABLED = "ADS_DISABLED";

	/// <summary>
	/// Uses the injected services here, so injection must have happened before Awake; OnDestroy
	/// removes the subscriptions made here and in Start.
	/// </summary>
	void Awake()
	{
		_text = GetComponent<TextMeshProUGUI>();
		_inAppService.OnPurchase.Add(OnPurchased);
		Refresh();
	}

	void Start()
    {
		_localizationService.OnLanguageChange += OnLanguageChange;
    }

    private void OnDestroy()
    {
		_localizationService.OnLanguageChange -= OnLanguageChange;
		_inAppService.OnPurchase.Remove(OnPurchased);
    }

    private void OnLanguageChange()
	{
		Refresh();
	}

	private void OnPurchased(string obj)
	{
		Refresh();
	}

	private void Refresh()
	{
		if (_inAppService.IsPayingUser)
		{
			_text.SetText(_localizationService.GetLocalizedText(ADS_DISABLED));
		}
		else
		{
			_text.SetText(_localizationService.GetLocalizedText(IAP_DISABLES_ADS));
		}
	}
}
