using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.MetaLevel
{
    /// <summary>
    /// Shows the current meta level and stays registered as a listener until it is destroyed, so
    /// later level changes update the text.
    /// </summary>
    public class MetaLevelLabel : MonoBehaviour, IMetaLevelListener
    {
        [Inject] protected readonly Contexts _contexts;

        TextMeshProUGUI _label;
        MetaEntity _listenerEntity;

        void Start()
        {
            // Expects a TextMeshProUGUI on the same GameObject.
            _label = GetComponent<TextMeshProUGUI>();

            _listenerEntity = _contexts.meta.CreateEntity();
            _listenerEntity.AddMetaLevelListener(this);

            // The listener only reports changes, so the current level is drawn once here with the
            // same value as old and new.
            OnMetaLevelChanged(_contexts.meta.metaLevel.value, _contexts.meta.metaLevel.value);
        }

        void OnDestroy()
        {
            // Destroyed before Start, the label never registered.
            if (_listenerEntity != null)
            {
                _listenerEntity.Destroy();
            }
        }

        public void OnMetaLevelChanged(int oldLevel, int newLevel)
        {
            _label.text = string.Empty + newLevel;
        }
    }
}
