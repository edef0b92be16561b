using UnityEngine;
using Zenject;
using Zalvevex.Inventory.Skins;

namespace Zalvevex.Player
{
	/// <summary>
	/// The player character: its core entity carries the Player flag and this view, which builds the
	/// equipped skin's model with the material of its level.
	/// </summary>
	public class PlayerSkinView : MonoBehaviour, ISkinView
	{
		[Inject] private readonly Contexts _contexts;
		[Inject] private readonly SkinsService _skinsService;

		private GameObject _model;

		private void Awake()
		{
			var entity = _contexts.core.CreateEntity();
			entity.isPlayer = true;
			entity.AddSkinView(this);
		}

		public void ChangeSkin(PlayerSkin skin, int level)
		{
			if (_model != null) {
				Destroy(_model);
			}
			_model = Instantiate(skin.prefab, transform);
			var material = _skinsService.GetSkinLevelMaterial(skin, level);
			foreach (var skinRenderer in _model.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
				skinRenderer.material = material;
			}
		}
	}
}
