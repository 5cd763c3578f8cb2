using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share one engine world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a fresh world the way the start program does: the controls manager first, then a menu
/// or a level, then input between frames. A pad scheme (_controls 1 or 2) comes with a pad
/// connected: without one the controls manager falls back to the mouse.
/// </summary>
public static class World {
	
	static void startControls(int _controls){
		FrameLoop.Reset();
		if(_controls != 0) Input.SetJoystickNames(new[] { "pad" });
		PlayerPrefs.SetInt("StandaloneControlsType", _controls);
		StandaloneControlsManager.DefaultStandaloneControlsManager();
	}
	
	public static void startMenu(menuType? _menu = null, int _controls = 0){
		startControls(_controls);
		if(_menu != null) MenuManager.DefaultMenuManager().setMenu(_menu.Value);
		Application.LoadLevel("Menus");
		FrameLoop.Step();
	}
	
	public static void startLevel(int _level, int _controls = 0){
		startControls(_controls);
		levels().startLevel(_level);
		FrameLoop.Step();
	}
	
	/// <summary>
	/// The level as the pause's Restart opens it (no tutorials), after its fade.
	/// </summary>
	public static Game restart(int _level, int _controls = 0){
		startControls(_controls);
		levels().startLevelNoCinematic(_level);
		FrameLoop.Step();
		wait(1.2f);
		return game();
	}
	
	public static Game game(){
		GameObject scene = GameObject.Find("Game");
		return scene ? scene.GetComponent("Game") as Game : null;
	}
	
	public static LevelsManager levels(){ return LevelsManager.DefaultLevelsManager(); }
	
	/// <summary>
	/// What the steps print: the engine's LoadLevel, OpenURL and Quit lines.
	/// </summary>
	public static string output(Action _steps){
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try {
			_steps();
		} finally {
			Console.SetOut(console);
		}
		return writer.ToString();
	}
	
	public static void wait(float _seconds){ FrameLoop.Run(_seconds); }
	
	public static void click(float _x, float _y, int _button = 0){
		Input.SetMousePosition(new Vector3(_x * Screen.width, _y * Screen.height, 0));
		Input.SetMouseButton(_button, true);
		FrameLoop.Step();
		Input.SetMouseButton(_button, false);
		FrameLoop.Step();
	}
	
	public static void drag(float _x1, float _y1, float _x2, float _y2, int _button = 0){
		Input.SetMousePosition(new Vector3(_x1 * Screen.width, _y1 * Screen.height, 0));
		Input.SetMouseButton(_button, true);
		FrameLoop.Step();
		Input.SetMousePosition(new Vector3(_x2 * Screen.width, _y2 * Screen.height, 0));
		FrameLoop.Step();
		Input.SetMouseButton(_button, false);
		FrameLoop.Step();
	}
	
	public static void key(string _key){
		Input.SetKey(_key, true);
		FrameLoop.Step();
		Input.SetKey(_key, false);
	}
	
	public static void button(string _button){
		Input.SetButton(_button, true);
		FrameLoop.Step();
		Input.SetButton(_button, false);
		FrameLoop.Step();
	}
	
	public static List<string> texts(){
		return FrameLoop.Visible().Where(line => line.StartsWith("text ")).Select(line => line.Split('"')[1]).ToList();
	}
	
	public static T find<T>(string _gameObject) where T : Component {
		return GameObject.Find(_gameObject).GetComponent(typeof(T)) as T;
	}
}
