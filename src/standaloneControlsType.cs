using System;
/// <summary>
/// Serializable enumeration: standaloneControlsType
/// </summary>
[System.Serializable]
public enum standaloneControlsType
	{
	Mouse,
	Xbox360Pad,
	Ps3Pad
	}
