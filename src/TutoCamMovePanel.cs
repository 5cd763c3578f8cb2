/*
 * Runs a camera-control tutorial overlay whose steps depend on the input scheme read once in
 * Start: mouse and keyboard, Xbox 360 pad or PS3 pad. Start creates the sprites for all three
 * schemes hidden. Update then moves statePanel forward from wait through zoom and rotation steps
 * to finish, advancing when an anim call returns nonzero or when the player uses the control being
 * shown. The mouse scheme has a second rotation step (rotCam2) that the pads skip. Finish destroys
 * every sprite and asks the game's panel manager to change panel.
 */
using UnityEngine;

[System.Serializable]
public class TutoCamMovePanel : MonoBehaviour
{
	// Panel configuration

	private Game game;
	/// <summary>
	/// The current tutorial step. Update only ever moves it forward, never back to an earlier step.
	/// </summary>
	private tutoCamMovePanelState statePanel;

	/// <summary>
	/// This is read once in Start, so changing controls while the panel runs does not switch
	/// branches in Update. A value matching none of the three cases makes Update do nothing.
	/// </summary>
	private standaloneControlsType controlsUsed;

	/// <summary>
	/// Vector2.zero means "no right-button drag in progress". It is set on the first held frame and
	/// cleared on every frame the button is up.
	/// </summary>
	private Vector2 beganPoint = Vector2.zero;

	//GUI

	private GuiAnimSprite mouseZoomAnimSprite;
	private GuiAnimSprite mouseRotCam1AnimSprite;
	private GuiAnimSprite mouseRotCam2AnimSprite;
	private GuiSprite mouseCursorSprite;

	private GuiAnimSprite xboxZoomAnimSprite;
	private GuiAnimSprite xboxCamAnimSprite;

	private GuiAnimSprite ps3ZoomAnimSprite;
	private GuiAnimSprite ps3CamAnimSprite;

	public virtual void Start(){
		game = gameObject.GetComponent("Game") as Game;
		// Passes false, whereas both cube tutorial panels pass true.
		game.getPanels().setLockTouchToPanel(false);

		statePanel = tutoCamMovePanelState.wait;
		controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();

		//Mouse
		mouseZoomAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// Each sprite starts hidden and is faded in later by Update. The rect's x offset is minus
		// half its width, and Screen.height is an int, so the division by 3 truncates: at a height
		// of 1000 this gives Rect(-333, 0, 666.67, 333).
		mouseZoomAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/MouseKeyboard/mousekeyboard_zoom_0","Textures/Tuto/MouseKeyboard/mousekeyboard_zoom_1","Textures/Tuto/MouseKeyboard/mousekeyboard_zoom_2","Textures/Tuto/MouseKeyboard/mousekeyboard_zoom_3"}, 0.5f,  new Rect(-Screen.height/3, 0, Screen.height/1.5f, Screen.height/3)).hide();

		mouseRotCam1AnimSprite= gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// The two rotation hints share frame 0 at both ends and differ only in their doubled
		// middle frame (cam_1 versus cam_2).
		mouseRotCam1AnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/MouseKeyboard/mousekeyboard_cam_0","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_1","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_1","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_0"}, 0.5f,  new Rect(-Screen.height/3,0, Screen.height/1.5f, Screen.height/3)).hide();
		
		mouseRotCam2AnimSprite= gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		mouseRotCam2AnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/MouseKeyboard/mousekeyboard_cam_0","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_2","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_2","Textures/Tuto/MouseKeyboard/mousekeyboard_cam_0"}, 0.5f,  new Rect(-Screen.height/3,0, Screen.height/1.5f, Screen.height/3)).hide();
		
		mouseCursorSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The cursor does not loop by itself; the rotation steps in Update restart its pass and
		// reset its position each time.
		mouseCursorSprite.init(new Vector3(0.25f, 0.5f, 10), "Textures/Tuto/MouseKeyboard/mouse_cursor", new Rect(-Screen.height/16, -Screen.height/10, Screen.height/8, Screen.height/8)).hide();

		//Xbox360
		xboxZoomAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// The pad hints use a 0.25 duration and a square rect: at a height of 1000 this gives
		// Rect(-200, 0, 400, 400).
		xboxZoomAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/Xbox360/xbox360_zoom_0","Textures/Tuto/Xbox360/xbox360_zoom_1","Textures/Tuto/Xbox360/xbox360_zoom_2","Textures/Tuto/Xbox360/xbox360_zoom_3"}, 0.25f,  new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)).hide();

		xboxCamAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		xboxCamAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/Xbox360/xbox360_base_0","Textures/Tuto/Xbox360/xbox360_cam_1","Textures/Tuto/Xbox360/xbox360_cam_2","Textures/Tuto/Xbox360/xbox360_cam_3"}, 0.25f,  new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)).hide();
			
		//Ps3
		ps3ZoomAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		ps3ZoomAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/PS3/ps3_zoom_0","Textures/Tuto/PS3/ps3_zoom_1","Textures/Tuto/PS3/ps3_zoom_2","Textures/Tuto/PS3/ps3_zoom_3"}, 0.25f,  new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)).hide();

		ps3CamAnimSprite = gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		ps3CamAnimSprite.init(new Vector3(0.5f, 0.05f, 20), new string[]{"Textures/Tuto/PS3/ps3_base_0","Textures/Tuto/PS3/ps3_cam_1","Textures/Tuto/PS3/ps3_cam_2","Textures/Tuto/PS3/ps3_cam_3"}, 0.25f,  new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)).hide();
	}

	public virtual void Update(){
		
		switch(controlsUsed) {

		case standaloneControlsType.Mouse:

			// Right-button handling runs before the state switch, so a drag released this frame
			// can move rotCam or rotCam2 on before their own case runs.
			if(Input.GetMouseButton(1)){
				// Input.mousePosition is a Vector3 and only its x and y are kept. Later held
				// frames find beganPoint non-zero, so only the first held frame records a start
				// point.
				if(beganPoint == Vector2.zero) beganPoint = Input.mousePosition;
			} else {
				// Only a drag counts: on the release frame the cursor must differ from the
				// recorded start, so a right click without movement does nothing. A drag in any
				// step other than rotCam or rotCam2 is ignored.
				if(Input.GetMouseButtonUp(1) && beganPoint != (Vector2)Input.mousePosition) {
					if(statePanel == tutoCamMovePanelState.rotCam)
						statePanel = tutoCamMovePanelState.switchTuto2;
					else if(statePanel == tutoCamMovePanelState.rotCam2)
						statePanel = tutoCamMovePanelState.finish;
				}
				// The start point is cleared on every release, so a later press is recorded fresh.
				beganPoint = Vector2.zero;
			}

			switch(statePanel) {
				case tutoCamMovePanelState.wait:
					// A nonzero return is taken as the animation being done. Until then the same
					// call is made again every frame.
					if((mouseZoomAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.zoomCam;
					break;

				case tutoCamMovePanelState.zoomCam:
					// Moving the wheel, or holding left shift or space, completes the zoom step.
					if(Input.GetAxis("Mouse Scroll Wheel") != 0)
						statePanel = tutoCamMovePanelState.switchTuto;
					if(Input.GetKey("left shift") || Input.GetKey("space"))
						statePanel = tutoCamMovePanelState.switchTuto;
					break;

				case tutoCamMovePanelState.switchTuto:
					// Because && short-circuits, the rotation hint only starts fading in once the
					// zoom hint's fade-out reports done.
					if((mouseZoomAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) != 0 &&
					   (mouseRotCam1AnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.rotCam;
					break;

				case tutoCamMovePanelState.rotCam:
					// The cursor is given (0.75, 0.5) from its start at (0.25, 0.5). When a pass
					// reports done, a wait is started (its result is ignored) and the position is
					// reset, so the next frame begins a new pass.
					if(mouseCursorSprite.translate(new Vector3(0.75f, 0.5f, 0)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
						mouseCursorSprite.anim("wait_cursor", typeAnimGui.wait, 0.8f);
						mouseCursorSprite.setPosition(new Vector3(0.25f, 0.5f, 0));
					}
					// Horizontal arrow input works as an alternative to the right-drag handled
					// above.
					if(Input.GetAxis("Keyboard Arrow X") != 0)
						statePanel = tutoCamMovePanelState.switchTuto2;
					break;

				case tutoCamMovePanelState.switchTuto2:
					// The results are multiplied rather than joined with &&, so all three anims
					// run every frame side by side. The product is nonzero only once every one of
					// them returns nonzero.
					if(mouseCursorSprite.translate(new Vector3(0.75f, 0.5f, 0)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) 			*
					   (mouseRotCam1AnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) 														*
					   (mouseRotCam2AnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) 														!= 0) {
						statePanel = tutoCamMovePanelState.rotCam2;
							
						// Places the cursor at (0.5, 0.8), the same point rotCam2 resets it to
						// after each pass toward (0.5, 0.5).
						mouseCursorSprite.setPosition(new Vector3(0.5f, 0.8f, 0));
					}
					break;

				case tutoCamMovePanelState.rotCam2:
					if(mouseCursorSprite.translate(new Vector3(0.5f, 0.5f, 0)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
						mouseCursorSprite.anim("wait_cursor", typeAnimGui.wait, 0.8f);
						mouseCursorSprite.setPosition(new Vector3(0.5f, 0.8f, 0));
					}
					// Vertical arrow input, or a right-drag, ends the mouse tutorial.
					if(Input.GetAxis("Keyboard Arrow Y") != 0)
						statePanel = tutoCamMovePanelState.finish;
					break;

				case tutoCamMovePanelState.finish:
					// Fades out the second hint while the cursor finishes one more pass; Finish
					// runs only once both report done.
					if((mouseRotCam2AnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) 												*
					   mouseCursorSprite.translate(new Vector3(0.5f, 0.5f, 0)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) 	!= 0)
						Finish();
					break;
			}

			break;

		case standaloneControlsType.Xbox360Pad:

			switch(statePanel) {
				case tutoCamMovePanelState.wait:
					if((xboxZoomAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.zoomCam;
					break;
				
				case tutoCamMovePanelState.zoomCam:
					// A trigger counts only above 0.01, so a small resting value does not skip the
					// step. Either trigger works.
					if(Input.GetAxis("Linux 360Pad LT") > 0.01f)
						statePanel = tutoCamMovePanelState.switchTuto;
					else if (Input.GetAxis("Linux 360Pad RT") > 0.01f)
						statePanel = tutoCamMovePanelState.switchTuto;
					break;
				
				case tutoCamMovePanelState.switchTuto:
					if((xboxZoomAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) != 0 &&
					   (xboxCamAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.rotCam;
					break;
				
				case tutoCamMovePanelState.rotCam:
					// Any right-stick movement jumps straight to finish, because the pads have no
					// second rotation step.
					if(Input.GetAxis("360Pad Right Analog X") != 0 ||
					   Input.GetAxis("360Pad Right Analog Y") != 0)
						statePanel = tutoCamMovePanelState.finish;
					break;
					
				case tutoCamMovePanelState.finish:
					if((xboxCamAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) != 0)
						Finish();
					break;
			}

			break;

		case standaloneControlsType.Ps3Pad:

			switch(statePanel) {
				case tutoCamMovePanelState.wait:
					if((ps3ZoomAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.zoomCam;
					break;
				
				case tutoCamMovePanelState.zoomCam:
					// The PS3 scheme reads L2 and R2 as buttons, unlike the Xbox branch, which
					// reads its triggers as axes.
					if(Input.GetButton("PS3Pad L2") || Input.GetButton("PS3Pad R2"))
						statePanel = tutoCamMovePanelState.switchTuto;
					break;
				
				case tutoCamMovePanelState.switchTuto:
					if((ps3ZoomAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) != 0 &&
					   (ps3CamAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f)) != 0)
						statePanel = tutoCamMovePanelState.rotCam;
					break;
				
				case tutoCamMovePanelState.rotCam:
					if(Input.GetAxis("PS3Pad Right Analog X") != 0 ||
					   Input.GetAxis("PS3Pad Right Analog Y") != 0)
						statePanel = tutoCamMovePanelState.finish;
					break;
					
				case tutoCamMovePanelState.finish:
					if((ps3CamAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)) != 0)
						Finish();
					break;
			}

			break;
		}
	}

	/// <summary>
	/// Destroys the sprites of every scheme, not just the one in use, because Start created all of
	/// them. Each sprite's destroy() result is passed to Destroy.
	/// </summary>
	public virtual void Finish(){
		Destroy(mouseZoomAnimSprite.destroy());
		Destroy(mouseRotCam1AnimSprite.destroy());
		Destroy(mouseRotCam2AnimSprite.destroy());
		Destroy(mouseCursorSprite.destroy());

		Destroy(xboxZoomAnimSprite.destroy());
		Destroy(xboxCamAnimSprite.destroy());

		Destroy(ps3ZoomAnimSprite.destroy());
		Destroy(ps3CamAnimSprite.destroy());

		// The panel change comes last, after all sprites are gone.
		game.getPanels().changePanel();
	}
}
