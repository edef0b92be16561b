/*
 * Drives one skin card in the shop. Init stores the shop item, registers the card once as an
 * in-app item listener and skin view through two ui entities, renders the skin model into a
 * texture and fills the card through Refresh. Soft-currency prices go through a confirmation
 * dialog before the purchases service, and success refreshes the card; OnDestroy releases the
 * listener entities and texture. Init must run before Refresh, the buy button or the listener
 * callbacks read _skinShopItem.
 */
using Fabric.Crashlytics;
using Zalvevex.Common;
using Zalvevex.Inventory.Skins;
using Zalvevex.Purchases;
using Zalvevex.UI;
using Zalvevex.UI.OverlayMessage;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {
	public class SkinShopItemBehaviour : MonoBehaviour, IInAppItemListener, ISkinView {

		public Image bgImage;
		public RawImage skinImage;
		public ShopSkinPerksBehaviour perksBehaviour;
		public TextMeshProUGUI nameLabel;
		public TextMeshProUGUI priceLabel;
		public Button buyButton;
		public TextMeshProUGUI ownedLabel;

		[Inject]
		private readonly Contexts _contexts;
		
		[Inject]
		private readonly SkinsService _skinsService;

		[Inject]
		private readonly PurchasesService _purchasesService;
		
		[Inject]
		private readonly ModelRenderTextureMaker _modelRenderTextureMaker;
		
		[Inject]
		private readonly LocalizationService _localizationService;
		
		[Inject]
		private readonly OverlayMessageManager _overlayMessageManager;

		private SkinShopItem _skinShopItem;

		private RenderTexture _renderTexture;

		/// <summary>
		/// Set by the first Init; guards listener setup, texture cleanup and the name refresh.
		/// </summary>
		private bool _initialized;

		/// <summary>
		/// Index 0 holds the in-app item listener, index 1 the skin view.
		/// </summary>
		private UiEntity[] _listenerEntities;

		private void Start() {
			// Language changes can arrive before Init, which is why RefreshName checks
			// _initialized.
			_localizationService.OnLanguageChange += RefreshName;
		}

		private void OnDestroy() {
			_localizationService.OnLanguageChange -= RefreshName;	
			// The listeners and the card texture from Init go with the card.
			if (_initialized) {
				foreach (var entity in _listenerEntities) {
					entity.Destroy();
				}
				_modelRenderTextureMaker.RemoveTexture(_renderTexture);
			}
		}

		public void Init(SkinShopItem skinShopItem) {
			_skinShopItem = skinShopItem;
			// Registered on the first Init only, so re-initialising does not stack listeners.
			if (!_initialized) {
				_listenerEntities = new[] { _contexts.ui.CreateEntity(), _contexts.ui.CreateEntity() };
				_listenerEntities[0].AddInAppItemListener(this);
				_listenerEntities[1].AddSkinView(this);
				buyButton.onClick.AddListener(OnBuyClick);
			}

			// A repeated Init releases the previous texture before making a new one.
			if(_renderTexture != null)
				_modelRenderTextureMaker.RemoveTexture(_renderTexture);
			
			// Rendered at 344 by 512 from the skin prefab; an item that is not a SkinItem makes
			// the cast null and this throws.
			_renderTexture = _modelRenderTextureMaker.GetRenderTexture((skinShopItem.item as Inventory.SkinItem).skin.prefab, 344, 512, "Idle1");
			skinImage.texture = _renderTexture;

			_initialized = true;
			
			Refresh();
		}

		private void Refresh() {
			var skin = (_skinShopItem.item as Inventory.SkinItem).skin;
			
			var rarity = _skinsService.GetRarityMap(skin);
			bgImage.sprite = rarity.bgSprite;

			perksBehaviour.Init(skin.skinPerks);
			
			RefreshName();

			priceLabel.SetText(_skinShopItem.price.GetPriceString());

			var isMaxLevel = _skinsService.IsUnlockedSkinMaxLevel(skin);
			// At max level the buy button is hidden and disabled and the owned label shows
			// instead.
			buyButton.interactable = !isMaxLevel;
			buyButton.image.gameObject.SetActive(!isMaxLevel);
			ownedLabel.gameObject.SetActive(isMaxLevel);
		}

		private void RefreshName() {
			// Skipped until Init has stored an item.
			if (!_initialized) return;
			
			if (nameLabel == null) {
				Crashlytics.Log("Null namelabel in ShopShopItemBehaviour.cs:91!");
				return;
			}

			if (_skinShopItem == null) {
				Crashlytics.Log("Null _skinShopItem in SkinShopItemBehaviour.cs:96!");
				return;
			}
			
			nameLabel.SetText(_skinShopItem.GetLocalizedName());
		}

		private void OnBuyClick() {
			//ui to buy or in-game currency, confirmation panel needed
			if (_skinShopItem.price.currency is SoftCurrency) {
				// TryToPurchaseItem is handed over as the callback, so purchase starts only
				// through the confirmation; other currencies purchase directly.
				_purchasesService.ShowPurchaseConfirmation(_skinShopItem, TryToPurchaseItem, _skinShopItem.price.currency, _skinShopItem.price.value, _renderTexture);
			} else {
				TryToPurchaseItem();
			}
		}
		
		private void TryToPurchaseItem() {
			_purchasesService.TryToPurchaseItem(_skinShopItem, OnPurchaseSuccess, null);
		}

		private void OnPurchaseSuccess() {
			_overlayMessageManager.Show($"+1 {_skinShopItem.GetLocalizedName()}", Color.green);
			// Refresh redraws the whole card, so a skin that just reached max level switches to
			// the owned label.
			Refresh();
		}

		public void RefreshOnInAppStoreReady() {
			// Only the price label is redrawn here.
			priceLabel.SetText(_skinShopItem.price.GetPriceString());
		}

		public void UpdateView(PlayerSkin skin) {
			// Ignores updates for skins other than this card's.
			if ((_skinShopItem.item as Inventory.SkinItem).skin == skin) {
				Refresh();
			}
		}

		public void SetRenderTextureActive(bool active) {
			// Before Init there is no texture, so the call is skipped.
			if (_initialized) {
				_modelRenderTextureMaker.SetCameraActive(active, _renderTexture);
			}
		}
	}

}
