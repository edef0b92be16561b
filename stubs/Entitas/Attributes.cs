// Stand-in for Entitas' code-generation attributes; they only mark components (Entitas is not served by a registry here).
using System;

namespace Entitas.CodeGeneration.Attributes {
	public abstract class ContextAttribute : Attribute {
		public readonly string contextName;

		protected ContextAttribute(string contextName) {
			this.contextName = contextName;
		}
	}

	public sealed class UniqueAttribute : Attribute { }

	public sealed class UniquePrefixAttribute : Attribute {
		public readonly string prefix;

		public UniquePrefixAttribute(string prefix) {
			this.prefix = prefix;
		}
	}

	public sealed class EntityIndexAttribute : Attribute { }

	public sealed class PrimaryEntityIndexAttribute : Attribute { }

	public sealed class EventAttribute : Attribute {
		public readonly bool bindToEntity;

		public EventAttribute(bool bindToEntity) {
			this.bindToEntity = bindToEntity;
		}
	}
}

// Entitas' Unity integration: the game only names the namespace in usings.
namespace Entitas.Unity {
	internal static class UnityIntegration { }
}
