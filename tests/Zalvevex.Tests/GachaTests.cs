using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.Skins;

namespace Zalvevex.Tests
{
	// The gacha: the main menu's notice buys a draw with coins, the draw unlocks a random skin, the reveal
	// window shows it and, once opened, closes back to the main menu.
	[Collection("PlayerLoop")]
	public class GachaTests : IDisposable
	{
		private const string Collect = "Scene/Canvas/MainMenu/Gacha/Collect";
		private const string Open = "Scene/Canvas/Gacha/Open";
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			_game.Dispose();
		}

		private GameObject Get(string path)
		{
			return _game.scene.root.transform.Find(path).gameObject;
		}

		private string Label(string path)
		{
			return Get(path).GetComponent<TextMeshProUGUI>().text;
		}

		private int Coins
		{
			get { return (int)_game.contexts.meta.currencyEntity.currency.value; }
		}

		private void GiveCoins(int amount)
		{
			_game.container.Resolve<CurrencyService>().AddCurrency(amount);
			_game.Frames(1);
		}

		private PlayerSkin Shown()
		{
			var skins = _game.container.Resolve<SkinsService>();
			return _game.container.Resolve<SkinConfig>().skins.Single(s => skins.GetLocalizedSkinName(s) == Label("Canvas/Gacha/SkinInfo/Name"));
		}

		// Each skin's level and experience as one number that grows by one with each experience point.
		private IEnumerable<KeyValuePair<PlayerSkin, int>> Progress()
		{
			var skins = _game.container.Resolve<SkinsService>();
			foreach (var skin in _game.container.Resolve<SkinConfig>().skins) {
				var entity = skins.GetUnlockedSkinEntity(skin);
				int total = entity.skinExperience.value;
				for (int level = 1; level < entity.skinLevel.value; level++) total += skin.expRequiredForLevels[level];
				yield return new KeyValuePair<PlayerSkin, int>(skin, total);
			}
		}

		[Fact]
		public void ADrawUnlocksARandomSkinTheRevealShowsItThenReturnsToTheMainMenu()
		{
			_game.Start();
			var skins = _game.container.Resolve<SkinsService>();
			Assert.False(Get("Canvas/Gacha").activeSelf);
			Assert.False(Get("GachaRenderer").activeSelf);
			GiveCoins(300);
			var menuOpened = 0;
			Get("Canvas/MainMenu").GetComponent<Common.GUI.Window>().Opened.Add(() => menuOpened++);

			// The reveal opens once the drawn skin is unlocked, a frame after the draw.
			_game.Click(Collect);
			_game.Frames(1);
			Assert.True(Get("Canvas/Gacha").activeSelf);
			Assert.True(Get("GachaRenderer").activeSelf);
			Assert.Equal(0, Coins);
			var skin = Shown();
			var isNew = Get("Canvas/Gacha/SkinInfo/New").activeSelf;
			Assert.Equal(isNew, skin != _game.container.Resolve<PlayerConfig>().defaultSkin);
			Assert.Equal(skins.GetLocalizedDescription(skin), Label("Canvas/Gacha/SkinInfo/Description"));

			// The first tap opens the chest: the skin's model takes its place, then its level shows.
			_game.Click(Open);
			Assert.Equal(1, Get("GachaRenderer/SkinHolder").transform.childCount);
			_game.Frames(20);
			Assert.False(Get("GachaRenderer/Chest").activeSelf);
			// A new skin starts at level 1; the default skin's one experience point takes it to level 2.
			Assert.Equal(isNew ? "1" : "2", Label("Canvas/Gacha/SkinLevel/Level"));
			Assert.Equal(isNew ? "0/1" : "0/2", Label("Canvas/Gacha/SkinLevel/Experience"));

			// Too early a second tap is ignored; a later one closes the reveal and reopens the main menu.
			_game.Click(Open);
			Assert.True(Get("Canvas/Gacha").activeSelf);
			_game.Frames(30);
			_game.Click(Open);
			Assert.False(Get("Canvas/Gacha").activeSelf);
			Assert.False(Get("GachaRenderer").activeSelf);
			Assert.True(Get("Canvas/MainMenu").activeSelf);
			Assert.Equal(1, menuOpened);
			Assert.Empty(_game.errors);

			// The drawn skin and the spent coins are saved.
			_game.Start();
			skins = _game.container.Resolve<SkinsService>();
			skin = _game.container.Resolve<SkinConfig>().skins.Single(s => s.name == skin.name);
			Assert.True(skins.IsUnlocked(skin));
			Assert.Equal(isNew ? 1 : 2, skins.GetUnlockedSkinLevel(skin));
			Assert.Equal(0, Coins);

			// A draw from the run's summary returns to the summary.
			GiveCoins(300);
			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			_game.Run(10, 0, 1);
			_game.Click("Scene/Canvas/GameOver/Summary/Panels/Gacha/Collect");
			_game.Frames(1);
			_game.Click(Open);
			_game.Frames(30);
			_game.Click(Open);
			Assert.False(Get("Canvas/Gacha").activeSelf);
			Assert.True(Get("Canvas/GameOver/Summary").activeSelf);
			Assert.False(Get("Canvas/MainMenu").activeSelf);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void WithoutEnoughCoinsNothingIsDrawn()
		{
			_game.Start();
			GiveCoins(299);
			var notice = Get("Canvas/MainMenu/Gacha").GetComponent<GameOverNotifications.UI.GameOverGachaNotificationBehaviour>();
			Assert.False(notice.IsAvailable());

			_game.Click(Collect);
			_game.Frames(5);
			Assert.False(Get("Canvas/Gacha").activeSelf);
			Assert.Equal(299, Coins);
			Assert.Single(_game.contexts.meta.GetGroup(MetaMatcher.UnlockedSkin).GetEntities());

			GiveCoins(1);
			Assert.True(notice.IsAvailable());
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void WhenEverySkinIsOwnedADrawAddsExperienceAndEachRevealStartsClosed()
		{
			_game.Start();
			var skins = _game.container.Resolve<SkinsService>();
			foreach (var owned in _game.container.Resolve<SkinConfig>().skins) skins.UnlockSkin(owned);
			GiveCoins(600);

			for (int draw = 0; draw < 2; draw++) {
				var before = Progress().ToList();
				_game.Click(Collect);
				_game.Frames(1);
				var skin = Shown();
				Assert.False(Get("Canvas/Gacha/SkinInfo/New").activeSelf);
				Assert.Equal(before.Select(p => p.Key == skin ? p.Value + 1 : p.Value), Progress().Select(p => p.Value));

				// Every reveal starts with the chest shut: the first tap opens it and does not close the window.
				_game.Click(Open);
				Assert.True(Get("Canvas/Gacha").activeSelf);
				Assert.Equal(1, Get("GachaRenderer/SkinHolder").transform.childCount);
				_game.Frames(40);
				_game.Click(Open);
				Assert.False(Get("Canvas/Gacha").activeSelf);
			}
			Assert.Equal(0, Coins);
			Assert.Empty(_game.errors);
		}
	}
}
