using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Conditions under which an object can be disabled after the animation or tween finishes its operation.
	/// Used by UIButtonTween, UIPlayAnimation, and UIPlayTween.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs match Direction: -1 means after reverse, 1 after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
