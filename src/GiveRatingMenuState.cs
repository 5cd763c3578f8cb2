using System;
/// <summary>
/// Serializable enumeration: GiveRatingMenuState
/// </summary>
[System.Serializable]
public enum GiveRatingMenuState
	{
	show,
	wait,
	returnMenu
	}
