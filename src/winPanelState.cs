using System;
/// <summary>
/// Serializable enumeration: winPanelState
/// </summary>
[System.Serializable]
public enum winPanelState
	{
	/// <summary>
	/// Unity stores these by integer, so append new states instead of inserting them.
	/// </summary>
	show,
	wait,
	nextButton,
	resetButton,
	menuButton,
	menuChooseButton,
	showUnlockedLevel,
	waitUnlockedLevel,
	hideUnlockedLevel
	}
