// Stand-in for UnityEngine.UI's RawImage, ScrollRect, CanvasScaler and LayoutRebuilder (Unity is not served by a
// registry here). Nothing is drawn or laid out: the values are held.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
	}

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800f, 600f);
	}

	public static class LayoutRebuilder
	{
		// No layout groups are stood in for, so there is no layout to rebuild.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
