using UnityEngine;

namespace Zalvevex.Conditions {
	/// <summary>
	/// Base of condition assets that gate quest tiers.
	/// </summary>
	public abstract class Condition : ScriptableObject {
		public abstract bool IsFulfilled();
	}
}
