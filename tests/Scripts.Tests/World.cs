using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share one engine world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a fresh world the way the start program does: the controls manager first, then a menu
/// or a level, then input between frames.
/// </summary>
public static class World {
	
	public static void startMenu(menuType? _menu = null, int _controls = 0){
		FrameLoop.Reset();
		PlayerPrefs.SetInt("StandaloneControlsType", _controls);
		StandaloneControlsManager.DefaultStandaloneControlsManager();
		if(_menu != null) MenuManager.DefaultMenuManager().setMenu(_menu.Value);
		Application.LoadLevel("Menus");
		FrameLoop.Step();
	}
	
	public static void startLevel(int _level, int _controls = 0){
		FrameLoop.Reset();
		PlayerPrefs.SetInt("StandaloneControlsType", _controls);
		StandaloneControlsManager.DefaultStandaloneControlsManager();
		LevelsManager.DefaultLevelsManager().startLevel(_level);
		FrameLoop.Step();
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
