// The start: does the engine player's part for the game's scripts on the engine stand-in. It
// applies START (a menuType name or a level number), then runs the frame loop from the commands
// read on standard input, one a line (see README.md). Pads and axes given before the first frame
// are there when the game starts.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	
	static string[] start;
	static bool started = false;
	
	public static void Main(string[] _args){
		start = _args;
		string line;
		while(!FrameLoop.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if(line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		if(!started) startGame();
	}
	
	static void startGame(){
		started = true;
		// The controls manager comes first, as on the game's first screen: on a first start it asks
		// for the pad choice menu and the menus scene.
		StandaloneControlsManager.DefaultStandaloneControlsManager();
		int level;
		if(start.Length > 0 && int.TryParse(start[0], out level))
			LevelsManager.DefaultLevelsManager().startLevel(level);
		else
		{
			if(start.Length > 0)
				MenuManager.DefaultMenuManager().setMenu((menuType)Enum.Parse(typeof(menuType), start[0]));
			Application.LoadLevel("Menus");
		}
		FrameLoop.Step();
	}
	
	static void run(string[] _words){
		string rest = _words.Length > 1 ? string.Join(" ", _words, 1, _words.Length - 1) : "";
		if(!started && _words[0] != "pad" && _words[0] != "nopads" && _words[0] != "axis") startGame();
		switch(_words[0])
		{
		case "wait":
			FrameLoop.Run(number(_words[1]));
			break;
		case "click":
			int button = _words.Length > 3 ? int.Parse(_words[3]) : 0;
			Input.SetMousePosition(screen(_words[1], _words[2]));
			Input.SetMouseButton(button, true);
			FrameLoop.Step();
			Input.SetMouseButton(button, false);
			FrameLoop.Step();
			break;
		case "drag":
			Vector3 from = screen(_words[1], _words[2]);
			Vector3 to = screen(_words[3], _words[4]);
			Input.SetMousePosition(from);
			Input.SetMouseButton(0, true);
			FrameLoop.Step();
			for(int step = 1; step <= 10; step++)
			{
				Input.SetMousePosition(from + (to - from) * (step / 10f));
				FrameLoop.Step();
			}
			Input.SetMouseButton(0, false);
			FrameLoop.Step();
			break;
		case "key":
			Input.SetKey(rest, true);
			FrameLoop.Step();
			Input.SetKey(rest, false);
			break;
		case "button":
			Input.SetButton(rest, true);
			FrameLoop.Step();
			Input.SetButton(rest, false);
			FrameLoop.Step();
			break;
		case "axis":
			Input.SetAxis(string.Join(" ", _words, 1, _words.Length - 2), number(_words[_words.Length - 1]));
			break;
		case "pad":
			string[] pads = Input.GetJoystickNames();
			Array.Resize(ref pads, pads.Length + 1);
			pads[pads.Length - 1] = rest;
			Input.SetJoystickNames(pads);
			break;
		case "nopads":
			Input.SetJoystickNames(new string[0]);
			break;
		case "show":
			foreach(string visible in FrameLoop.Visible())
				Console.WriteLine(visible);
			break;
		default:
			Console.WriteLine("unknown command " + _words[0]);
			break;
		}
	}
	
	static float number(string _word){
		return float.Parse(_word, CultureInfo.InvariantCulture);
	}
	
	static Vector3 screen(string _x, string _y){
		return new Vector3(number(_x) * Screen.width, number(_y) * Screen.height, 0);
	}
}
