/*
 * Pairs a localization language with the TextMeshPro font used as its fallback.
 */
using System;
using TMPro;
using UnityEngine;

namespace Zalvevex.Common
{
    [Serializable]
    public struct SupportedLanguage
    {
        public LocalizationService.Language language;
        public TMP_FontAsset fallbackFont;
    }
}
