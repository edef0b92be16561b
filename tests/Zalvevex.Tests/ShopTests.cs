/*
 * Drives the shop, free coins, ads and the revive button through a GameSession, pressing buttons
 * by scene path and modal buttons by label. It checks coins, labels, button state and ad entities.
 * UnityPurchasing.AnswerPaid decides whether a store purchase is paid; tests set it to true
 * partway through and Dispose sets it back. Several tests call Start again to check that coins,
 * owned items and dates come back after a restart. Some write PlayerPrefs keys before Start to set
 * up a returning or paying player.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.Skins;
using Zalvevex.Purchases;
using Zalvevex.Revive;

namespace Zalvevex.Tests
{
	// The shop, free coins, ads and the revive button, through the host's screens.
	[Collection("PlayerLoop")]
	public class ShopTests : IDisposable
	{
		/// <summary>
		/// Ends in a slash so that item paths can be appended; TrimEnd('/') gives the scroll
		/// content object itself.
		/// </summary>
		private const string Shop = "Scene/Canvas/Shop/Offers/Scroll/Content/";
		/// <summary>
		/// The Buy button of the coin pack panel that Find returns under CoinPacks.
		/// </summary>
		private const string Pack = Shop + "CoinPacks/CurrencyShopItemPanel(Clone)/Buy";
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			// AnswerPaid is static and outlives this instance, so it goes back to false before the
			// next test.
			UnityPurchasing.AnswerPaid = false;
			_game.Dispose();
		}

		private int Coins { get { return (int)_game.contexts.meta.currency.value; } }
		private static GameObject Find(string path) { return Host.Program.Find(path); }
		private static string Text(string path) { return Find(path).GetComponent<TextMeshProUGUI>().text; }

		private void OpenShop()
		{
			_game.Click("Scene/Canvas/MainMenu/ShopButton");
		}

		private void ClickModal(string label)
		{
			// Single throws unless exactly one active ModalButton has a label containing the text.
			// The click is sent straight to that button through ExecuteEvents, then one frame
			// runs.
			var button = UnityEngine.Object.FindObjectsOfType<ModalButton>().Single(b => b.gameObject.activeInHierarchy && b.label.text.Contains(label));
			ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			_game.Frames(1);
		}

		private bool AdShown(AdProvider.AdType type)
		{
			// True when any entity in the AdStart group has this ad type.
			return _game.contexts.meta.GetGroup(MetaMatcher.AdStart).GetEntities().Any(e => e.adStart.adType == type);
		}

		[Fact]
		public void CoinPackForRealMoneyAddsCoinsAndRemovesAdsOnlyWhenPaid()
		{
			_game.Start();
			OpenShop();
			var coins = Coins;
			_game.Click(Pack);
			// While unpaid, the click changes neither the coins nor the remove-ads label.
			Assert.Equal(coins, Coins);
			Assert.Equal("Remove ads with any purchase", Text(Shop + "RemoveAdsLabel"));

			UnityPurchasing.AnswerPaid = true;
			_game.Click(Pack);
			// Once paid, the pack adds 500 coins and removes ads.
			Assert.Equal(coins + 500, Coins);
			Assert.Equal("Ads removed", Text(Shop + "RemoveAdsLabel"));
			// A pack added while the shop is open: the panels are rebuilt, one a pack.
			var packs = _game.contexts.meta.GetGroup(MetaMatcher.CurrencyShopItem).GetEntities();
			// A new entity reusing the first pack's item counts as one more pack, so after a frame
			// the active children under CoinPacks number the packs plus one.
			_game.contexts.meta.CreateEntity().AddCurrencyShopItem(packs[0].currencyShopItem.item);
			_game.Frames(1);
			Assert.Equal(packs.Length + 1, Find(Shop + "CoinPacks").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
			_game.Start();
			OpenShop();
			// After a restart the 500 coins and the removed ads remain.
			Assert.Equal(coins + 500, Coins);
			Assert.Equal("Ads removed", Text(Shop + "RemoveAdsLabel"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void DailySkinOfferIsBoughtWithCoinsAfterConfirmation()
		{
			_game.Start();
			var offer = (SkinShopItem)_game.contexts.meta.currentDailyOffer.offers[0];
			// Coins rise by the price plus 10. With a price of 300, the buy leaves 10, and the
			// assert below expects that to be the whole balance, so the session starts at 0 coins.
			_game.container.Resolve<CurrencyService>().AddCurrency(offer.price.value + 10);
			OpenShop();
			Assert.Equal(offer.price.GetPriceString(), Text(Shop + "DailyOffers/Skin0/Buy/Price"));
			Assert.Equal(offer.GetLocalizedName(), Text(Shop + "DailyOffers/Skin0/Name"));

			_game.Click(Shop + "DailyOffers/Skin0/Buy");
			// Buy only opens the confirmation. The skin unlocks once the button labelled with the
			// price is pressed.
			Assert.False(_game.container.Resolve<SkinsService>().IsUnlocked(offer));
			ClickModal(offer.price.value.ToString());

			Assert.True(_game.container.Resolve<SkinsService>().IsUnlocked(offer));
			Assert.Equal(10, Coins);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void ShortOfCoinsThePackThatCoversItIsOfferedThenTheSkinIsBought()
		{
			_game.Start();
			var offer = (SkinShopItem)_game.contexts.meta.currentDailyOffer.offers[0];
			// Adding price − 100 − Coins leaves the balance exactly 100 short, e.g. price 800 with
			// 0 coins gives 700.
			_game.container.Resolve<CurrencyService>().AddCurrency(offer.price.value - 100 - Coins);
			OpenShop();

			// Refused, then not paid by the store: nothing changes.
			_game.Click(Shop + "DailyOffers/Skin0/Buy");
			ClickModal(offer.price.value.ToString());
			// Being short, confirming the price opens an offer of the 500-coin pack.
			Assert.Equal("Get 500<sprite name=coin> for $0.99?", Find("Scene/Canvas/Modal/Content").GetComponent<TextMeshProUGUI>().text);
			ClickModal("No");
			_game.Click(Shop + "DailyOffers/Skin0/Buy");
			ClickModal(offer.price.value.ToString());
			ClickModal("Yes");
			// Yes, with the store not paying, leaves the balance at price − 100.
			Assert.Equal(offer.price.value - 100, Coins);

			UnityPurchasing.AnswerPaid = true;
			_game.Click(Shop + "DailyOffers/Skin0/Buy");
			ClickModal(offer.price.value.ToString());
			ClickModal("Yes");
			// Once paid, the pack's 500 covers the gap and the skin is bought: price − 100 + 500 −
			// price = 400. No modal is left.
			Assert.Equal(400, Coins);
			Assert.True(_game.container.Resolve<SkinsService>().IsUnlocked(offer));
			Assert.Null(Find("Scene/Canvas/Modal"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void ShopTabsSwitchAndTheShopScrollsToATargetPanel()
		{
			_game.Start();
			_game.Click("Scene/Canvas/MainMenu/FreeCoinsButton");
			var content = (RectTransform)Find(Shop.TrimEnd('/')).transform;
			// The free coins panel (y -1200, 200 high) centred in the 800 high view.
			Assert.Equal(900f, content.anchoredPosition.y);
			Assert.Null(Find("Scene/Canvas/MainMenu"));
			_game.Frames(15);
			// After 15 frames the selected tab sits 20 higher.
			Assert.Equal(20f, ((RectTransform)Find("Scene/Canvas/Shop/ShopTab").transform).anchoredPosition.y);

			_game.Click("Scene/Canvas/Shop/SkinsTab");
			_game.Frames(15);
			Assert.Null(Find(Shop.TrimEnd('/')));
			Assert.NotNull(Find("Scene/Canvas/Shop/Skins"));
			Assert.Equal(0f, ((RectTransform)Find("Scene/Canvas/Shop/ShopTab").transform).anchoredPosition.y);
			// The tab offsets swap: Shop at 0, Skins at 20.
			Assert.Equal(20f, ((RectTransform)Find("Scene/Canvas/Shop/SkinsTab").transform).anchoredPosition.y);

			// Without a target the shop opens at the top; closing it returns to the main menu.
			_game.Click("Scene/Canvas/Shop/ShopTab");
			Assert.Equal(0f, content.anchoredPosition.y);
			_game.Click("Scene/Canvas/Shop/Close");
			Assert.NotNull(Find("Scene/Canvas/MainMenu"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void FreeCoinsAreClaimedForFreeThenDoubledByARewardedAd()
		{
			_game.Start();
			OpenShop();
			var coins = Coins;
			Assert.Equal("Claim", Text(Shop + "FreeCoins/Claim/Label"));
			Assert.Null(Find(Shop + "FreeCoins/Timer"));

			_game.Click(Shop + "FreeCoins/Claim");
			// The claim adds 100 at once. Double adds another 100, but only after 40 frames.
			Assert.Equal(coins + 100, Coins);
			_game.Click("Scene/Canvas/FreeCoinsPopup/Double");
			Assert.Equal(coins + 100, Coins);
			_game.Frames(40);
			Assert.Equal(coins + 200, Coins);
			// Once claimed, the timer starts at 23:59:.
			Assert.StartsWith("23:59:", Text(Shop + "FreeCoins/Timer"));
			_game.Click("Scene/Canvas/FreeCoinsPopup/Ok");

			// In the ad's cooldown a claim plays no ad and gives nothing, though the next ad has loaded.
			_game.Frames(40);
			_game.Click(Shop + "FreeCoins/Claim");
			_game.Frames(40);
			// During the cooldown the balance stays at +200 and no Double button is offered.
			Assert.Equal(coins + 200, Coins);
			Assert.Null(Find("Scene/Canvas/FreeCoinsPopup/Double"));
			_game.Click("Scene/Canvas/FreeCoinsPopup/Ok");

			// After it an ad claims them, and the popup that offers another ad can be declined.
			_game.contexts.meta.ReplaceCoinsAdAvailableDate(DateTime.Now.AddSeconds(-1));
			_game.Frames(1);
			_game.Click(Shop + "FreeCoins/Claim");
			_game.Frames(40);
			Assert.Equal(coins + 300, Coins);
			_game.Click("Scene/Canvas/FreeCoinsPopup/Close");
			Assert.Null(Find("Scene/Canvas/FreeCoinsPopup"));

			// The next free coins wait for the saved date after a restart.
			_game.Start();
			OpenShop();
			// After a restart the timer again reads 23:59: and the free item is unavailable.
			Assert.StartsWith("23:59:", Text(Shop + "FreeCoins/Timer"));
			Assert.False(_game.container.Resolve<PurchasesConfig>().adShopItem.IsFreeAvailable());
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void RewardedAdReadinessReachesTheFreeCoinsLabel()
		{
			// The next free coins date is saved one hour ahead as DateTime.ToBinary text, so the
			// label shows the ad sprite instead of Claim.
			PlayerPrefs.SetString("tbs.meta.nextFreeCoinsDate", DateTime.Now.AddHours(1).ToBinary().ToString());
			_game.Start();
			OpenShop();
			Assert.Equal("<sprite name=ad>", Text(Shop + "FreeCoins/Claim/Label"));

			bool? rewarded = null;
			// Calls the ad service directly. A frame later the label reads Claim; after 70 more
			// frames the callback has reported true and the label is back to the ad sprite.
			_game.container.Resolve<IAdService>().ShowRewardedAd("Test", r => rewarded = r);
			_game.Frames(1);
			Assert.Equal("Claim", Text(Shop + "FreeCoins/Claim/Label"));
			_game.Frames(70);
			Assert.True(rewarded);
			Assert.Equal("<sprite name=ad>", Text(Shop + "FreeCoins/Claim/Label"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void StartupInterstitialShowsOnlyToReturningNonPayingPlayers()
		{
			_game.Start();
			// A first session shows no interstitial at start.
			Assert.False(AdShown(AdProvider.AdType.Interstitial));

			// One finished round and a second session make a returning player, and that start
			// plays an interstitial.
			PlayerPrefs.SetInt("tbs.meta.roundsFinished", 1);
			PlayerPrefs.SetInt("tbs.meta.sessionsCount", 2);
			_game.Start();
			Assert.True(AdShown(AdProvider.AdType.Interstitial));

			// The saved paying-user flag stops it.
			PlayerPrefs.SetInt("tbs.inapp.payingUser", 1);
			_game.Start();
			Assert.False(AdShown(AdProvider.AdType.Interstitial));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void GameOverInterstitialsFollowTheirRules()
		{
			// A returning player's first round of the session.
			PlayerPrefs.SetInt("tbs.meta.roundsFinished", 2);
			PlayerPrefs.SetInt("tbs.meta.sessionsCount", 1);
			_game.Start();
			_game.Run(0, 0, 1);
			// Two finished rounds in the first session: the first game over shows
			// FirstInterstitial, which is gone 61 frames later.
			Assert.NotNull(Find("Scene/Canvas/GameOver/FirstInterstitial"));
			_game.Frames(61);
			Assert.Null(Find("Scene/Canvas/GameOver/FirstInterstitial"));

			// Later rounds: only after more than one round at the minimum score, and the minimum time.
			_game.container.Resolve<GameStateService>().SetState(GameState.MainMenu);
			// Two rounds at score 5 straight after show no interstitial. After 1800 frames a
			// score-1 round shows none, and a score-5 round shows one.
			_game.Run(0, 0, 5);
			_game.Run(0, 0, 5);
			Assert.Null(Find("Scene/Canvas/GameOver/Interstitial"));
			_game.Frames(1800);
			_game.Run(0, 0, 1);
			Assert.Null(Find("Scene/Canvas/GameOver/Interstitial"));
			_game.Run(0, 0, 5);
			Assert.NotNull(Find("Scene/Canvas/GameOver/Interstitial"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void ReviveButtonConsumesOnlyARevivingWaitingForInput()
		{
			_game.Start();
			var meta = _game.contexts.meta;
			// With no revive state the button adds none, and in ModalDisplayed it leaves the state
			// alone. Only WaitingForInput becomes Consumed.
			_game.Click("Scene/Canvas/Revive/Consume");
			Assert.False(meta.hasReviveState);

			meta.ReplaceReviveState(ReviveState.ModalDisplayed);
			_game.Click("Scene/Canvas/Revive/Consume");
			Assert.Equal(ReviveState.ModalDisplayed, meta.reviveState.current);

			meta.ReplaceReviveState(ReviveState.WaitingForInput);
			_game.Click("Scene/Canvas/Revive/Consume");
			Assert.Equal(ReviveState.Consumed, meta.reviveState.current);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void PermanentShopItemIsBoughtOnceAndStaysOwned()
		{
			_game.Start();
			OpenShop();
			var buy = Find(Shop + "PermanentItems/Item0/Buy").GetComponent<Button>();
			_game.Click(Shop + "PermanentItems/Item0/Buy");
			// While unpaid, the first permanent item stays buyable.
			Assert.True(buy.interactable);

			UnityPurchasing.AnswerPaid = true;
			_game.Click(Shop + "PermanentItems/Item0/Buy");
			Assert.False(buy.interactable);
			// Once bought, it stays unbuyable after a restart, while the second item is still
			// buyable.
			_game.Start();
			OpenShop();
			Assert.False(Find(Shop + "PermanentItems/Item0/Buy").GetComponent<Button>().interactable);
			Assert.True(Find(Shop + "PermanentItems/Item1/Buy").GetComponent<Button>().interactable);
			Assert.Empty(_game.errors);
		}
	}
}
