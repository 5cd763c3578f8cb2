using System;
/// <summary>
/// Serializable enumeration: tutoSwapPanelState
/// </summary>
[System.Serializable]
public enum tutoSwapPanelState
	{
	/// <summary>
	/// Adding members anywhere but the end renumbers serialized values after that point.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	showEtape3,
	finish
	}
