/*
 * Shows a "new" indicator for skins unlocked while this behaviour is alive. A meta listener
 * entity, created in Awake and destroyed in OnDestroy, has each unlocked skin added to a list.
 * When a listed skin is selected in the carousel the indicator is shown, and one entry for it is
 * removed, so it shows only the first time that skin is selected.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI.Carousel
{
    public class NewSkinIndicatorBehaviour : SwiperElementSelectedBehaviour<CarouselElement>,Inventory.Skins.INewUnlockedSkinListener
    {
        [Inject] private readonly Contexts _contexts;
        private List<PlayerSkin> newSkinsUnlocked;
        private MetaEntity _listenerEntity;

        public void OnSkinUnlocked(PlayerSkin skin)
        {
            newSkinsUnlocked.Add(skin);
        }

        protected override void Awake()
        {
            base.Awake();
            // The list is created before the listener entity, so an unlock can never reach
            // OnSkinUnlocked before the list exists.
            newSkinsUnlocked = new List<PlayerSkin>(3);
            _listenerEntity = _contexts.meta.CreateEntity();
            _listenerEntity.AddNewUnlockedSkinListener(this);
        }

        private void OnDestroy()
        {
            _listenerEntity.Destroy();
        }
        protected override void Refresh(CarouselElement selected)
        {
            bool isNewSkin = false;
            foreach (var skin in newSkinsUnlocked)
            {
                // This is a reference comparison between the carousel element's data and each
                // unlocked skin.
                if (skin == selected.DataCache)
                {
                    isNewSkin = true;
                    break;
                }
            }

            // This hides or shows the behaviour's own game object.
            gameObject.SetActive(isNewSkin);
            if (isNewSkin)
            {
                // Remove takes out one entry only, so a skin that was unlocked twice shows the
                // indicator on two selections.
                newSkinsUnlocked.Remove(selected.DataCache as PlayerSkin);
            }
        }
    }
}
