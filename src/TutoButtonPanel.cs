/*
 * Shows a two-image tutorial on a white background with one finger slide between the images, then
 * removes its widgets and moves to the next panel. Touch is locked to this panel while it runs.
 * Update steps through showing image 1, the finger slide, a cross-fade to image 2, a fade out, and
 * Finish. Each step moves on once its anim calls return nonzero.
 */
using UnityEngine;

using System;

[System.Serializable]
public class TutoButtonPanel : MonoBehaviour
{
	// Private variables //

	private Game game;

	private tutoButtonPanelState statePanel;

	private Background whiteBackground;
	private GuiSprite fingerSprite;
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;

	//////

	public virtual void Start()
	{	
		this.game = this.gameObject.GetComponent("Game") as Game;
		this.game.getPanels().setLockTouchToPanel(true);

		this.statePanel = tutoButtonPanelState.showEtape1;

		this.whiteBackground = this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.init("Textures/Interface/white_background", 0).show();

		this.fingerSprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// At a screen height of 900 the finger rect is -30, -225, 300, 300. The finger slides
		// once, from (0.65, 0.55) to (0.35, 0.35).
		this.fingerSprite.init(new Vector3(0.65f, 0.55f, 10.5f), string.Empty, new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3, Screen.height/3)).hide();

		this.etape1Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// Both step images are squares two thirds of the screen height, centred on (0.5, 0.5).
		this.etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		this.etape2Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		this.etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/door_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}

   	public virtual void Update()
   	{
   		switch(this.statePanel)
   		{
			// Because of &&, the 0.5 hold starts only once the fade-in returns nonzero.
			case tutoButtonPanelState.showEtape1:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0
					&& this.etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f) != 0
				)
					this.statePanel = tutoButtonPanelState.moveFinger;

				break;
			// No position reset follows here, since the finger slides only once.
			case tutoButtonPanelState.moveFinger:

				if(
					this.fingerSprite.translate(new Vector3(0.35f, 0.35f, 10.5f)).anim("anim_finger", typeAnimGui.moveFadeBoth, 0.8f) != 0
				)
					this.statePanel = tutoButtonPanelState.showEtape2;

				break;
			// The outer if runs the 0.15 cross-fade on both images. The 1.5 hold is called only
			// after both fades return nonzero.
			case tutoButtonPanelState.showEtape2:
				// Animation

				if(
					this.etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)
					* this.etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0
				)
					if(
						this.etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f)
						* this.etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) != 0
					)
						this.statePanel = tutoButtonPanelState.finish;

				break;

			case tutoButtonPanelState.finish:

				if(
					this.etape2Sprite.anim("hide_etape2", typeAnimGui.fadeHide, 0.5f) != 0
				)
					this.Finish();

				break;
   		}
   	}

   	public virtual void Finish()
   	{
		// Destroys the four widgets from Start, then changePanel moves on.
		Destroy(this.whiteBackground.destroy());
		Destroy(this.fingerSprite.destroy());
		Destroy(this.etape1Sprite.destroy());
		Destroy(this.etape2Sprite.destroy());

   		this.game.getPanels().changePanel();
   	}
}
