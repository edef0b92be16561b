using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.MetaLevel;
using Zalvevex.Inventory.Skins;
using Zalvevex.UI;
using Zalvevex.UI.Carousel;

namespace Host
{
	// The main menu (play button, the buttons that open other windows), the top bar's coin and level labels,
	// and the skins window with its carousel. Button calls that the editor would wire are added as listeners.
	public partial class Scene
	{
		static partial void BuildInventoryScreens(Scene scene, GameObject canvas, AssetLoader assets)
		{
			var topBar = Child(canvas, "TopBar");
			((RectTransform)topBar.transform).sizeDelta = new Vector2(1080, 160);
			var templates = Child(canvas, "Templates");
			templates.SetActive(false);
			Add<TextMeshProUGUI>(topBar, "Coins").gameObject.AddComponent<CurrencyViewBehaviour>().coinPrefab = Child(templates, "Coin");
			Add<TextMeshProUGUI>(topBar, "Level").gameObject.AddComponent<MetaLevelLabel>();

			var mainMenu = Add<Window>(canvas, "MainMenu");
			var skins = Add<Window>(canvas, "Skins");
			skins.gameObject.SetActive(false);

			var play = Add<PlayRandomSkinButton>(mainMenu.gameObject, "PlayButton").gameObject;
			play.AddComponent<CloseWindowButton>()._window = mainMenu;
			play.AddComponent<HideTopBarButton>();

			var openSkins = Add<AddWindowToHistoryButton>(mainMenu.gameObject, "SkinsButton");
			openSkins._window = mainMenu;
			openSkins.GetComponent<Button>().onClick.AddListener(mainMenu.Close);
			openSkins.GetComponent<Button>().onClick.AddListener(skins.Open);
			Add<CloseWindowButton>(skins.gameObject, "Close")._window = skins;

			// The carousel: skin models made from the element template, with blank renderers to colour.
			var skinConfig = (SkinConfig)assets.Get("SkinConfig.json");
			foreach (var skin in skinConfig.skins) {
				Add<SkinnedMeshRenderer>(skin.prefab, "Body");
			}
			var swiper = Add<HorizontalSwiper>(skins.gameObject, "Swiper");
			skins.gameObject.AddComponent<SkinsCarouselBehaviour>().swiper = swiper;
			swiper.positionDifference = new Vector3(2f, 0f, 1f);
			swiper.prewarmElementsCount = skinConfig.skins.Count;
			swiper.gameObject.AddComponent<HorizontalSwiperSoundsController>().swipedSound = new AudioClip { name = "Swipe" };
			var element = Add<SkinCarouselElement>(swiper.gameObject, "Element");
			element.normalShader = new Shader { name = "Standard" };
			element.grayScaleShader = new Shader { name = "Grayscale" };
			Add<Button>(skins.gameObject, "Previous").onClick.AddListener(swiper.MoveAllRight);
			Add<Button>(skins.gameObject, "Next").onClick.AddListener(swiper.MoveAllLeft);

			// Views of the selected skin: a button per level, the "new" mark, the rays of the equipped one, its perks.
			for (int level = 1; level <= 3; level++) {
				var levelButton = Add<Image>(skins.gameObject, "Level" + level).gameObject.AddComponent<EquipSkinLevelButton>();
				levelButton.swiper = swiper;
				levelButton.skinLevel = level;
				levelButton.equippedIndicator = Child(levelButton.gameObject, "Equipped");
			}
			Add<NewSkinIndicatorBehaviour>(skins.gameObject, "New").swiper = swiper;
			Add<EquippedRaysBehaviour>(skins.gameObject, "Rays").swiper = swiper;
			Add<SpriteRenderer>(Child(skins.gameObject, "Rays"), "Sprite");
			var perks = Add<PerksWindow>(skins.gameObject, "Perks");
			perks.swiper = swiper;
			perks.window = skins;
			var perk = Add<BasicPerkElement>(perks.gameObject, "Perk");
			perk.perkValue = Add<TextMeshProUGUI>(perk.gameObject, "Value");
			perk.image = Add<Image>(perk.gameObject, "Icon");
		}
	}
}
