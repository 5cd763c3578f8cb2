/*
 * Teaches the undo action. Update waits until the game reports at least one move, fades in the
 * hint sprite for the control scheme read once in Start, waits for that scheme's undo input, fades
 * the hint out, then destroys all three sprites and asks the panel manager to switch panels. Start
 * must run first, since it builds the sprites that Update animates. Unlike the panels that pass
 * true to setLockTouchToPanel, this one passes false.
 */
using UnityEngine;
using System;

[Serializable]
public class TutoUndoPanel : MonoBehaviour {
 
	private Game game;												// Link to Game's script.	
	private tutoUndoPanelPanelState statePanel;						// Current state of the panel.
	private int countTouch;
	
	/// <summary>
	/// Time of the previous right mouse button release; zero means no first tap is pending.
	/// </summary>
	protected float firstTapTime;									// TapTime to double tap = undo.
	
	// Control used choice.
	private standaloneControlsType controlsUsed;
	
	//------------------------------//
	//-- GUI PART -- MouseKeyboard --//
	//------------------------------//

	private GuiAnimSprite mouseUndoAnimSprite;								// Mouse sprite.
        
	//------------------------//
	//-- GUI PART -- Xbox360 --//
	//------------------------//
	
	private GuiAnimSprite xboxUndoAnimSprite;								// Base sprite.
        
	//----------------------//
	//-- GUI PART -- PS3 --//
	//----------------------//
	
	private GuiAnimSprite ps3UndoAnimSprite;								// Base sprite.
	
	

	// Initialize the object.
	public virtual void Start (){
		// Initialize the link.
		game = (this.gameObject.GetComponent("Game") as Game);
		game.getPanels().setLockTouchToPanel(false);
		
		// Init the state.
		statePanel = tutoUndoPanelPanelState.wait;
		
		firstTapTime = 0;
		
		countTouch = 0;
		
		// Get the control type.
		controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		
		// Inits sprites.
		mouseUndoAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// Frames repeat paths, so an image can stay on screen for several consecutive slots of the
		// 0.25 timing.
		mouseUndoAnimSprite.init(
				new Vector3(0.5f, 0.05f, 20),
				new string[] {
				    "Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0", 
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_1",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_1",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0",
					"Textures/Tuto/MouseKeyboard/mousekeyboard_undo_0"},
				0.25f,
				new Rect(
					-Screen.height/3, 
					0, 
					Screen.height/1.5f, 
					Screen.height/3
				)
			).hide();
		
		// All three sprites are built whatever the control type. Only one is ever animated, but
		// Finish destroys all three, so each must exist.
		xboxUndoAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		xboxUndoAnimSprite.init(
				new Vector3(0.5f, 0.05f, 20),
				new string[] {
					"Textures/Tuto/Xbox360/xbox360_base_0", 
					"Textures/Tuto/Xbox360/xbox360_undo_1"},
				0.5f,
				new Rect(
					-Screen.height/5, 
					0, 
					Screen.height/2.5f, 
					Screen.height/2.5f
				)
			).hide();
		
		ps3UndoAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		ps3UndoAnimSprite.init(
				new Vector3(0.5f, 0.05f, 20),
				new string[] {
					"Textures/Tuto/PS3/ps3_base_0", 
					"Textures/Tuto/PS3/ps3_undo_1"},
				0.5f,
				new Rect(
					-Screen.height/5, 
					0, 
					Screen.height/2.5f, 
					Screen.height/2.5f
				)
			).hide();
	}
	
	
	// Update the object.
	public virtual void Update (){
		// Show the undo sprite once the player has moved.
		if(statePanel == tutoUndoPanelPanelState.wait && game.getNbrMove() != 0){
			// Checked before the switch, so the show animation starts in the same frame as the
			// first move.
			statePanel = tutoUndoPanelPanelState.showFinger;
		}			
		// A control type other than these three matches no case, so the panel never advances.
		switch(controlsUsed){
		case standaloneControlsType.Mouse :
			switch(statePanel){
			case tutoUndoPanelPanelState.wait :
				break;
			//Show the panel with the finger.
			case tutoUndoPanelPanelState.showFinger :
				// The state advances only once anim returns nonzero, which ends the fade.
				if(mouseUndoAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0){
					statePanel = tutoUndoPanelPanelState.waitCircle;
				}
				break;
			case tutoUndoPanelPanelState.waitCircle :
				if(Input.GetMouseButtonUp(1)){
					// A double click is a second release within 0.25 s of the first. For example,
					// a release at 3.00 stores 3.00; a release at 3.20 gives 0.20, so the panel
					// finishes. A release at 3.40 instead gives 0.40, so 3.40 becomes the new
					// first tap. The inequality rejects a second release read in the same frame.
					if(Time.time - firstTapTime <= 0.25f && Time.time != firstTapTime){
						firstTapTime = 0;
						statePanel = tutoUndoPanelPanelState.finish;
					}else{	
						firstTapTime = Time.time;
					}
				}
				// GetKey is true while Return is held, so this finishes the panel without the
				// double click.
				if(Input.GetKey(KeyCode.Return)){
					statePanel = tutoUndoPanelPanelState.finish;
				}
				break;
			case tutoUndoPanelPanelState.finish :
				if(mouseUndoAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0){
					Finish();
				}
				break;
					
			}	
			break;
		case standaloneControlsType.Xbox360Pad :
			switch(statePanel){
			case tutoUndoPanelPanelState.wait :
				break;
			//Show the panel with the finger.
			case tutoUndoPanelPanelState.showFinger :
				if(xboxUndoAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0){
					statePanel = tutoUndoPanelPanelState.waitCircle;
				}
				break;
			case tutoUndoPanelPanelState.waitCircle :
				// A single press of A is enough here; the pads need no double tap.
				if(Input.GetButton("360Pad A")){
					statePanel = tutoUndoPanelPanelState.finish;
				}
				break;
			case tutoUndoPanelPanelState.finish :
				if(xboxUndoAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0){
					Finish();
				}
				break;
					
			}
			break;
		case standaloneControlsType.Ps3Pad :
			switch(statePanel){
			case tutoUndoPanelPanelState.wait :
				break;
			//Show the panel with the finger.
			case tutoUndoPanelPanelState.showFinger :
				if(ps3UndoAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0){
					statePanel = tutoUndoPanelPanelState.waitCircle;
				}
				break;
			case tutoUndoPanelPanelState.waitCircle :
				if(Input.GetButton("PS3Pad Cross")){
					statePanel = tutoUndoPanelPanelState.finish;
				}
				break;
			case tutoUndoPanelPanelState.finish :
				if(ps3UndoAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0){
					Finish();
				}
				break;
					
			}	
			break;
		}
	}
	
	// Finish the panel.
	public virtual void Finish (){
		// Cleans GUI.
		Destroy(mouseUndoAnimSprite.destroy());
		Destroy(xboxUndoAnimSprite.destroy());
		Destroy(ps3UndoAnimSprite.destroy());
		
		game.getPanels().changePanel();
	}

}
