using System;
/// <summary>
/// Serializable enumeration: tutoPurpleCubePanelState
/// </summary>
[System.Serializable]
public enum tutoPurpleCubePanelState
	{
	/// <summary>
	/// Keep member order stable, because serialized fields hold the integer, not the name.
	/// </summary>
	showEtape1,
	moveFinger,
	showEtape2,
	finish
	}
