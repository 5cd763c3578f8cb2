/*
 * Keeps one persistent manager that tracks the input mode, mouse or one of two pads, saved in
 * PlayerPrefs as 0, 1 or 2, and a list of GUI buttons that a pad steps through with wrap-around
 * and a 0.25 s repeat delay. Update calls checkPad each frame, which compares connected joystick
 * names with the stored set; when the set changes after the first check, it falls back to mouse if
 * no pad remains, or else asks MenuManager for ChoosePadMenu and loads the Menus scene. Awake
 * restores the saved mode, or on first run forces mouse and opens that menu.
 */
using UnityEngine;
using System.Collections;

public class StandaloneControlsManager : MonoBehaviour {
	
	static StandaloneControlsManager defaultStandaloneControlsManager;
	static GameObject standaloneControlsManagerObject;
	private ArrayList padNames = new ArrayList();
	private standaloneControlsType standaloneControlsUsed;	
	private bool firstCheck =  true;
	private ArrayList buttonsListPad = new ArrayList();
	private int buttonSelectedPad = 0;
	
	float timeLastMovePad = 0;
	
	public void setControlsUsed(standaloneControlsType _standaloneControlsUsed){
		// With no joystick connected, any requested pad mode becomes Mouse.
		if(Input.GetJoystickNames().Length == 0) _standaloneControlsUsed = standaloneControlsType.Mouse;
		standaloneControlsUsed = _standaloneControlsUsed;
		var standaloneControlsPrefs = 0;
		switch(_standaloneControlsUsed){
		case standaloneControlsType.Mouse:
			standaloneControlsPrefs = 0;
			Screen.showCursor = true;
			break;
		case standaloneControlsType.Xbox360Pad:
			standaloneControlsPrefs = 1;
			Screen.showCursor = false;
			break;
		case standaloneControlsType.Ps3Pad:
			standaloneControlsPrefs = 2;
			Screen.showCursor = false;
			break;
		}
		// The saved integer is read back in Awake: 0 Mouse, 1 Xbox360Pad, 2 Ps3Pad.
		PlayerPrefs.SetInt("StandaloneControlsType", standaloneControlsPrefs);
		PlayerPrefs.Save();
	}
	public standaloneControlsType getControlsUsed(){return standaloneControlsUsed;}
	
	/// <summary>
	/// The list must hold at least one button, since the stored index is used directly.
	/// </summary>
	public Gui getButtonSelectedPad(){ return(buttonsListPad[buttonSelectedPad] as Gui); }
	public void setButtonSelectedPad(Gui _button){
		// A button not in the list leaves the selection unchanged.
		for(var cpt = 0; cpt < buttonsListPad.Count; cpt++){
			var button = buttonsListPad[cpt] as Gui;
			if(button == _button){
				buttonSelectedPad = cpt;
				break;
			}
		}
		
	}
	
	public void addButtonToListPad(Gui _button){ buttonsListPad.Add(_button); }
	public void removeButtonToListPad(Gui _button){
		buttonsListPad.Remove(_button);
		// The index is reset only when it falls past the end: with 3 buttons and index 2 selected,
		// removing one leaves count 2, so 2 > 1 and the index becomes 0.
		if(buttonSelectedPad > buttonsListPad.Count-1) buttonSelectedPad = 0;
	}
	public void resetButtonToListPad(){ buttonsListPad = new ArrayList(); buttonSelectedPad = 0; }
	public void upButtonSelectedPad(){ 
		// Moves at most once per 0.25 s: after a move at 10.0 s, the next is accepted only after
		// 10.25 s, so a held stick steps slowly.
		if(timeLastMovePad + 0.25f < Time.time){
			buttonSelectedPad -= 1; 
			timeLastMovePad = Time.time; 
			// Stepping up from the first button wraps to the last.
			if(buttonSelectedPad < 0) buttonSelectedPad = buttonsListPad.Count -1;
		}
	}
	public void downButtonSelectedPad(){ 
		if(timeLastMovePad + 0.25f < Time.time){
			buttonSelectedPad += 1; 
			timeLastMovePad = Time.time; 
			// Stepping down from the last button wraps to the first.
			if(buttonSelectedPad > buttonsListPad.Count-1) buttonSelectedPad = 0;
		}
	}
	
	public static StandaloneControlsManager DefaultStandaloneControlsManager()
    {
        // Set up defaults
		if (!defaultStandaloneControlsManager)
        {
			standaloneControlsManagerObject = new GameObject("Default StandaloneControls Manager");
            defaultStandaloneControlsManager = standaloneControlsManagerObject.AddComponent(typeof(StandaloneControlsManager)) as StandaloneControlsManager;
        }
		DontDestroyOnLoad(defaultStandaloneControlsManager);
		// The custom cursor is applied on every call, not only on creation.
		Cursor.SetCursor(Resources.Load("Textures/Interface/cursor") as Texture2D, Vector2.zero, CursorMode.Auto);
        return defaultStandaloneControlsManager;
    }
	
	public void checkPad(){
		string[] padNamesTemp = Input.GetJoystickNames();
		bool sameName;
		bool haveChanged = false;
		// Adds each connected name not yet stored.
		foreach(string padName in padNamesTemp){	
			sameName = false;
			foreach(string padNameTemp in padNames){				
				if(padName == padNameTemp) {						
					sameName = true;
					break;
				}
			}
			if(!sameName){				
				padNames.Add(padName);
				haveChanged = true;
			}					
		}
		// The removal pass runs only when fewer names are connected now than are stored.
		if(padNamesTemp.Length < padNames.Count){
			var padRemove = new ArrayList();
			foreach(string padName in padNames){
				sameName = false;
				for(var i =0; i < padNamesTemp.Length; i++ ){
					if(padName == padNamesTemp[i]) {
						sameName = true;
						break;
					}
				}
				if(!sameName){
					padRemove.Add(padName);
					haveChanged = true;
				}
			}
			foreach(string padName in padRemove){
				padNames.Remove(padName);
			}
		}
		
		// The first check only records the pads present; only later changes trigger a switch.
		if(haveChanged && !firstCheck){ 
			if(padNamesTemp.Length == 0){
				 setControlsUsed(standaloneControlsType.Mouse);
			}else {			
				MenuManager.DefaultMenuManager().setMenu(menuType.ChoosePadMenu);
				Application.LoadLevel("Menus");
			}
		}
		// On the first check, pads present while in mouse mode also prompt the pad-choice menu.
		if(firstCheck && padNamesTemp.Length > 0 && getControlsUsed() == standaloneControlsType.Mouse){
			MenuManager.DefaultMenuManager().setMenu(menuType.ChoosePadMenu);
			Application.LoadLevel("Menus");
		}
		
		firstCheck = false;
	}
	
	public void Awake() {
		if(PlayerPrefs.HasKey("StandaloneControlsType")){
			int savedControlsType = PlayerPrefs.GetInt("StandaloneControlsType");
			switch(savedControlsType){
			case 0:
				setControlsUsed(standaloneControlsType.Mouse);
				break;
			case 1:
				setControlsUsed(standaloneControlsType.Xbox360Pad);
				break;
			case 2:
				setControlsUsed(standaloneControlsType.Ps3Pad);
				break;
			}
		}else{
			setControlsUsed(standaloneControlsType.Mouse);
			MenuManager.DefaultMenuManager().setMenu(menuType.ChoosePadMenu);
			Application.LoadLevel("Menus");
		}
	}

	public void Update() {
		checkPad();
	}

}
