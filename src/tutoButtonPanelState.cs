using System;
/// <summary>
/// Serializable enumeration: tutoButtonPanelState
/// </summary>
[System.Serializable]
public enum tutoButtonPanelState
	{
	/// <summary>
	/// Members are stored by their integer position, so append new states before finish.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	finish
	}
