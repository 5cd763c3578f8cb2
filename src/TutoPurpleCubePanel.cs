/*
 * Plays a two-image purple-cube tutorial on a white background, with touch locked to the panel.
 * The first image fades in, then a finger sprite drags from (0.3, 0.5) toward (0.6, 0.5). The
 * first image then cross-fades to the second, which fades out before Finish disposes everything
 * and calls changePanel. Each stage in Update advances only when its animation calls return
 * non-zero.
 */
using UnityEngine;

[System.Serializable]
public class TutoPurpleCubePanel : MonoBehaviour {
	private Game					game;
	private tutoPurpleCubePanelState		statePanel;
	private Background				whiteBackground;
	private GuiSprite				fingerSprite;
	private GuiSprite				etape1Sprite;
	private GuiSprite				etape2Sprite;

	public virtual void Start () {
		game = gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(true);
		statePanel = tutoPurpleCubePanelState.showEtape1;
		
		whiteBackground = gameObject.AddComponent("Background") as Background;
		whiteBackground.init("Textures/Interface/white_background", 0).show();

		fingerSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		fingerSprite.init(new Vector3(0.3f, 0.5f, 10.5f), "",
			new Rect(-Screen.height/30, -Screen.height/4,
			Screen.height/3, Screen.height/3)).hide();

		etape1Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/purple_cube_1",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape2Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/purple_cube_2",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}
	
	public virtual void Update () {
		switch (statePanel) {
		case tutoPurpleCubePanelState.showEtape1:
			// && keeps the 0.5 s wait from running until the fade-in returns non-zero.
			if (etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 &&
				etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f) != 0) {
					statePanel = tutoPurpleCubePanelState.moveFinger;
			}
			break;
		case tutoPurpleCubePanelState.moveFinger:
			// The same target is passed on every frame until the anim call returns non-zero. This
			// is the only drag, so the finger is never repositioned.
			if (fingerSprite.translate(new Vector3(0.6f, 0.5f, 10.5f)).anim("anim_finger",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				statePanel = tutoPurpleCubePanelState.showEtape2;
			}
			break;
		case tutoPurpleCubePanelState.showEtape2:
			// * evaluates both calls every frame, so the old image fades out while the new one
			// fades in over 0.15 s. After that, both sprites wait 1.5 s.
			if (etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f) *
				etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) *
				etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoPurpleCubePanelState.finish;
			}
			break;
		case tutoPurpleCubePanelState.finish:
			// etape1 already faded out during the cross-fade, so only etape2 still needs hiding.
			if (etape2Sprite.anim("hide_etape2", typeAnimGui.fadeHide, 0.5f) != 0) {
				Finish();
			}
			break;
		}
	}

	public virtual void Finish () {
		// Runs once, from the finish stage. changePanel is called after all four components have
		// gone through destroy() and GameObject.Destroy.
		GameObject.Destroy(whiteBackground.destroy());
		GameObject.Destroy(fingerSprite.destroy());
		GameObject.Destroy(etape1Sprite.destroy());
		GameObject.Destroy(etape2Sprite.destroy());
		game.getPanels().changePanel();
	}
}
