/*
 * Serializable pair of integer gold and experience amounts.
 */
namespace Zalvevex.Quests
{
    [System.Serializable]
    public struct QuestReward
    {
        public int gold;
        public int experience;
    }
}
