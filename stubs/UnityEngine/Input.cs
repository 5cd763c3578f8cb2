// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// What the player does, as set by the host program or the tests through the Set methods. Held
	/// keys, buttons and mouse buttons stay held until released; a release makes the "up" question true
	/// for the next frame only; an axis keeps its value until set again.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<string> sKeys = new HashSet<string>();
		static readonly HashSet<string> sKeysUp = new HashSet<string>();
		static readonly HashSet<string> sButtons = new HashSet<string>();
		static readonly HashSet<string> sButtonsUp = new HashSet<string>();
		static readonly HashSet<int> sMouseButtons = new HashSet<int>();
		static readonly HashSet<int> sMouseButtonsUp = new HashSet<int>();
		static readonly Dictionary<string, float> sAxes = new Dictionary<string, float>();
		static string[] sJoystickNames = new string[0];
		static Vector3 sMousePosition = Vector3.zero;

		public static bool GetKey(KeyCode _key) {
			return sKeys.Contains(_key.ToString());
		}

		public static bool GetKeyUp(KeyCode _key) {
			return sKeysUp.Contains(_key.ToString());
		}

		public static bool GetKey(string _name) {
			return _name != null && sKeys.Contains(_name);
		}

		public static bool GetButton(string _buttonName) {
			return _buttonName != null && sButtons.Contains(_buttonName);
		}

		public static bool GetButtonUp(string _buttonName) {
			return _buttonName != null && sButtonsUp.Contains(_buttonName);
		}

		public static bool GetMouseButton(int _button) {
			return sMouseButtons.Contains(_button);
		}

		public static bool GetMouseButtonUp(int _button) {
			return sMouseButtonsUp.Contains(_button);
		}

		/// <summary>
		/// In pixels, origin bottom left.
		/// </summary>
		public static Vector3 mousePosition {
			get { return sMousePosition; }
		}

		public static float GetAxis(string _axisName) {
			float value;
			return _axisName != null && sAxes.TryGetValue(_axisName, out value) ? value : 0;
		}

		public static string[] GetJoystickNames() {
			return (string[])sJoystickNames.Clone();
		}

		// Host side (stand-in only).

		/// <summary>
		/// A KeyCode name ("Escape", "Return") or a key name ("space", "left shift").
		/// </summary>
		public static void SetKey(string _name, bool _held) {
			if(_held) sKeys.Add(_name);
			else if(sKeys.Remove(_name)) sKeysUp.Add(_name);
		}

		public static void SetButton(string _buttonName, bool _held) {
			if(_held) sButtons.Add(_buttonName);
			else if(sButtons.Remove(_buttonName)) sButtonsUp.Add(_buttonName);
		}

		public static void SetMouseButton(int _button, bool _held) {
			if(_held) sMouseButtons.Add(_button);
			else if(sMouseButtons.Remove(_button)) sMouseButtonsUp.Add(_button);
		}

		public static void SetMousePosition(Vector3 _pixels) {
			sMousePosition = _pixels;
		}

		public static void SetAxis(string _axisName, float _value) {
			sAxes[_axisName] = _value;
		}

		public static void SetJoystickNames(string[] _names) {
			sJoystickNames = _names != null ? (string[])_names.Clone() : new string[0];
		}

		internal static void ClearFrameEvents() {
			sKeysUp.Clear();
			sButtonsUp.Clear();
			sMouseButtonsUp.Clear();
		}

		internal static void Clear() {
			sKeys.Clear();
			sKeysUp.Clear();
			sButtons.Clear();
			sButtonsUp.Clear();
			sMouseButtons.Clear();
			sMouseButtonsUp.Clear();
			sAxes.Clear();
			sJoystickNames = new string[0];
			sMousePosition = Vector3.zero;
		}
	}
}
