using System;
/// <summary>
/// Serializable enumeration: tutoTeleportPanelState
/// </summary>
[System.Serializable]
public enum tutoTeleportPanelState
	{
	/// <summary>
	/// Serialized by underlying integer, so keep member order when editing this list.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	showEtape3,
	finish
	}
