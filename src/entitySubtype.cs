using System;
/// <summary>
/// Serializable enumeration: entitySubtype
/// </summary>
[System.Serializable]
public enum entitySubtype
	{
	/// <summary>
	/// Finer kind of an entity: which case or which cubot it is. None is value zero, the subtype of an
	/// entity that sets no other.
	/// </summary>
	None,
	CaseGround,
	CaseGoal,
	CaseBlock,
	CubotRed,
	CubotPurple
	}
