/*
 * Fills the child perk views in order from a perk list, showing one view per perk and hiding the
 * rest; perks beyond the view count are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zalvevex.Purchases {
	public class ShopSkinPerksBehaviour : MonoBehaviour {

		private List<ShopSkinPerkBehaviour> _perksViews;
		
		private void Awake() {
			_perksViews = GetComponentsInChildren<ShopSkinPerkBehaviour>().ToList();
		}

		public void Init(List<Effect.Perk.PerkConfig> perks) {
			var i = 0;
			// A null list skips this loop, so every view gets hidden.
			for (; perks != null && i < perks.Count && i < _perksViews.Count; i++) {
				_perksViews[i].Set(perks[i]);
				_perksViews[i].gameObject.SetActive(true);
			}
			for (; i < _perksViews.Count; i++) {
				_perksViews[i].gameObject.SetActive(false);	
			}
		}
		
	}

}
