/*
 * Lists event-sender triggers; the True/False variants narrow hover, press, activate or select to
 * one state.
 */
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Event sender triggers.
	/// </summary>
	
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
