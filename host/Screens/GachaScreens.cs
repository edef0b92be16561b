/*
 * Wires the gacha components by setting their fields directly on named objects: a collect notice
 * hung under the main menu, and a hidden reveal window with skin-info, skin-level and perks views.
 * It depends on the inventory builder having made MainMenu and its Window.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zalvevex.Gacha.Ui;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.Inventory.Skins;
using Zalvevex.UI;

namespace Host
{
	public partial class Scene
	{
		// The gacha: a notice on the main menu that buys a draw, and the reveal window that shows the drawn skin
		// (Scene/GachaRenderer holds the chest and the model) and then reopens the main menu.
		static partial void BuildGachaScreens(Scene scene, GameObject canvas, AssetLoader assets)
		{
			var notice = Add<GameOverGachaNotificationBehaviour>(Child(canvas, "MainMenu"), "Gacha");
			notice.collectButton = Add<Button>(notice.gameObject, "Collect");
			// content and collectButton name the same object, so the notice's content is the
			// button itself.
			notice.content = notice.collectButton.transform;
			notice.collectButton.gameObject.AddComponent<SetWindowToShowOnGachaCloseButton>().window =
				Child(canvas, "MainMenu").GetComponent<Window>();

			var go = Child(canvas, "Gacha");
			// Inactive, so the reveal window's components wake only when it is first shown.
			go.SetActive(false);
			var gacha = go.AddComponent<GachaWindowBehaviour>();
			go.AddComponent<CloseWindowOnGameStart>();
			gacha.skinInfoDelay = 0.5f;
			gacha.perksDelay = 0.3f;
			gacha.closeAfterOpeningDelay = 1f;
			gacha.openButton = Add<Button>(go, "Open");
			gacha.tapToOpenLabel = Add<TextMeshProUGUI>(go, "TapToOpen");

			var info = Add<SkinInfoBehaviour>(go, "SkinInfo");
			info.nameLabel = Add<TextMeshProUGUI>(info.gameObject, "Name");
			info.rarityLabel = Add<TextMeshProUGUI>(info.gameObject, "Rarity");
			info.descriptionLabel = Add<TextMeshProUGUI>(info.gameObject, "Description");
			info.rarityBackground = Add<Image>(info.gameObject, "RarityBackground");
			// newIndicator takes the bare GameObject rather than a component.
			info.newIndicator = Child(info.gameObject, "New");

			// The level view is both a child of the window and referenced by it through
			// gachaSkinLevelBehaviour.
			var level = gacha.gachaSkinLevelBehaviour = Add<GachaSkinLevelBehaviour>(go, "SkinLevel");
			level.levelLabel = Add<TextMeshProUGUI>(level.gameObject, "Level");
			level.experienceLabel = Add<TextMeshProUGUI>(level.gameObject, "Experience");
			level.experienceBar = Add<Image>(level.gameObject, "ExperienceBar");

			gacha.perksPanel = Add<PerksPanelBehaviour>(go, "Perks");
			gacha.perksPoppingTween = gacha.perksPanel.gameObject.AddComponent<PoppingTween>();
			// One perk element is built under the panel, with its Value label and Image.
			var perk = Add<BasicPerkElement>(gacha.perksPanel.gameObject, "Perk");
			perk.perkValue = Add<TextMeshProUGUI>(perk.gameObject, "Value");
			perk.image = Add<Image>(perk.gameObject, "Image");
		}
	}
}
