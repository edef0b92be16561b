// Stand-in for UnityEngine.UI's Image (Unity is not served by a registry here): holds the sprite; colour comes from Graphic.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount = 1f;
	}
}
