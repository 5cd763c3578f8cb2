// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.

namespace UnityEngine
{
	/// <summary>
	/// The keys the game asks for; Input.GetKey(KeyCode) looks for the name.
	/// </summary>
	public enum KeyCode
	{
		Return,
		Escape
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public enum CursorMode
	{
		Auto
	}
}
