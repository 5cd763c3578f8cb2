using System;
/// <summary>
/// Serializable enumeration: tutoUndoPanelPanelState
/// </summary>
[System.Serializable]
public enum tutoUndoPanelPanelState
	{
	/// <summary>
	/// Unity saves each choice as its integer value, so reordering remaps saved states.
	/// </summary>
	wait,
	showFinger,
	showCircle,
	waitCircle,
	hideCircle,
	hideFinger,
	finish
	}
