// Stand-in for UnityEngine.UI's Graphic and MaskableGraphic, the base of Image, RawImage and TextMeshPro's texts
// (Unity is not served by a registry here). Nothing is drawn: colour and material are held.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		private static Material s_defaultMaterial;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private Material m_Material;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		// Unset, the shared default UI material, as in Unity.
		public virtual Material material
		{
			get { return m_Material != null ? m_Material : s_defaultMaterial ?? (s_defaultMaterial = new Material("Default UI Material")); }
			set { m_Material = value; }
		}

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public abstract class MaskableGraphic : Graphic { }
}
