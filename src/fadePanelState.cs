using System;
/// <summary>
/// Serializable enumeration: fadePanelState
/// </summary>
[System.Serializable]
public enum fadePanelState
	{
	fade,
	finish
	}
