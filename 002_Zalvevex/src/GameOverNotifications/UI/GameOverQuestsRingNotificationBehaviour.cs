/*
 * Ring offer shown only while no meta entity has all of Quest, QuestAsset, Progress and
 * ClaimedTime. Its own storage key tracks its round delay.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverQuestsRingNotificationBehaviour : GameOverRingNotificationBehaviour
    {

        private IGroup<MetaEntity> questsGroup;

        protected override void Awake()
        {
            base.Awake();
            // The group is built once in Awake and kept current by the Entitas context, so
            // ShouldOfferBeShown only reads its count.
            questsGroup = _contexts.meta.GetGroup(MetaMatcher.AllOf(
                MetaMatcher.Quest,
                MetaMatcher.QuestAsset,
                MetaMatcher.Progress,
                MetaMatcher.ClaimedTime
            ));
        }

        protected override bool ShouldOfferBeShown()
        {
            return questsGroup == null || questsGroup.count <= 0;
        }

        protected override string GetSaveKey()
        {
            return "tbs.lastQuestsRingShownRoundsCount";
        }
    }
}
