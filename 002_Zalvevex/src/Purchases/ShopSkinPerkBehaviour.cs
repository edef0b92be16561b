/*
 * Shows one perk on a shop card: Awake caches the first child Image and text label, and Set fills
 * them from a perk config.
 */
using Zalvevex.Effect.Perk;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Purchases {
	public class ShopSkinPerkBehaviour : MonoBehaviour {
		
		private Image perkImage;
		private TextMeshProUGUI perkDescLabel;

		private void Awake() {
			perkImage = GetComponentInChildren<Image>();
			perkDescLabel = GetComponentInChildren<TextMeshProUGUI>();
		}

		public void Set(PerkConfig perkConfig) {
			perkImage.sprite = perkConfig.perkSprite;
			perkDescLabel.SetText(perkConfig.ToString());
		}

	}

}
