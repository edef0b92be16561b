using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.MetaLevel
{
    /// <summary>
    /// Shows the current meta level and stays registered as a listener so later level changes
    /// update the text.
    /// </summary>
    public class MetaLevelLabel : MonoBehaviour, IMetaLevelListener
    {
        [Inject] protected readonly Contexts _contexts;

        TextMeshProUGUI _label;

        void Start()
        {
            // Expects a TextMeshProUGUI on the same GameObject.
            _label = GetComponent<TextMeshProUGUI>();

            var entity = _contexts.meta.CreateEntity();
            entity.AddMetaLevelListener(this);

            // The listener only reports changes, so the current level is drawn once here with the
            // same value as old and new.
            OnMetaLevelChanged(_contexts.meta.metaLevel.value, _contexts.meta.metaLevel.value);
        }

        public void OnMetaLevelChanged(int oldLevel, int newLevel)
        {
            _label.text = string.Empty + newLevel;
        }
    }
}
