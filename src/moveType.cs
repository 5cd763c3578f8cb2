using System;
/// <summary>
/// Serializable enumeration: moveType
/// </summary>
[System.Serializable]
public enum moveType
	{
	/// <summary>
	/// What a cubot is doing: resting, waiting for the next drop of a fall, or trying one of the moves.
	/// Wait is value zero, the state of a cubot at rest.
	/// </summary>
	Wait,
	WaitFall,
	xUp,
	xDown,
	yUp,
	yDown,
	yDownElevator,
	zUp,
	zDown
	}
