using System;
/// <summary>
/// Serializable enumeration: piracyPanelState
/// </summary>
[System.Serializable]
public enum piracyPanelState
	{
	count,
	show,
	wait,
	hide
	}
