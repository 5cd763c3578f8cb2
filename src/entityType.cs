using System;
/// <summary>
/// Serializable enumeration: entityType
/// </summary>
[System.Serializable]
public enum entityType
	{
	/// <summary>
	/// Kind of an entity on the stage; the cubots check it before casting.
	/// </summary>
	Interactive,
	Cubot,
	Case
	}
