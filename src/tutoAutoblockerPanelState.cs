using System;
/// <summary>
/// Serializable enumeration: tutoAutoblockerPanelState
/// </summary>
[System.Serializable]
public enum tutoAutoblockerPanelState
	{
	showEtape1,
	moveFinger1,
	showEtape2,
	moveFinger2,
	showEtape3,
	finish
	}
