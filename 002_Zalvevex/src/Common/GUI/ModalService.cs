/*
 * Fills one shared window from a ModalWindowParams and opens it. A request made while the window
 * is open waits in a queue. When the window closes, the buttons built for it are destroyed and the
 * next queued modal is displayed. Text, sprites, the render texture and the close button are each
 * shown only when the params supply them, and a missing UI reference is simply skipped.
 * ModalButton applies each ButtonSetUp to a copy of the template button.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
	/// <summary>
	/// Shows one modal at a time in its window; modals asked for while one is shown wait their turn.
	/// Every part of the window is optional and shows only when the params fill it.
	/// </summary>
	public class ModalService : MonoBehaviour
	{
		public Window window;
		public TextMeshProUGUI header;
		public TextMeshProUGUI content;
		public Image icon;
		public Image image;
		public RawImage renderTextureImage;
		public Button closeButton;
		public ModalButton buttonTemplate;

		private readonly Queue<ModalWindowParams> _waiting = new Queue<ModalWindowParams>();
		private readonly List<GameObject> _buttons = new List<GameObject>();

		private void Awake()
		{
			// The template stays hidden; only its copies appear as buttons.
			buttonTemplate.gameObject.SetActive(false);
			// Every close, from any button, runs OnWindowClosed, which clears the buttons and
			// moves the queue on.
			window.Closed.Add(OnWindowClosed);
			if (closeButton != null)
			{
				closeButton.onClick.AddListener(window.Close);
			}
		}

		public void ShowModal(ModalWindowParams modalParams)
		{
			// While the window is open a new modal waits in the queue instead of replacing the
			// current one.
			if (window.IsActive)
			{
				_waiting.Enqueue(modalParams);
				return;
			}

			Display(modalParams);
		}

		private void Display(ModalWindowParams modalParams)
		{
			SetText(header, modalParams.header);
			SetText(content, modalParams.content);
			SetSprite(icon, modalParams.icon);
			SetSprite(image, modalParams.image);
			// A height of 0 or less leaves the image's current height as it is.
			if (image != null && modalParams.imageLayoutHeight > 0f)
			{
				image.rectTransform.sizeDelta = new Vector2(image.rectTransform.sizeDelta.x, modalParams.imageLayoutHeight);
			}

			if (renderTextureImage != null)
			{
				// The raw image shows only when a texture is given; its size is set either way.
				renderTextureImage.gameObject.SetActive(modalParams.renderTexture != null);
				renderTextureImage.texture = modalParams.renderTexture;
				renderTextureImage.rectTransform.sizeDelta = modalParams.renderTextureSize;
			}

			if (closeButton != null)
			{
				closeButton.gameObject.SetActive(modalParams.closeEnabled);
			}

			foreach (var setUp in modalParams.buttons)
			{
				AddButton(setUp);
			}

			// The window opens after every part is filled, so the Opened handlers see the final
			// content.
			window.Open();
		}

		private void AddButton(ButtonSetUp setUp)
		{
			// Copies go under the template's parent, so they take its place in the layout.
			var modalButton = Instantiate(buttonTemplate, buttonTemplate.transform.parent);
			modalButton.gameObject.SetActive(true);
			modalButton.Apply(setUp);
			modalButton.button.onClick.AddListener(() =>
			{
				// The window closes before onClick runs. If onClick shows another modal and
				// nothing is queued, that modal displays at once instead of waiting.
				if (setUp.closeOnClick)
				{
					window.Close();
				}

				if (setUp.onClick != null)
				{
					setUp.onClick();
				}
			});
			_buttons.Add(modalButton.gameObject);
		}

		private void OnWindowClosed()
		{
			// Button copies are destroyed and not reused; each Display builds fresh ones.
			foreach (var button in _buttons)
			{
				Destroy(button);
			}

			_buttons.Clear();
			if (_waiting.Count > 0)
			{
				// The next modal opens straight from the Closed handler, so queued modals follow
				// one another with no gap.
				Display(_waiting.Dequeue());
			}
		}

		private static void SetText(TextMeshProUGUI label, string text)
		{
			if (label != null)
			{
				// A null or empty text hides the label.
				label.gameObject.SetActive(!string.IsNullOrEmpty(text));
				label.SetText(text);
			}
		}

		private static void SetSprite(Image target, Sprite sprite)
		{
			if (target != null)
			{
				target.gameObject.SetActive(sprite != null);
				target.sprite = sprite;
			}
		}
	}

	/// <summary>
	/// A button of the modal window: its label and an optional icon at its left or right edge.
	/// </summary>
	public class ModalButton : MonoBehaviour
	{
		public Button button;
		public TextMeshProUGUI label;
		public Image icon;

		public void Apply(ButtonSetUp setUp)
		{
			label.SetText(setUp.label);
			// With no labelColor, the label keeps the colour it already has.
			if (setUp.labelColor.HasValue)
			{
				label.color = setUp.labelColor.Value;
			}

			button.interactable = setUp.interactable;
			// If the button has no icon image, all icon settings are ignored.
			if (icon == null)
			{
				return;
			}

			icon.gameObject.SetActive(setUp.icon != null);
			icon.sprite = setUp.icon;
			// The icon sits inside the button's edge, iconPadding away from it.
			var buttonWidth = ((RectTransform)transform).sizeDelta.x;
			// Example: with a button width of 200, an icon width of 40 and iconPadding of 10,
			// offset = (200 - 40) / 2 - 10 = 70, so x is -70 with iconOnLeft and 70 otherwise.
			var offset = (buttonWidth - icon.rectTransform.sizeDelta.x) / 2f - setUp.iconPadding;
			icon.rectTransform.anchoredPosition = new Vector2(setUp.iconOnLeft ? -offset : offset, 0f);
		}
	}

	public class ButtonSetUp
	{
		public readonly string label;
		public readonly Action onClick;
		public readonly Color? labelColor;
		public readonly bool closeOnClick;
		public readonly bool interactable;
		public readonly float iconPadding;
		public readonly bool iconOnLeft;
		public readonly Sprite icon;

		/// <summary>
		/// By default a button closes the modal when clicked, is interactable and has no icon.
		/// </summary>
		public ButtonSetUp(string label, Action onClick = null, Color? labelColor = null, bool closeOnClick = true,
			bool interactable = true, float iconPadding = 0f, bool iconOnLeft = false, Sprite icon = null)
		{
			this.label = label;
			this.onClick = onClick;
			this.labelColor = labelColor;
			this.closeOnClick = closeOnClick;
			this.interactable = interactable;
			this.iconPadding = iconPadding;
			this.iconOnLeft = iconOnLeft;
			this.icon = icon;
		}
	}

	public class ModalWindowParams
	{
		public string header;
		public string content;
		/// <summary>
		/// Starts as an empty array, so Display adds no buttons when SetButtons is never called.
		/// </summary>
		public ButtonSetUp[] buttons = new ButtonSetUp[0];
		public bool closeEnabled = true;
		public Sprite icon;
		public Sprite image;
		public float imageLayoutHeight;
		public RenderTexture renderTexture;
		public Vector2 renderTextureSize;

		/// <summary>
		/// Each setter returns the same object, so calls can be chained.
		/// </summary>
		public ModalWindowParams SetHeader(string text)
		{
			header = text;
			return this;
		}

		public ModalWindowParams SetContent(string text)
		{
			content = text;
			return this;
		}

		public ModalWindowParams SetButtons(params ButtonSetUp[] setUps)
		{
			buttons = setUps;
			return this;
		}

		public ModalWindowParams SetCloseEnable(bool enabled)
		{
			closeEnabled = enabled;
			return this;
		}

		public ModalWindowParams SetIcon(Sprite sprite)
		{
			icon = sprite;
			return this;
		}

		public ModalWindowParams SetImage(Sprite sprite)
		{
			image = sprite;
			return this;
		}

		public ModalWindowParams SetImageLayoutHeight(float height)
		{
			imageLayoutHeight = height;
			return this;
		}

		public ModalWindowParams SetRenderTexture(RenderTexture texture, Vector2 size)
		{
			renderTexture = texture;
			renderTextureSize = size;
			return this;
		}
	}
}
