/*
 * Builds the shop interface onto objects found under the canvas. BuildShopScreens adds window,
 * tab, panel and button behaviours, fills their fields and hooks button clicks. It leaves the
 * repeated pieces to BuildSkinCard, BuildBuyButton and BuildFreeCoinsPopup. The shop, both of its
 * tab windows and the free coins popup are made inactive before their behaviours are added, and
 * they are reached through the clicks wired here: the main menu buttons, the tabs and the claim
 * button. Two assets are fetched from the AssetLoader by file name: the free coins shop item, and
 * the map that gives the coin-pack prefab. The revive button and the game-over interstitial panels
 * are attached here too.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zalvevex.Purchases;
using Zalvevex.Purchases.UI;
using Zalvevex.UI;

namespace Host
{
	// The shop (tabs, daily skin offers, free coins, coin packs, permanent items, the "remove ads" label), the free
	// coins popup, the revive button and the interstitial panels of the game-over window.
	public partial class Scene
	{
		static partial void BuildShopScreens(Scene scene, GameObject canvas, AssetLoader assets)
		{
			var mainMenu = Child(canvas, "MainMenu").GetComponent<Window>();
			var shopGo = Child(canvas, "Shop");
			// Deactivated before any behaviour is added, so Unity holds back Awake and OnEnable of
			// the shop's behaviours until the window is first made active, when every field below
			// has been filled.
			shopGo.SetActive(false);
			var shop = shopGo.AddComponent<Window>();
			var tabs = shopGo.AddComponent<ShopTabsBehaviour>();
			tabs.mainMenu = mainMenu;
			tabs.activeHeight = 20f;
			tabs.shopButton = Add<RectTransform>(shopGo, "ShopTab");
			tabs.skinsButton = Add<RectTransform>(shopGo, "SkinsTab");
			tabs.shopButton.gameObject.AddComponent<Button>().onClick.AddListener(tabs.OpenShop);
			tabs.skinsButton.gameObject.AddComponent<Button>().onClick.AddListener(tabs.OpenSkins);
			Add<CloseWindowButton>(shopGo, "Close")._window = shop;
			tabs.skinWindow = Add<Window>(shopGo, "Skins");
			// Hidden like the shop, so the behaviours placed on either tab window also wait until
			// that window is activated.
			tabs.skinWindow.gameObject.SetActive(false);
			tabs.shopWindow = Add<Window>(shopGo, "Offers");
			tabs.shopWindow.gameObject.SetActive(false);

			var scroll = Add<RectTransform>(tabs.shopWindow.gameObject, "Scroll");
			scroll.sizeDelta = new Vector2(600f, 800f);
			var shopWindow = tabs.shopWindow.gameObject.AddComponent<ShopWindowBehaviour>();
			shopWindow.panelsScroll = scroll.gameObject.AddComponent<ScrollRect>();
			shopWindow.panelsScroll.content = Add<RectTransform>(scroll.gameObject, "Content");
			// The daily offers, free coins, coin packs, permanent items and remove-ads label are
			// all added to this content object, which is what the ScrollRect moves.
			var content = shopWindow.panelsScroll.content.gameObject;

			var offers = Add<RectTransform>(content, "DailyOffers");
			offers.gameObject.AddComponent<DailyOffersPanelBehaviour>();
			// Looks up Skin0, Skin1 and Skin2 under DailyOffers and builds a skin card on each.
			for (var i = 0; i < 3; i++) BuildSkinCard(Child(offers.gameObject, "Skin" + i));

			// An explicit cast: an asset of another type throws InvalidCastException here, before
			// any free coins UI is built.
			var freeCoinsItem = (DailyAdCurrencyShopItem)assets.Get("ShopItem_DailyCoins.json");
			// The popup is built first so that its Open can be wired to the claim button below;
			// the same item object also goes to the panel's ShopItemReference.
			var popup = BuildFreeCoinsPopup(Child(canvas, "FreeCoinsPopup"), freeCoinsItem);
			var freeCoins = Add<RectTransform>(content, "FreeCoins");
			freeCoins.anchoredPosition = new Vector2(0f, -1200f);
			freeCoins.sizeDelta = new Vector2(600f, 200f);
			freeCoins.gameObject.AddComponent<ShopItemReference>().shopItem = freeCoinsItem;
			var claim = Add<Button>(freeCoins.gameObject, "Claim");
			// Claiming only opens the popup window; nothing else is attached to this click here.
			claim.onClick.AddListener(popup.Open);
			Add<TextMeshProUGUI>(claim.gameObject, "Label").gameObject.AddComponent<FreeCoinsAdPriceLabelBehaviour>();
			var timer = Add<TextMeshProUGUI>(freeCoins.gameObject, "Timer").gameObject;
			timer.AddComponent<Counter>();
			timer.AddComponent<FreeCoinsTimerBehaviour>();
			timer.AddComponent<SetEnabledOnFreeCoinsAvailableBehaviour>().setEnabled = false;

			Add<RectTransform>(content, "CoinPacks").gameObject.AddComponent<CurrencyShopItemsPanelBehaviour>();
			// The map is asked for the prefab of CurrencyShopItem. The panel behaviour and buy
			// button are added to the object it returns, and that object's own transform is where
			// the panel's particles start.
			var pack = ((PrefabToShopItemMap)assets.Get("PrefabToShopItemMap.json")).GetPrefab(typeof(CurrencyShopItem));
			var packPanel = pack.AddComponent<CurrencyShopItemPanelBehaviour>();
			packPanel.particlesStartingPosition = pack.transform;
			BuildBuyButton(packPanel, pack);

			var permanent = Add<PermanentShopItemsPanelBehaviour>(content, "PermanentItems").gameObject;
			// Two cards, Item0 and Item1, each get a permanent-item panel behaviour and a buy
			// button.
			for (var i = 0; i < 2; i++) {
				var card = Child(permanent, "Item" + i);
				BuildBuyButton(card.AddComponent<PermanentShopItemPanelBehaviour>(), card);
			}
			Add<TextMeshProUGUI>(content, "RemoveAdsLabel").gameObject.AddComponent<DisableAdsLabel>();

			// Revive, as the gameplay shows it while the player may still be revived.
			Add<Button>(Child(canvas, "Revive"), "Consume").gameObject.AddComponent<ConsumeReviveButton>();

			// The interstitial steps of the game-over window, built open like its other panels (the window and its
			// flow belong to the quests screens).
			var gameOver = Child(canvas, "GameOver");
			Add<Window>(gameOver, "FirstInterstitial").gameObject.AddComponent<FirstGameOverInterstitialPanelBehaviour>();
			Add<Window>(gameOver, "Interstitial").gameObject.AddComponent<GameOverInterstitialPanelBehaviour>();

			// Main menu: the shop, and the free coins panel of the shop.
			var shopButton = Add<Button>(mainMenu.gameObject, "ShopButton");
			var freeCoinsButton = Add<Button>(mainMenu.gameObject, "FreeCoinsButton");
			// Compared with ShopButton, the only extra here is that this button names the free
			// coins panel as its target; both then open the shop the same way below.
			freeCoinsButton.gameObject.AddComponent<ShopTargetPanelButton>().panel = freeCoins.gameObject;
			foreach (var button in new[] { shopButton, freeCoinsButton }) {
				// The window first: its tabs wake when it first opens.
				button.onClick.AddListener(shop.Open);
				button.onClick.AddListener(tabs.OpenShop);
				// The main menu, not the shop, is the window handed to the history behaviour.
				button.gameObject.AddComponent<AddWindowToHistoryButton>()._window = mainMenu;
			}
		}

		/// <summary>
		/// Shared by the coin-pack card and the permanent-item cards. The price label is added to
		/// the Buy button's object rather than to the card.
		/// </summary>
		private static void BuildBuyButton(ShopItemPanelBehaviour panel, GameObject card)
		{
			panel.buyButton = Add<Button>(card, "Buy");
			panel.priceLabel = Add<TextMeshProUGUI>(panel.buyButton.gameObject, "Price");
		}

		/// <summary>
		/// Fills the card's SkinShopItemBehaviour. Perks holds three rows, Perk0 to Perk2, each
		/// with an Image and a Description text. Unlike BuildBuyButton, this buy button also gets
		/// an Image.
		/// </summary>
		private static void BuildSkinCard(GameObject card)
		{
			var skin = card.AddComponent<SkinShopItemBehaviour>();
			skin.bgImage = Add<Image>(card, "Background");
			skin.skinImage = Add<RawImage>(card, "Skin");
			skin.nameLabel = Add<TextMeshProUGUI>(card, "Name");
			skin.perksBehaviour = Add<ShopSkinPerksBehaviour>(card, "Perks");
			for (var i = 0; i < 3; i++) {
				var perk = Add<ShopSkinPerkBehaviour>(skin.perksBehaviour.gameObject, "Perk" + i).gameObject;
				perk.AddComponent<Image>();
				Add<TextMeshProUGUI>(perk, "Description");
			}
			skin.buyButton = Add<Button>(card, "Buy");
			skin.buyButton.gameObject.AddComponent<Image>();
			skin.priceLabel = Add<TextMeshProUGUI>(skin.buyButton.gameObject, "Price");
			skin.ownedLabel = Add<TextMeshProUGUI>(card, "Owned");
		}

		/// <summary>
		/// Deactivates the object before adding behaviours, as the shop does. The popup is given
		/// the same item as the shop's free coins panel. Both Ok and Close close the one returned
		/// Window, whose Open the caller wires to the claim button.
		/// </summary>
		private static Window BuildFreeCoinsPopup(GameObject go, DailyAdCurrencyShopItem item)
		{
			go.SetActive(false);
			var window = go.AddComponent<Window>();
			var popup = go.AddComponent<FreeCoinsPopupBehaviour>();
			popup.freeCoinsShopItem = item;
			popup.currencyParticlesStartPosition = go.transform;
			popup.doubleButton = Add<Button>(go, "Double");
			popup.okButton = Add<Button>(go, "Ok");
			popup.okButton.gameObject.AddComponent<CloseWindowButton>()._window = window;
			Add<CloseWindowButton>(go, "Close")._window = window;
			return window;
		}
	}
}
