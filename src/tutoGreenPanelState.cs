using System;
/// <summary>
/// Serializable enumeration: tutoGreenPanelState
/// </summary>
[System.Serializable]
public enum tutoGreenPanelState
	{
	/// <summary>
	/// Unity saves the numeric value, so keep existing member order when adding steps.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	finish
	}
