using System;
/// <summary>
/// Serializable enumeration: tutoNoEdgePanelState
/// </summary>
[System.Serializable]
public enum tutoNoEdgePanelState
	{
	/// <summary>
	/// Order matters: the integer value of each member is what Unity serializes.
	/// </summary>
	showEtape1,
	showEtape2,
	moveFinger,
	showEtape3,
	finish
	}
