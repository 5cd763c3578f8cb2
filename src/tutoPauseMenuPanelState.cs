using System;
/// <summary>
/// Serializable enumeration: tutoPauseMenuPanelState
/// </summary>
[System.Serializable]
public enum tutoPauseMenuPanelState
	{
	/// <summary>
	/// Unity stores the integer value, so reordering remaps saved states to different steps.
	/// </summary>
	wait,
	showFinger,
	showCircle,
	waitCircle,
	hideCircle,
	hideFinger,
	finish
	}
