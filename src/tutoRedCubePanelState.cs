using System;
/// <summary>
/// Serializable enumeration: tutoRedCubePanelState
/// </summary>
[System.Serializable]
public enum tutoRedCubePanelState
	{
	/// <summary>
	/// Stored as integers by Unity, so changing order alters existing saved states.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	finish
	}
