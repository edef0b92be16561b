/*
 * Drives the inventory features through a fresh GameSession per test, finding scene objects by
 * path, resolving services from the scene's container and reading the Entitas-style contexts. The
 * test object registers itself as a currency, permanent-item and meta-level listener, and it also
 * captures log lines that start with "Analytics: ". As a result, listener callbacks and analytics
 * events land in one list, `_heard`, and tests filter that list by prefix. Many tests call Start a
 * second time to restart on the same data folder and check what was saved. Every test ends by
 * asserting that nothing logged an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalvevex.Common;
using Zalvevex.Inventory;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.MetaLevel;
using Zalvevex.Inventory.PermanentItems;
using Zalvevex.Inventory.Skins;

namespace Zalvevex.Tests
{
	// Coins, meta level, permanent items, skins, the skin carousel and the window plumbing, through the host's scene.
	[Collection("PlayerLoop")]
	public class InventoryTests : IDisposable, ICurrencyChangedListener, IPermanentItemsListener, IMetaLevelListener
	{
		/// <summary>
		/// The session's constructor already points the game at a temporary data folder and starts
		/// collecting errors, and its Dispose deletes that folder.
		/// </summary>
		private readonly GameSession _game = new GameSession();
		/// <summary>
		/// Entries arrive in the order they happen. Listener callbacks add "coins a&gt;b", "item
		/// name" or "level a&gt;b", and analytics log lines add their text without the prefix.
		/// </summary>
		private readonly List<string> _heard = new List<string>();

		public InventoryTests()
		{
			// Analytics events reach the test only as log messages, so this subscription is what
			// lets tests assert on them.
			Application.logMessageReceived += OnLog;
		}

		public void Dispose()
		{
			// Unity's log event is static, so the handler is removed before disposal; otherwise
			// later tests in the collection would keep adding to this instance's list.
			Application.logMessageReceived -= OnLog;
			_game.Dispose();
		}

		private void OnLog(string message, string stackTrace, LogType type)
		{
			// 11 is the length of "Analytics: ", so "Analytics: level_up level=3" is stored as
			// "level_up level=3".
			if (message.StartsWith("Analytics: ")) _heard.Add(message.Substring(11));
		}

		/// <summary>
		/// These fire only after a test adds this object as a listener on a meta entity; their
		/// prefixes "coins", "item" and "level" are what the assertions filter on.
		/// </summary>
		public void OnCurrencyChanged(int fromValue, int toValue) { _heard.Add("coins " + fromValue + ">" + toValue); }
		public void OnPermanentItemAdded(PermanentItem item) { _heard.Add("item " + item.name); }
		public void OnMetaLevelChanged(int oldLevel, int newLevel) { _heard.Add("level " + oldLevel + ">" + newLevel); }

		/// <summary>
		/// Resolves from the current scene's container, so after a second Start it returns the
		/// rebuilt scene's services.
		/// </summary>
		private T Get<T>() { return _game.container.Resolve<T>(); }
		/// <summary>
		/// Tests rely on this returning null for a closed window or a missing object, which is why
		/// they assert Null or NotNull on it.
		/// </summary>
		private static GameObject Find(string path) { return Host.Program.Find(path); }
		private static string Text(string path) { return Find(path).GetComponent<TMP_Text>().text; }
		private PlayerSkin Skin(string name) { return Get<SkinConfig>().skins.Single(s => s.name == name); }
		/// <summary>
		/// The skin the carousel is centred on: the swiper's selected element, cast from the data
		/// cached on its CarouselElement.
		/// </summary>
		private PlayerSkin Selected { get { return (PlayerSkin)Find("Scene/Canvas/Skins/Swiper").GetComponent<HorizontalSwiper>().currentlySelectedGameObject.GetComponent<UI.Carousel.CarouselElement>().DataCache; } }
		/// <summary>
		/// GetSingleEntity expects exactly one entity with a coins multiplier.
		/// </summary>
		private float Multiplier { get { return _game.contexts.meta.GetGroup(MetaMatcher.CoinsMultiplier).GetSingleEntity().coinsMultiplier.value; } }

		private Item GetItem(string name)
		{
			// Single throws if the scene has no ItemsInstaller or more than one, or if no item or
			// several items carry the name.
			return _game.scene.context.ScriptableObjectInstallers.OfType<ItemsInstaller>().Single().itemsConfig.items.Single(i => i.name == name);
		}

		[Fact]
		public void CoinsAreAddedSpentShownNotifiedAndSaved()
		{
			_game.Start();
			// Adding this object as a listener on a new meta entity subscribes it to currency
			// changes.
			_game.contexts.meta.CreateEntity().AddCurrencyChangedListener(this);
			Assert.Equal("0", Text("Scene/Canvas/TopBar/Coins"));

			Get<CurrencyService>().AddCurrency(100);
			// A negative amount spends: 100 - 30 = 70. The spend is recorded as its own change and
			// as a spent event of 30.
			Get<CurrencyService>().AddCurrency(-30);
			_game.Frames(1);

			Assert.Equal("70", Text("Scene/Canvas/TopBar/Coins"));
			// Listener calls and analytics logs interleave, so the entries are sorted ordinally.
			// The "c" filter keeps both kinds; "coins 0>100" sorts before "coins 100>70" because
			// '0' < '1'.
			Assert.Equal(new[] { "coins 0>100", "coins 100>70", "currency_earned value=100", "currency_spent value=30" },
				_heard.Where(h => h.StartsWith("c")).OrderBy(h => h, StringComparer.Ordinal));
			// Restarting on the same data reloads the saved balance, both in the context and on
			// the label.
			_game.Start();
			Assert.Equal(70, (int)_game.contexts.meta.currency.value);
			Assert.Equal("70", Text("Scene/Canvas/TopBar/Coins"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void GainedCoinsFlyToTheLabelAndCountWhenTheyLand()
		{
			_game.Start();
			var animations = Get<AnimateCurrencyGainedService>();
			// The request for 40 matches the gain that follows. The request for 999 matches
			// nothing, so it stays queued.
			animations.AddRequest(new Vector3(0f, -500f, 0f), 40);
			var unclaimed = animations.AddRequest(Vector3.zero, 999);

			Get<CurrencyService>().AddCurrency(40);
			// A matched gain spawns a flying coin, and the label keeps its old value until the
			// coin lands.
			_game.Frames(1);
			var coin = Find("Scene/Canvas/TopBar/Coin(Clone)");
			Assert.NotNull(coin);
			Assert.Equal("0", Text("Scene/Canvas/TopBar/Coins"));

			// A gain that no request targets shows at once, beside the coin still flying.
			Get<CurrencyService>().AddCurrency(5);
			_game.Frames(1);
			Assert.Equal("5", Text("Scene/Canvas/TopBar/Coins"));
			// After the coin lands the label shows 5 + 40 = 45. The clone is destroyed, so Unity's
			// bool conversion is false, and only the unclaimed request is left.
			_game.Frames(20);
			Assert.Equal("45", Text("Scene/Canvas/TopBar/Coins"));
			Assert.False(coin);
			Assert.Equal(new[] { unclaimed }, animations.requests);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void MetaLevelRisesWhenReadyAndIsSaved()
		{
			_game.Start();
			var meta = _game.contexts.meta;
			meta.CreateEntity().AddMetaLevelListener(this);
			Assert.Equal("1", Text("Scene/Canvas/TopBar/Level"));

			// Not ready yet: a level-up request changes nothing.
			meta.experienceEntity.ReplaceExperience(new SecureInt(99));
			_game.contexts.requests.CreateEntity().isLevelUp = true;
			_game.Frames(1);
			// 99 is one short of the 100 the first level costs, so the flag stays false and the
			// request is dropped.
			Assert.False(meta.isPlayerReadyToLevelUp);
			Assert.Equal(1, (int)meta.metaLevel.value);

			// Enough for two levels (100 + 150) at once, with 10 left over.
			meta.experienceEntity.ReplaceExperience(new SecureInt(260));
			// This frame lets the readiness flag update before the level-up request is made.
			_game.Frames(1);
			Assert.True(meta.isPlayerReadyToLevelUp);
			_game.contexts.requests.CreateEntity().isLevelUp = true;
			_game.Frames(2);

			Assert.Equal("3", Text("Scene/Canvas/TopBar/Level"));
			Assert.False(meta.isPlayerReadyToLevelUp);
			// A two-level jump gives one analytics event for the final level and one listener call
			// spanning 1 to 3. The leftover experience is 260 - 100 - 150 = 10.
			Assert.Equal(new[] { "level_up level=3", "level 1>3" }, _heard.Where(h => h.StartsWith("level")));
			_game.Start();
			Assert.Equal("3", Text("Scene/Canvas/TopBar/Level"));
			Assert.Equal(10, (int)_game.contexts.meta.experience.value);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void PermanentItemIsReceivedNotifiedOwnedAndLoaded()
		{
			_game.Start();
			_game.contexts.meta.CreateEntity().AddPermanentItemsListener(this);
			var multiplier = (PermanentItem)GetItem("Item_CoinsMultiplier");
			Assert.Equal(1f, Multiplier);

			// Receiving the item makes it owned and doubles the multiplier from 1 to 2.
			multiplier.Receive();
			_game.Frames(1);

			Assert.Equal(new[] { "item Item_CoinsMultiplier" }, _heard.Where(h => h.StartsWith("item")));
			Assert.True(Get<PermanentItemsService>().IsItemOwned(multiplier));
			Assert.Equal(2f, Multiplier);
			_game.Start();
			// After the restart the item is looked up again, because the config comes from the
			// rebuilt scene.
			Assert.True(Get<PermanentItemsService>().IsItemOwned((PermanentItem)GetItem("Item_CoinsMultiplier")));
			Assert.False(((PermanentItem)GetItem("Item_UnlimitedQuests")).IsOwned());
			Assert.Equal(2f, Multiplier);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void SavedItemsNoLongerInTheGameAreDropped()
		{
			_game.Start();
			// The saved list names an item the config lacks. After the restart only the known item
			// gets an entity, and no error is logged.
			Get<IStorageService>().SetString("tbs.meta.permanentItems", "{\"itemNames\":[\"Item_Gone\",\"Item_UnlimitedQuests\"]}");
			_game.Start();

			Assert.Equal(new[] { "Item_UnlimitedQuests" }, _game.contexts.meta.GetGroup(MetaMatcher.PermanentItem).GetEntities().Select(e => e.permanentItem.value.name));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void SkinDuplicateLevelsItUpAndTheSkinIsEquippedAtThatLevel()
		{
			_game.Start();
			var archer = Skin("Skin_Archer");
			GetItem("Item_Skin_Archer").Receive();
			_game.Frames(1);
			// Receiving an already unlocked skin raises its level to 2 instead of unlocking it
			// again.
			GetItem("Item_Skin_Archer").Receive();
			_game.Frames(2);
			Assert.Equal(2, Get<SkinsService>().GetUnlockedSkinLevel(archer));

			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			// The carousel order is Archer, Knight, Mage, Dragon, so Previous from the default
			// Knight lands on Archer. The 30 frames let the swipe settle.
			_game.Click("Scene/Canvas/Skins/Previous");
			_game.Frames(30);
			Assert.Same(archer, Selected);
			// Clicking a level button equips the selected skin at that level, which also switches
			// the player's material to the level-2 one.
			_game.Click("Scene/Canvas/Skins/Level2");

			var equipped = _game.contexts.core.playerEntity.currentEquippedSkin;
			Assert.Same(archer, equipped.value);
			Assert.Equal(2, equipped.level);
			Assert.Equal("Material_Archer_2", Find("Scene/Player").GetComponentInChildren<SkinnedMeshRenderer>().material.name);
			Assert.NotNull(Find("Scene/Canvas/Skins/Level2/Equipped"));
			Assert.Null(Find("Scene/Canvas/Skins/Level1/Equipped"));
			// There is only one unlock event despite the two receives, followed by the equip
			// event.
			Assert.Equal(new[] { "skin_unlocked skin_id=Skin_Archer", "skin_equipped skin_id=Skin_Archer" }, _heard.Where(h => h.EndsWith("Archer")));
			_game.Start();
			equipped = _game.contexts.core.playerEntity.currentEquippedSkin;
			Assert.Equal("Skin_Archer", equipped.value.name);
			Assert.Equal(2, equipped.level);
			Assert.Equal(2, Get<SkinsService>().GetUnlockedSkinLevel(equipped.value));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void LockedLevelWarnsAndLostSkinFallsBackToTheDefault()
		{
			_game.Start();
			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			// Level 3 is not reached, so its button is drawn at half alpha. Clicking it shows a
			// message, and the skin stays equipped at level 1.
			Assert.Equal(0.5f, Find("Scene/Canvas/Skins/Level3").GetComponent<Image>().color.a);
			_game.Click("Scene/Canvas/Skins/Level3");

			Assert.Equal("Reach skin level 3 first", Text("Scene/Canvas/Overlay/Message(Clone)/Label"));
			Assert.Equal(1, _game.contexts.core.playerEntity.currentEquippedSkin.level);

			// The saved current skin is not unlocked, so after the restart the Knight is equipped
			// instead.
			Get<IStorageService>().SetString("tbs.meta.currentSkin", "Skin_Dragon");
			_game.Start();
			Assert.Equal("Skin_Knight", _game.contexts.core.playerEntity.currentEquippedSkin.value.name);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void CarouselBrowsesSkinsAndShowsTheSelectedOne()
		{
			_game.Start();
			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			var swiper = Find("Scene/Canvas/Skins/Swiper").GetComponent<HorizontalSwiper>();
			Assert.Equal(new[] { "Skin_Archer", "Skin_Knight", "Skin_Mage", "Skin_Dragon" },
				swiper.GetAllObjects().Select(o => o.GetComponent<UI.Carousel.CarouselElement>().DataCache.name));
			Assert.Same(Skin("Skin_Knight"), Selected);
			Assert.NotNull(Find("Scene/Canvas/Skins/Level1/Equipped"));
			Assert.Null(Find("Scene/Canvas/Skins/Perks"));
			_game.Frames(10);
			var rays = Find("Scene/Canvas/Skins/Rays/Sprite").GetComponent<SpriteRenderer>();
			Assert.Equal(1f, rays.color.a);
			// The locked Mage is drawn with the Grayscale shader and the owned Knight with
			// Standard. Once Dragon is received it switches to Standard too.
			Assert.Equal("Grayscale", swiper.GetAllObjects()[2].GetComponentInChildren<SkinnedMeshRenderer>().material.shader.name);
			Assert.Equal("Standard", swiper.GetAllObjects()[1].GetComponentInChildren<SkinnedMeshRenderer>().material.shader.name);

			_game.Click("Scene/Canvas/Skins/Next");
			_game.Frames(30);
			Assert.Same(Skin("Skin_Mage"), Selected);
			// Away from the equipped skin the rays fade out, the equipped marker disappears and
			// level 1 dims. Mage shows its single perk.
			Assert.Equal(0f, rays.color.a);
			Assert.Null(Find("Scene/Canvas/Skins/Level1/Equipped"));
			Assert.Equal(0.5f, Find("Scene/Canvas/Skins/Level1").GetComponent<Image>().color.a);
			Assert.Equal(1, Find("Scene/Canvas/Skins/Perks").GetComponentsInChildren<BasicPerkElement>().Length);

			// Holding the key set for left scrolls on; the skin unlocked meanwhile is marked new once.
			GetItem("Item_Skin_Dragon").Receive();
			_game.Frames(1);
			// The swiper's left key is a public field, set to Space so that the queued press
			// drives the scrolling.
			swiper.keyboardLeftKey = KeyCode.Space;
			Input.QueueKeyPress(KeyCode.Space, 10);
			_game.Frames(60);
			Assert.Same(Skin("Skin_Dragon"), Selected);
			Assert.NotNull(Find("Scene/Canvas/Skins/New"));
			Assert.Equal("Standard", swiper.GetAllObjects()[3].GetComponentInChildren<SkinnedMeshRenderer>().material.shader.name);
			_game.Click("Scene/Canvas/Skins/Previous");
			_game.Click("Scene/Canvas/Skins/Next");
			// Moving away and back clears the New marker, so it shows only once per unlock.
			Assert.Null(Find("Scene/Canvas/Skins/New"));

			// Reopened, it is centred on the equipped skin again.
			_game.Click("Scene/Canvas/Skins/Close");
			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			// Reopening the window resets the selection to the equipped Knight, not the last
			// browsed Dragon.
			Assert.Same(Skin("Skin_Knight"), Selected);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void WindowsOpenCloseReturnAndPlayStartsTheGame()
		{
			_game.Start();
			Assert.Null(Find("Scene/Canvas/Skins"));

			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			Assert.NotNull(Find("Scene/Canvas/Skins"));
			Assert.Null(Find("Scene/Canvas/MainMenu"));
			_game.Click("Scene/Canvas/Skins/Close");
			Assert.Null(Find("Scene/Canvas/Skins"));
			Assert.NotNull(Find("Scene/Canvas/MainMenu"));

			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			_game.Frames(15);
			Assert.Equal(GameState.Gameplay, _game.contexts.meta.gameState.current);
			Assert.Null(Find("Scene/Canvas/MainMenu"));
			// During gameplay the top bar is moved to y 160; back at the menu it returns to 0.
			Assert.Equal(160f, ((RectTransform)Find("Scene/Canvas/TopBar").transform).anchoredPosition.y);

			// After the game over the main menu is back with its top bar, and the next run starts from it.
			_game.Run(10, 0, 1);
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");
			_game.Frames(15);
			Assert.Null(Find("Scene/Canvas/GameOver"));
			Assert.NotNull(Find("Scene/Canvas/MainMenu"));
			Assert.Equal(0f, ((RectTransform)Find("Scene/Canvas/TopBar").transform).anchoredPosition.y);
			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			// No extra frames are run here: the click's own frame is enough to enter gameplay from
			// the menu.
			Assert.Equal(GameState.Gameplay, _game.contexts.meta.gameState.current);
			Assert.Empty(_game.errors);
		}
	}
}
