using UnityEngine;

namespace Zalvevex.Common
{
	/// <summary>
	/// Animator parameter ids.
	/// </summary>
	public static class AnimationKey
	{
		public static readonly int IdleId = Animator.StringToHash("IdleId");
	}
}
