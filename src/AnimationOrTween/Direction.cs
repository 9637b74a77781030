using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction to animate the target object.
	/// Used by UIButtonTween, UIPlayAnimation, and UIPlayTween.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signs: -1 plays backward, 1 forward, and 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
