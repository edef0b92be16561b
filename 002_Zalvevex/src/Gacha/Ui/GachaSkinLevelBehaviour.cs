/*
 * Fills a gacha result panel with a skin's level and experience after a delay: ShowExpIncrease
 * stores the skin and schedules Show through Unity's Invoke, and Show then reads the skin's
 * unlocked entity from SkinsService to set both labels and the bar.
 */
using Zalvevex.Inventory.Skins;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Gacha.Ui
{
    /// <summary>
    /// After a delay, shows the drawn skin's level and its experience toward the next level.
    /// </summary>
    public class GachaSkinLevelBehaviour : MonoBehaviour
    {
        public TextMeshProUGUI levelLabel;
        public TextMeshProUGUI experienceLabel;
        public Image experienceBar;

        [Inject] private readonly SkinsService _skinsService;
        private PlayerSkin _skin;

        public void ShowExpIncrease(PlayerSkin skin, float delay)
        {
            _skin = skin;
            // Cancelling first means a second call before the delay ends replaces the pending one,
            // so only the latest skin is shown.
            CancelInvoke("Show");
            Invoke("Show", delay);
        }

        private void Show()
        {
            var entity = _skinsService.GetUnlockedSkinEntity(_skin);
            if (entity == null)
            {
                // With no unlocked entity the labels and bar keep whatever they showed before.
                return;
            }

            int level = entity.skinLevel.value;
            int experience = entity.skinExperience.value;
            int nextLevelExp = _skinsService.GetNextLevelExp(entity);
            levelLabel.text = level.ToString();
            if (_skinsService.IsUnlockedSkinMaxLevel(entity))
            {
                experienceLabel.text = "MAX";
                experienceBar.fillAmount = 1f;
            }
            else
            {
                experienceLabel.text = experience + "/" + nextLevelExp;
                // Example: 30 of 120 fills a quarter of the bar, and the clamp keeps any overshoot
                // at full.
                experienceBar.fillAmount = Mathf.Clamp01((float) experience / nextLevelExp);
            }
        }
    }
}
