/*
 * Plays a three-image tutorial over a white background, with a finger sprite sliding across
 * between the images, then removes its widgets and moves to the next panel. Touch is locked to
 * this panel for its whole run. Start builds the sprites hidden, and Update walks a fixed chain of
 * states, each advancing once its anim calls return nonzero. The chain runs: show image 1, finger
 * slide, cross-fade to image 2, finger slide, cross-fade to image 3, fade out, Finish.
 */
using UnityEngine;

using System;

[System.Serializable]
public class TutoAutoblockerPanel : MonoBehaviour
{
	// Private variables //

	private Game game;

	private tutoAutoblockerPanelState statePanel;

	private Background whiteBackground;
	private GuiSprite fingerSprite;
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;
	private GuiSprite etape3Sprite;

	//////

	public virtual void Start()
	{	
		this.game = this.gameObject.GetComponent("Game") as Game;
		this.game.getPanels().setLockTouchToPanel(true);

		this.statePanel = tutoAutoblockerPanelState.showEtape1;

		this.whiteBackground = this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.init("Textures/Interface/white_background", 0).show();

		this.fingerSprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The finger has an empty texture path and starts at (0.3, 0.55). Its rect scales with
		// screen height: at a height of 900 it is -30, -225, 300, 300.
		this.fingerSprite.init(new Vector3(0.3f, 0.55f, 10.5f), string.Empty, new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3, Screen.height/3)).hide();

		this.etape1Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// Each step image is a square two thirds of the screen height, offset by half its size so
		// it sits centred on (0.5, 0.5). At a height of 900 the rect is -300, -300, 600, 600.
		this.etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/autoblocker_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape2Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/autoblocker_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape3Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape3Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/autoblocker_3", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}

   	public virtual void Update()
   	{
   		switch(this.statePanel)
   		{
			// Because of &&, the 0.5 wait is called only after the fade-in has returned nonzero,
			// so the fade and the wait run one after the other.
			case tutoAutoblockerPanelState.showEtape1:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0
					&& this.etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f) != 0
				)
					this.statePanel = tutoAutoblockerPanelState.moveFinger1;

				break;
			// Each finger pass slides to (0.65, 0.45) over 0.8. After this first pass the finger
			// is put back at (0.3, 0.55), so the second pass replays the same slide.
			case tutoAutoblockerPanelState.moveFinger1:

				if(
					this.fingerSprite.translate(new Vector3(0.65f, 0.45f, 10.5f)).anim("anim_finger1", typeAnimGui.moveFadeBoth, 0.8f) != 0
				)
				{
					this.fingerSprite.setPosition(new Vector3(0.3f, 0.55f, 10.5f));
					this.statePanel = tutoAutoblockerPanelState.showEtape2;
				}

				break;
			// Image 1 fades out while image 2 fades in over 0.15. Only when both return nonzero
			// does the outer if let the 1.5 wait run, and both sprites run that wait together.
			case tutoAutoblockerPanelState.showEtape2:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)
					* this.etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f)
						* this.etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoAutoblockerPanelState.moveFinger2;

				break;

			case tutoAutoblockerPanelState.moveFinger2:

				if(
					this.fingerSprite.translate(new Vector3(0.65f, 0.45f, 10.5f)).anim("anim_finger2", typeAnimGui.moveFadeBoth, 0.8f) != 0
				){
					this.statePanel = tutoAutoblockerPanelState.showEtape3;
				}

				break;

			// This state repeats the cross-fade-then-hold pattern, this time from image 2 to image
			// 3.
			case tutoAutoblockerPanelState.showEtape3:
				// Animation

				if(
					this.etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f)
					* this.etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape2Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f)
						* this.etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoAutoblockerPanelState.finish;

				break;

			// Fades out the last image on the key hide_etape2, then tears the panel down.
			case tutoAutoblockerPanelState.finish:

				if(
					this.etape3Sprite.anim("hide_etape2", typeAnimGui.fadeHide, 0.5f) != 0
				)
					this.Finish();

				break;
   		}
   	}

   	public virtual void Finish()
   	{
		// Destroys all five widgets added in Start before changePanel moves on.
		Destroy(this.whiteBackground.destroy());
		Destroy(this.fingerSprite.destroy());
		Destroy(this.etape1Sprite.destroy());
		Destroy(this.etape2Sprite.destroy());
		Destroy(this.etape3Sprite.destroy());

   		this.game.getPanels().changePanel();
   	}
}
