using System;
/// <summary>
/// Serializable enumeration: tutoWinCubotState
/// </summary>
[System.Serializable]
public enum tutoWinCubotState
	{
	/// <summary>
	/// Serialized as integers, so inserting before hide changes its stored value.
	/// </summary>
	show,
	wait,
	hide
	}
