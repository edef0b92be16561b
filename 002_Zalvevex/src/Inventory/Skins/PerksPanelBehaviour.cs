/*
 * Lists the perks of a given skin level. Refresh clears the panel and, when SkinsService returns
 * any perks, activates itself and loads them into the list; with no perks it hides its own game
 * object. The optional separator is shown only when there are at least two perks.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Effect.Perk;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class PerksPanelBehaviour : ScrolledList<PerkConfig, BasicPerkElement>
    {
        public GameObject separator;
        [Inject] private readonly SkinsService _skinService;
        public void Refresh(PlayerSkin skin, int level)
        {
            var perks = _skinService.GetSkinLevelPerks(skin, level);
            var count = perks.Count;
            // The old rows are cleared before the count decides visibility, so no rows from the
            // last skin remain even when this panel is hidden.
            CacheAndClearPanel();
            if (count > 0)
            {
                gameObject.SetActive(true);
                LoadView(perks);
            }
            else
            {
                gameObject.SetActive(false);
            }

            if (separator != null)
            {
                separator.SetActive(count > 1);
            }
        }
    }
}
