/*
 * Names the animation kinds a GUI element can play: fades, slides and transforms.
 */
using System;
/// <summary>
/// Serializable enumeration: typeAnimGui
/// </summary>
[System.Serializable]
public enum typeAnimGui
	{
	/// <summary>
	/// As value zero, none is the default of an unassigned field.
	/// </summary>
	none,
	wait,
	show,
	hide,
	fadeShow,
	fadeHide,
	fadeBlink,
	slideVerticalShow,
	slideVerticalHide,
	slideHorizontalShow,
	slideHorizontalHide,
	slideInvertVerticalShow,
	slideInvertVerticalHide,
	slideInvertHorizontalShow,
	slideInvertHorizontalHide,
	transform,
	moveFadeBoth
	}
