using UnityEngine;

namespace Zalvevex.Effect.Perk
{
    /// <summary>
    /// A skin perk: its name is the localization key, and valueFormat shows its value (e.g. "+{0}").
    /// </summary>
    [CreateAssetMenu(menuName = "Perk/Perk")]
    public class PerkConfig : ScriptableObject
    {
        public string perkName;
        public Sprite perkSprite;
        public float value;
        public string valueFormat = "{0}";

        public virtual object GetValue()
        {
            return value;
        }

        public override string ToString()
        {
            return string.Format(valueFormat, GetValue());
        }
    }
}
