using System;
/// <summary>
/// Serializable enumeration: tutoCamMovePanelState
/// </summary>
[System.Serializable]
public enum tutoCamMovePanelState
	{
	/// <summary>
	/// Serialized as integers, so reordering shifts any state chosen in the Inspector.
	/// </summary>
	wait,
	zoomCam,
	switchTuto,
	rotCam,
	switchTuto2,
	rotCam2,
	finish
	}
