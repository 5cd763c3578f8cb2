using System;
/// <summary>
/// Serializable enumeration: pausePanelState
/// </summary>
[System.Serializable]
public enum pausePanelState
	{
	openMenu,
	wait,
	closeMenu,
	restartButton,
	menuButton,
	menuChooseButton,
	showHelp,
	hideHelp,
	activeHelp,
	showSolution
	}
