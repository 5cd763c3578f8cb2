using System;
/// <summary>
/// Serializable enumeration: colorType
/// </summary>
[System.Serializable]
public enum colorType
	{
	/// <summary>
	/// Colour of an entity: a cubot's own colour, the colour a goal waits for, the colour a block
	/// answers to. None is value zero, the colour of plain ground and of blocks any cubot triggers.
	/// </summary>
	None,
	Red,
	Purple
	}
