/*
 * Plays a three-image swap tutorial on a white background, with touch locked to the panel. In
 * Update, image 1 fades in and holds for 0.75 s, then a finger sprite drags from (0.7, 0.4) toward
 * (0.4, 0.3). Image 1 then cross-fades to image 2, which is held only 0.25 s, and image 2
 * cross-fades to image 3, held 0.75 s. Once image 3 has faded out, Finish disposes the five
 * components and calls changePanel.
 */
using UnityEngine;

[System.Serializable]
public class TutoSwapPanel : MonoBehaviour {
	private Game					game;
	private tutoSwapPanelState		statePanel;
	private Background				whiteBackground;
	private GuiSprite				fingerSprite;
	private GuiSprite				etape1Sprite;
	private GuiSprite				etape2Sprite;
	private GuiSprite				etape3Sprite;

	public virtual void Start () {
		game = gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(true);
		statePanel = tutoSwapPanelState.showEtape1;
		
		whiteBackground = gameObject.AddComponent("Background") as Background;
		whiteBackground.init("Textures/Interface/white_background", 0).show();

		fingerSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		fingerSprite.init(new Vector3(0.7f, 0.4f, 10.5f), "",
			new Rect(-Screen.height/30, -Screen.height/4,
			Screen.height/3, Screen.height/3)).hide();

		etape1Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/swap_1",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape2Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/swap_2",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape3Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape3Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/swap_3",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}
	
	public virtual void Update () {
		switch (statePanel) {
		case tutoSwapPanelState.showEtape1:
			// && delays the 0.75 s hold until the fade-in returns non-zero.
			if (etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 &&
				etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.75f) != 0) {
					statePanel = tutoSwapPanelState.moveFinger;
			}
			break;
		case tutoSwapPanelState.moveFinger:
			// The target is passed on every frame while the stage lasts. There is only one drag,
			// so the finger is never repositioned.
			if (fingerSprite.translate(new Vector3(0.4f, 0.3f, 10.5f)).anim("anim_finger",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				statePanel = tutoSwapPanelState.showEtape2;
			}
			break;
		case tutoSwapPanelState.showEtape2:
			// Image 2 is held for 0.25 s, a third of the holds on either side of it, before the
			// next cross-fade starts.
			if (etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f) *
				etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 0.25f) *
				etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 0.25f) != 0) {
					statePanel = tutoSwapPanelState.showEtape3;
			}
			break;
		case tutoSwapPanelState.showEtape3:
			// Both products must be non-zero. Because * does not short-circuit, etape2's fade-out
			// and etape3's fade-in advance in the same frames.
			if (etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f) *
				etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape2Sprite.anim("wait_etape3", typeAnimGui.wait, 0.75f) *
				etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 0.75f) != 0) {
					statePanel = tutoSwapPanelState.finish;
			}
			break;
		case tutoSwapPanelState.finish:
			// Only etape3 is still visible at this point; etape1 and etape2 faded out in the
			// earlier cross-fades.
			if (etape3Sprite.anim("hide_etape3", typeAnimGui.fadeHide, 0.5f) != 0) {
				Finish();
			}
			break;
		}
	}

	public virtual void Finish () {
		// Runs once, from the finish stage. All five components go through destroy() and
		// GameObject.Destroy before changePanel.
		GameObject.Destroy(whiteBackground.destroy());
		GameObject.Destroy(fingerSprite.destroy());
		GameObject.Destroy(etape1Sprite.destroy());
		GameObject.Destroy(etape2Sprite.destroy());
		GameObject.Destroy(etape3Sprite.destroy());
		game.getPanels().changePanel();
	}
}
