/*
 * Shows a hint for opening the pause menu that matches the control scheme read in Start (mouse and
 * keyboard, Xbox 360 pad or PS3 pad), then waits for the player to perform it. Start prepares all
 * three animated hints hidden and, unlike the cube tutorials, leaves touch unlocked. Update takes
 * the branch for controlsUsed, fades its hint in, waits in waitCircle for the matching input, then
 * fades the hint out and calls Finish. Only the hint for the scheme in use is ever shown, but
 * Finish disposes all three.
 */
using UnityEngine;

[System.Serializable]
public class TutoPauseMenuPanel : MonoBehaviour {
	private Game					game;
	private tutoPauseMenuPanelState	statePanel;
	private int						countTouch;
	/// <summary>
	/// Time of the last mouse release that did not complete a double click. It is reset to 0 after
	/// a double click completes.
	/// </summary>
	protected float					firstTapTime;
	private standaloneControlsType	controlsUsed;
	private	GuiAnimSprite			mousePauseAnimSprite;
	private	GuiAnimSprite			xboxPauseAnimSprite;
	private	GuiAnimSprite			ps3PauseAnimSprite;

	public virtual void Start () {
		game = gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(false);
		statePanel = tutoPauseMenuPanelState.wait;
		firstTapTime = 0;
		countTouch = 0;
		// Read only once, so a later change of scheme does not switch the hint. A value other than
		// the three handled types matches no case in Update, which then does nothing.
		controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		mousePauseAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// The path list repeats entries, so the same texture appears in several consecutive frames
		// of the sequence.
		mousePauseAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[] { "Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0",
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_1", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_1", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0", 
"Textures/Tuto/MouseKeyboard/mousekeyboard_pause_0" },0.25f,new Rect(-Screen.height/3, 0,
Screen.height/1.5f, Screen.height/3)).hide();
		xboxPauseAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		xboxPauseAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[] { "Textures/Tuto/Xbox360/xbox360_base_0", 
"Textures/Tuto/Xbox360/xbox360_pause_1" }, 0.5f,new Rect(-Screen.height/5, 0,Screen.height/2.5f, Screen.height/2.5f)).hide();
		ps3PauseAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		ps3PauseAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[] { "Textures/Tuto/PS3/ps3_base_0",
"Textures/Tuto/PS3/ps3_pause_1" },0.5f,new Rect(-Screen.height/5, 0,Screen.height/2.5f, Screen.height/2.5f)).hide();
	}
	
	public virtual void Update () {
		// Each scheme has its own copy of the same wait, waitCircle and finish flow. Only the
		// sprite and the input being waited for differ.
		switch (controlsUsed) {
		case standaloneControlsType.Mouse:
			switch (statePanel) {
			case tutoPauseMenuPanelState.wait:
				if (mousePauseAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0) {
					statePanel = tutoPauseMenuPanelState.waitCircle;
				}
				break;
			case tutoPauseMenuPanelState.waitCircle:
				if (Input.GetMouseButtonUp(0)) {
					// Double click example: a release at 3.00 s stores 3.00, and a release at 3.20
					// s (0.20 ≤ 0.25) ends the tutorial. A release at 3.40 s is too late and
					// becomes the new first tap. The inequality rejects a second release in the
					// same frame, where Time.time is unchanged.
					if (Time.time - firstTapTime <= 0.25f &&
						Time.time != firstTapTime) {
						firstTapTime = 0;
						statePanel = tutoPauseMenuPanelState.finish;
					} else {
						firstTapTime = Time.time;
					}
				}
				// GetKey is true on every frame the key is held, not only on the press. This check
				// runs after the click test, and both paths just set finish.
				if (Input.GetKey(KeyCode.Escape)) {
					statePanel = tutoPauseMenuPanelState.finish;
				}
				break;
			case tutoPauseMenuPanelState.finish:
				if (mousePauseAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0) {
					Finish();
				}
				break;
			}
			break;
		case standaloneControlsType.Xbox360Pad:
			switch (statePanel) {
			case tutoPauseMenuPanelState.wait:
				if (xboxPauseAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0) {
					statePanel = tutoPauseMenuPanelState.waitCircle;
				}
				break;
			case tutoPauseMenuPanelState.waitCircle:
				// Reacts when the Start button is released, using the input name defined for this
				// pad.
				if (Input.GetButtonUp("360Pad Start")){
					statePanel = tutoPauseMenuPanelState.finish;
				}
				break;
			case tutoPauseMenuPanelState.finish:
				if (xboxPauseAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0) {
					Finish();
				}
				break;
			}
			break;
		case standaloneControlsType.Ps3Pad:
			switch (statePanel) {
			case tutoPauseMenuPanelState.wait:
				if (ps3PauseAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0) {
					statePanel = tutoPauseMenuPanelState.waitCircle;
				}
				break;
			case tutoPauseMenuPanelState.waitCircle:
				// Same release check as the Xbox branch, using the input name defined for the PS3
				// pad.
				if (Input.GetButtonUp("PS3Pad Start")){
					statePanel = tutoPauseMenuPanelState.finish;
				}
				break;
			case tutoPauseMenuPanelState.finish:
				if (ps3PauseAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0) {
					Finish();
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Destroys the three hint sprites, then hands over with changePanel like the cube panels.
	/// </summary>
	public virtual void Finish () {
		GameObject.Destroy(mousePauseAnimSprite.destroy());
		GameObject.Destroy(xboxPauseAnimSprite.destroy());
		GameObject.Destroy(ps3PauseAnimSprite.destroy());
		game.getPanels().changePanel();
	}
}
