using System;
/// <summary>
/// Serializable enumeration: tutoButtonColorPanelState
/// </summary>
[System.Serializable]
public enum tutoButtonColorPanelState
	{
	/// <summary>
	/// Unity stores these values as integers, so inserting or reordering members changes saved
	/// selections.
	/// </summary>
	showEtape1,
	moveFinger1,
	showEtape2,
	showEtape3,
	moveFinger2,
	showEtape4,
	finish
	}
