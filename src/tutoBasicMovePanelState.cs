using System;
/// <summary>
/// Serializable enumeration: tutoBasicMovePanelState
/// </summary>
[System.Serializable]
public enum tutoBasicMovePanelState
	{
	wait,
	moveCubot,
	finish
	}
