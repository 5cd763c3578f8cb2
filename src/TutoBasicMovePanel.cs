/*
 * Teaches the basic move for whichever standalone control scheme is in use (mouse, Xbox 360 pad or
 * PS3 pad) and ends once the player actually moves. Unlike the other tutorial panels here, it sets
 * the touch lock to false. Update switches first on the scheme read in Start, then on a wait,
 * moveCubot and finish state. The hint fades in, the code watches the matching input, and once it
 * sees a move it fades the hint out and calls Finish. Any scheme other than these three leaves
 * Update doing nothing.
 */
using UnityEngine;

using System;

[System.Serializable]
public class TutoBasicMovePanel : MonoBehaviour
{
	// Private variables //

	private Game game;

	private tutoBasicMovePanelState statePanel;

	/// <summary>
	/// Holds the screen position where the current left-button press began. Vector2.zero stands for
	/// "no press recorded".
	/// </summary>
	private Vector2 beganPoint = Vector2.zero;

	private standaloneControlsType controlsUsed;

	private GuiSprite mouseCursorSprite;
	private GuiAnimSprite mouseLeftClickAnimSprite;

	private GuiAnimSprite xbox360PadAnimSprite;

	private GuiAnimSprite ps3PadAnimSprite;

	//////

	public virtual void Start()
	{	
		this.game = this.gameObject.GetComponent("Game") as Game;
		this.game.getPanels().setLockTouchToPanel(false);

		this.statePanel = tutoBasicMovePanelState.wait;

		// The scheme is read only once here, so Update keeps using this value for the rest of the
		// panel.
		this.controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();

		this.mouseCursorSprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The cursor starts at (0.425, 0.45) and, during moveCubot, slides to (0.65, 0.55) over
		// and over.
		this.mouseCursorSprite.init(new Vector3(0.425f, 0.45f, 10), "Textures/Tuto/MouseKeyboard/mouse_cursor", new Rect(-Screen.height/16, -Screen.height/10, Screen.height/8, Screen.height/8)).hide();

		this.mouseLeftClickAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		// The frame list runs move_0, move_1, move_1, move_0, so the loop ends on its first image.
		// The pad sprites instead use four distinct frames, with 0.25 in place of 0.5.
		this.mouseLeftClickAnimSprite.init
		(
			new Vector3(0.5f, 0.05f, 20), 
			new string[]{	"Textures/Tuto/MouseKeyboard/mousekeyboard_move_0", 
							"Textures/Tuto/MouseKeyboard/mousekeyboard_move_1",
							"Textures/Tuto/MouseKeyboard/mousekeyboard_move_1",
							"Textures/Tuto/MouseKeyboard/mousekeyboard_move_0"
						},
			0.5f,
			new Rect(-Screen.height/3, 0, Screen.height/1.5f, Screen.height/3)
		).hide();

		this.xbox360PadAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		this.xbox360PadAnimSprite.init
		(
			new Vector3(0.5f, 0.05f, 20), 
			new string[]{	"Textures/Tuto/Xbox360/xbox360_base_0", 
							"Textures/Tuto/Xbox360/xbox360_move_1",
							"Textures/Tuto/Xbox360/xbox360_move_2",
							"Textures/Tuto/Xbox360/xbox360_move_3"
						},
			0.25f,
			new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)
		).hide();

		this.ps3PadAnimSprite = this.gameObject.AddComponent("GuiAnimSprite") as GuiAnimSprite;
		this.ps3PadAnimSprite.init
		(
			new Vector3(0.5f, 0.05f, 20), 
			new string[]{	"Textures/Tuto/PS3/ps3_base_0", 
							"Textures/Tuto/PS3/ps3_move_1",
							"Textures/Tuto/PS3/ps3_move_2",
							"Textures/Tuto/PS3/ps3_move_3"
						},
			0.25f,
			new Rect(-Screen.height/5, 0, Screen.height/2.5f, Screen.height/2.5f)
		).hide();
	}

   	public virtual void Update()
   	{
		switch(this.controlsUsed)
		{
			case standaloneControlsType.Mouse:
	   			switch(this.statePanel)
		   		{
					case tutoBasicMovePanelState.wait:

						if(
							this.mouseCursorSprite.anim("wait", typeAnimGui.wait, 0.5f)
							* this.mouseLeftClickAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0
						)
							this.statePanel = tutoBasicMovePanelState.moveCubot;
						break;

					case tutoBasicMovePanelState.moveCubot:

						// The first frame the button is held records where the press began. On the
						// release frame GetMouseButton is false and GetMouseButtonUp is true, so
						// the else branch sees it and finishes if the mouse has moved. For
						// example, a press at (400, 300) released at (520, 300) finishes, while a
						// click with no movement does not. beganPoint is cleared either way.
						if(Input.GetMouseButton(0))
						{
							if(this.beganPoint == Vector2.zero)
								this.beganPoint = Input.mousePosition;
						}
						else
						{
							if(Input.GetMouseButtonUp(0) && this.beganPoint != (Vector2)Input.mousePosition)
							{
								this.statePanel = tutoBasicMovePanelState.finish;
							}
							this.beganPoint = Vector2.zero;
						} 

						// Any nonzero value on these keyboard axes also ends the lesson, whatever
						// the mouse is doing.
						if(Input.GetAxis("Keyboard QZSD X") != 0 || Input.GetAxis("Keyboard QZSD Y") != 0)
							this.statePanel = tutoBasicMovePanelState.finish;

						// Animation
						if(
							this.mouseCursorSprite.translate(new Vector3(0.65f, 0.55f, 10)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) != 0
						)
						{
							// When a slide returns nonzero, the cursor is put back at its start so
							// the slide plays again while the code waits for a move.
							this.mouseCursorSprite.anim("wait_cursor", typeAnimGui.wait, 0.5f);
							this.mouseCursorSprite.setPosition(new Vector3(0.425f, 0.45f, 10));
						}

						break;

					// Finish runs only once both the click hint's fade-out and the cursor slide
					// return nonzero.
					case tutoBasicMovePanelState.finish:

						if(
							this.mouseLeftClickAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f)
							* this.mouseCursorSprite.translate(new Vector3(0.65f, 0.55f, 10)).anim("anim_cursor", typeAnimGui.moveFadeBoth, 1.5f) != 0
						)
							this.Finish();

						break;
		   		}

				break;

			case standaloneControlsType.Xbox360Pad:
	   			switch(this.statePanel)
		   		{
					case tutoBasicMovePanelState.wait:

						// Animation
						if(
							this.xbox360PadAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0
						)
							this.statePanel = tutoBasicMovePanelState.moveCubot;
						break;

					case tutoBasicMovePanelState.moveCubot:

						// Any nonzero left-stick value ends the lesson; on a pad, no press and
						// release is needed.
						if(Input.GetAxis("360Pad Left Analog X") != 0 || Input.GetAxis("360Pad Left Analog Y") != 0)
							this.statePanel = tutoBasicMovePanelState.finish;

						break;

					case tutoBasicMovePanelState.finish:

						if(
							this.xbox360PadAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0
						)
							this.Finish();

						break;
		   		}

				break;

			case standaloneControlsType.Ps3Pad:
	   			switch(this.statePanel)
		   		{
					case tutoBasicMovePanelState.wait:

						// Animation
						if(
							this.ps3PadAnimSprite.anim("show", typeAnimGui.fadeShow, 0.5f) != 0
						)
							this.statePanel = tutoBasicMovePanelState.moveCubot;
						break;

					case tutoBasicMovePanelState.moveCubot:

						// This is the same test as the Xbox 360 branch, read from the PS3 pad's
						// axes.
						if(Input.GetAxis("PS3Pad Left Analog X") != 0 || Input.GetAxis("PS3Pad Left Analog Y") != 0)
							this.statePanel = tutoBasicMovePanelState.finish;

						break;

					case tutoBasicMovePanelState.finish:

						if(
							this.ps3PadAnimSprite.anim("hide", typeAnimGui.fadeHide, 0.5f) != 0
						)
							this.Finish();

						break;
		   		}
				break;
		}
   	}

   	public virtual void Finish()
   	{
		// All four sprites are destroyed whatever the scheme, since Start built all of them.
		Destroy(this.mouseCursorSprite.destroy());
		Destroy(this.mouseLeftClickAnimSprite.destroy());

		Destroy(this.xbox360PadAnimSprite.destroy());

		Destroy(this.ps3PadAnimSprite.destroy());

   		this.game.getPanels().changePanel();
   	}
}
