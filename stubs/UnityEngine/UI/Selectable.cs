// Stand-in for UnityEngine.UI's Selectable, Button and Toggle (Unity is not served by a registry here).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;

		// The target graphic as an Image; unassigned, the Image beside it, which is what the editor assigns.
		public Image image
		{
			get { return (targetGraphic != null ? targetGraphic : GetComponent<Graphic>()) as Image; }
			set { targetGraphic = value; }
		}

		protected bool IsInteractable() { return interactable && isActiveAndEnabled; }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
		public void OnSubmit(BaseEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}
