namespace Zalvevex.Quests
{
    using System;
    using UnityEngine;

    public interface IQuestListener
    {
        /// <summary>
        /// The entity is passed as is; listeners read its current quest data.
        /// </summary>
        void OnQuestChanged(MetaEntity questEntity);
    }

    public interface ILastQuestClaimedDateListener
    {
        void OnLastQuestClaimedDateChanged(DateTime dateTime);
    }

    public interface ILastTimeQuestsVisibleDateListener
    {
        void OnLastTimeQuestsVisibleDateChanged(DateTime dateTime);
    }

    public interface ITimeToNextQuestListener
    {
        /// <summary>
        /// Receives the new remaining time on each change.
        /// </summary>
        void OnTimeToNextQuestChanged(float timeToNextQuest);
    }
}
