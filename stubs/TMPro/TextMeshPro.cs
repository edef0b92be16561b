// Stand-in for TextMeshPro's UI text and font asset (TMPro; not served by a registry here). Nothing is drawn:
// the text and colour are held.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		public string text;

		public void SetText(string text) { this.text = text; }

		// "{0}" takes the number as it is, "{1:00}" formats it, as TextMeshPro does.
		public void SetText(string text, float arg0) { this.text = string.Format(CultureInfo.InvariantCulture, text, arg0); }
		public void SetText(string text, float arg0, float arg1) { this.text = string.Format(CultureInfo.InvariantCulture, text, arg0, arg1); }
	}

	public class TextMeshProUGUI : TMP_Text { }

	public class TMP_FontAsset : ScriptableObject { }
}
