using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Conditions under which an object is enabled before playing its tween or animation.
	/// Used by UIButtonTween, UIPlayAnimation, and UIPlayTween.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero is the default, so an unset field means do nothing.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
