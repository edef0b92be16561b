/*
 * Writes the sum of the player's tile coordinates into the localized meters template on this
 * TextMeshPro label. It updates through a listener registered on a core entity at injection,
 * whenever the coordinates change; tile (3, 4) shows 7.
 */
using Zalvevex.Common;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class DistanceViewBehaviour : MonoBehaviour, IPlayerTileCoordsListener
    {
        private TextMeshProUGUI _text;
        private LocalizationService _localizationService;
        private const string METERS_VALUE_LOCALIZATION_KEY = "METERS_VALUE";
        
        [Inject]
        protected void Init(Contexts contexts, LocalizationService localizationService)
        {
            _localizationService = localizationService;
            contexts.core.CreateEntity().AddPlayerTileCoordsListener(this);
            _text = GetComponent<TextMeshProUGUI>();
        }

        public void OnPlayerTileCoordsChanged(int x, int y)
        {
            _text.SetText(string.Format(_localizationService.GetLocalizedText(METERS_VALUE_LOCALIZATION_KEY), (x + y).ToString()));
        }
    }
}
