/*
 * Plays a four-image tutorial over a white background, with a finger sprite sliding across twice,
 * then removes its widgets and moves to the next panel. Touch is locked to this panel throughout.
 * Start builds the sprites hidden, and Update advances through a fixed chain once each step's anim
 * calls return nonzero. The chain runs: image 1, finger, image 2, image 3, finger, image 4, fade
 * out, Finish. Each change of image is a cross-fade followed by a hold that runs on both images.
 */
using UnityEngine;

using System;

[System.Serializable]
public class TutoButtonColorPanel : MonoBehaviour
{
	// Private variables //

	private Game game;

	private tutoButtonColorPanelState statePanel;

	private Background whiteBackground;
	private GuiSprite fingerSprite;
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;
	private GuiSprite etape3Sprite;
	private GuiSprite etape4Sprite;

	//////

	public virtual void Start()
	{	
		this.game = this.gameObject.GetComponent("Game") as Game;
		this.game.getPanels().setLockTouchToPanel(true);

		this.statePanel = tutoButtonColorPanelState.showEtape1;

		this.whiteBackground = this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.init("Textures/Interface/white_background", 0).show();

		this.fingerSprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The finger starts at (0.65, 0.55), has an empty texture path, and each pass slides it to
		// (0.35, 0.35) over 0.8. At a screen height of 900 its rect is -30, -225, 300, 300.
		this.fingerSprite.init(new Vector3(0.65f, 0.55f, 10.5f), string.Empty, new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3, Screen.height/3)).hide();

		this.etape1Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// Step images are squares two thirds of the screen height, centred on (0.5, 0.5). At a
		// height of 900 the rect is -300, -300, 600, 600.
		this.etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_color_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape2Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_color_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape3Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape3Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_color_3", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape4Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape4Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_color_4", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}

   	public virtual void Update()
   	{
   		switch(this.statePanel)
   		{
			// Because of &&, the 0.5 hold is called only after the fade-in returns nonzero, so
			// fade and hold run in sequence.
			case tutoButtonColorPanelState.showEtape1:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0
					&& this.etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f) != 0
				)
					this.statePanel = tutoButtonColorPanelState.moveFinger1;

				break;
			// After this pass the finger is put back at its start, so the later second pass slides
			// from the same point.
			case tutoButtonColorPanelState.moveFinger1:

				if(
					this.fingerSprite.translate(new Vector3(0.35f, 0.35f, 10.5f)).anim("anim_finger1", typeAnimGui.moveFadeBoth, 0.8f) != 0
				)
				{
					this.fingerSprite.setPosition(new Vector3(0.65f, 0.55f, 10.5f));
					this.statePanel = tutoButtonColorPanelState.showEtape2;
				}

				break;
			// A product of anim results is nonzero only when every factor is, so each stage waits
			// for both sprites. The 0.15 cross-fade runs first, and the inner 1.5 hold is reached
			// only once that cross-fade is done.
			case tutoButtonColorPanelState.showEtape2:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)
					* this.etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f)
						* this.etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoButtonColorPanelState.showEtape3;

				break;

			// This goes straight from image 2 to image 3, with no finger pass between them.
			case tutoButtonColorPanelState.showEtape3:
				// Animation

				if(
					this.etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f)
					* this.etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape2Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f)
						* this.etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoButtonColorPanelState.moveFinger2;

				break;

			// The second finger pass starts from the position set after the first pass.
			case tutoButtonColorPanelState.moveFinger2:

				if(
					this.fingerSprite.translate(new Vector3(0.35f, 0.35f, 10.5f)).anim("anim_finger2", typeAnimGui.moveFadeBoth, 0.8f) != 0
				){
					this.statePanel = tutoButtonColorPanelState.showEtape4;
				}

				break;

			// The last cross-fade and hold, from image 3 to image 4, lead into finish.
			case tutoButtonColorPanelState.showEtape4:
				// Animation

				if(
					this.etape3Sprite.anim("show_etape4", typeAnimGui.fadeHide, 0.15f)
					* this.etape4Sprite.anim("show_etape4", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape3Sprite.anim("wait_etape4", typeAnimGui.wait, 1.5f)
						* this.etape4Sprite.anim("wait_etape4", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoButtonColorPanelState.finish;

				break;

			// Only the last image is faded out here, because the earlier ones were already faded
			// out by the cross-fades.
			case tutoButtonColorPanelState.finish:

				if(
					this.etape4Sprite.anim("hide_etape4", typeAnimGui.fadeHide, 0.5f) != 0
				)
					this.Finish();

				break;
   		}
   	}

   	public virtual void Finish()
   	{
		// Destroys the six widgets built in Start before changePanel moves on.
		Destroy(this.whiteBackground.destroy());
		Destroy(this.fingerSprite.destroy());
		Destroy(this.etape1Sprite.destroy());
		Destroy(this.etape2Sprite.destroy());
		Destroy(this.etape3Sprite.destroy());
		Destroy(this.etape4Sprite.destroy());

   		this.game.getPanels().changePanel();
   	}
}
