/*
 * Boots the game through a GameSession and checks the boot event and the shared Contexts in the
 * container. It also checks that views destroyed with the canvas leave no destroyed Unity objects
 * in any component of the meta, ui or core contexts, and no render texture studios.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
using Xunit;
using Zalvevex.Inventory.MetaLevel;
using Zalvevex.Purchases;
using Zalvevex.UI.Carousel;

namespace Zalvevex.Tests
{
	// The game's start through the host's own scene building, frame by frame.
	[Collection("PlayerLoop")]
	public class StartTests : IDisposable
	{
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			_game.Dispose();
		}

		[Fact]
		public void TheGameBootsAndRunsFrames()
		{
			var booted = false;
			Action onBoot = () => booted = true;
			// BootDone is static, so the handler is removed in finally even when an assert fails,
			// keeping it out of later tests.
			BootStrapper.BootDone += onBoot;
			try {
				_game.Start();
				_game.Frames(30);

				Assert.True(booted);
				Assert.Same(Contexts.sharedInstance, _game.container.Resolve<Contexts>());
				Assert.Empty(_game.errors);
			} finally {
				BootStrapper.BootDone -= onBoot;
			}
		}

		[Fact]
		public void DestroyedViewsLeaveNeitherListenersNorRenderTexturesBehind()
		{
			_game.Start();
			_game.Click("Scene/Canvas/MainMenu/ShopButton");
			_game.Click("Scene/Canvas/Shop/Close");
			_game.Click("Scene/Canvas/MainMenu/SkinsButton");
			_game.Click("Scene/Canvas/Skins/Close");
			var studios = Host.Program.Find("Scene/RenderTextures").transform;
			// Opening the shop and skins leaves children under RenderTextures, so the later check
			// that none remain is meaningful.
			Assert.NotEqual(0, studios.childCount);

			// Object.Destroy completes at the end of the frame, so one frame runs before the
			// checks.
			UnityEngine.Object.Destroy(Host.Program.Find("Scene/Canvas"));
			_game.Frames(1);
			var views = new[] { typeof(MetaLevelLabel), typeof(SkinCarouselElement), typeof(CurrencyShopItemsPanelBehaviour), typeof(SkinShopItemBehaviour), typeof(FreeCoinsAdPriceLabelBehaviour) };
			Assert.DoesNotContain(Held(_game.contexts.meta, MetaComponentsLookup.TotalComponents)
				.Concat(Held(_game.contexts.ui, UiComponentsLookup.TotalComponents))
				.Concat(Held(_game.contexts.core, CoreComponentsLookup.TotalComponents)), views.Contains);
			Assert.Equal(0, studios.childCount);
			Assert.Empty(_game.errors);
		}

		// The types of the destroyed objects that the entities' components still hold.
		private static IEnumerable<Type> Held<TEntity>(IContext<TEntity> context, int totalComponents) where TEntity : Entity
		{
			// Walks every component index of every entity and reads each public field. Unity's ==
			// treats a destroyed object as null while the C# reference is still set, so this pair
			// of tests picks out fields that hold destroyed objects.
			return from entity in context.GetEntities()
				from index in Enumerable.Range(0, totalComponents)
				where entity.HasComponent(index)
				let component = entity.GetComponent(index)
				from field in component.GetType().GetFields()
				let value = field.GetValue(component) as UnityEngine.Object
				where !ReferenceEquals(value, null) && value == null
				select value.GetType();
		}
	}
}
