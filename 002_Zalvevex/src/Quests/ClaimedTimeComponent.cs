/*
 * Meta component holding one DateTime value per entity.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class ClaimedTimeComponent : IComponent {

		public DateTime value;

	}
}
