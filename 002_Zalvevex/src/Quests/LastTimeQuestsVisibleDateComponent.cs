/*
 * Unique meta-context component holding one DateTime value.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class LastTimeQuestsVisibleDateComponent : IComponent {

		public DateTime value;

	}
	
}
