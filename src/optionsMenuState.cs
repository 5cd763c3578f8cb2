using System;
/// <summary>
/// Serializable enumeration: optionsMenuState
/// </summary>
[System.Serializable]
public enum optionsMenuState
	{
	show,
	wait,
	returnMenu,
	deleteDataMenu,
	deleteDataMenuYes,
	deleteDataMenuNo
	}
