/*
 * Plays a fixed orange-cube tutorial over a white background. Start builds the background, a
 * finger sprite and six step images, all hidden except the background, and locks touch to the
 * panel. Update then moves statePanel forward one stage each time the current animation calls
 * return non-zero, alternating step cross-fades with finger drags from showEtape1 to showEtape6.
 * When the last image has faded out, Finish disposes every component and asks the panel manager to
 * change panel. Start must run before Update, because Update uses the sprites that Start creates.
 */
using UnityEngine;

[System.Serializable]
public class TutoOrangeCubePanel : MonoBehaviour {
	private Game					game;
	/// <summary>
	/// Current tutorial stage. Only Update changes it, always moving forward one stage and never
	/// back, so a stage's animations are driven every frame until they report completion.
	/// </summary>
	private tutoOrangeCubePanelState		statePanel;
	private Background				whiteBackground;
	private GuiSprite				fingerSprite;
	private GuiSprite				etape1Sprite;
	private GuiSprite				etape2Sprite;
	private GuiSprite				etape3Sprite;
	private GuiSprite				etape4Sprite;
	private GuiSprite				etape5Sprite;
	private GuiSprite				etape6Sprite;

	public virtual void Start () {
		game = gameObject.GetComponent("Game") as Game;
		// Passes true here, as the purple, red and swap panels do, while the pause tutorial passes
		// false.
		game.getPanels().setLockTouchToPanel(true);
		statePanel = tutoOrangeCubePanelState.showEtape1;
		
		whiteBackground = gameObject.AddComponent("Background") as Background;
		whiteBackground.init("Textures/Interface/white_background", 0).show();

		fingerSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The finger rect uses integer division on Screen.height. At 720 pixels it is (-24, -180,
		// 240, 240) around the anchor (0.65, 0.55).
		fingerSprite.init(new Vector3(0.65f, 0.55f, 10.5f), "",
			new Rect(-Screen.height/30, -Screen.height/4,
			Screen.height/3, Screen.height/3)).hide();

		etape1Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		// Each step image is a square of side Screen.height/1.5, offset by -Screen.height/3, which
		// centres it on (0.5, 0.5). At 720 pixels this gives (-240, -240, 480, 480). All six start
		// hidden and are revealed by Update.
		etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_1",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape2Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_2",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape3Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape3Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_3",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape4Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape4Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_4",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape5Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape5Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_5",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape6Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape6Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/orange_cube_6",
			new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}
	
	public virtual void Update () {
		switch (statePanel) {
		case tutoOrangeCubePanelState.showEtape1:
			// && short-circuits, so the 0.5 s wait is driven only after the fade-in has returned
			// non-zero. The stage ends once both calls have done so.
			if (etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 &&
				etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.moveFinger1;
			}
			break;
		case tutoOrangeCubePanelState.moveFinger1:
			// translate gets the same target on every frame while this stage lasts. The stage ends
			// when the chained anim call returns non-zero.
			if (fingerSprite.translate(new Vector3(0.35f, 0.35f, 10.5f)).anim("anim_finger1",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				// Puts the finger back at its start point, so moveFinger2 repeats the same drag
				// toward (0.35, 0.35).
				fingerSprite.setPosition(new Vector3(0.65f, 0.55f, 10.5f));
				statePanel = tutoOrangeCubePanelState.showEtape2;
			}
			break;
		case tutoOrangeCubePanelState.showEtape2:
			// The * operator evaluates both operands, so etape1 fades out and etape2 fades in
			// during the same frames, and a zero from either keeps the stage running. Only after
			// the 0.15 s cross-fade does && let both sprites run their 1.5 s wait.
			if (etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f) *
				etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) *
				etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.moveFinger2;
			}
			break;
		case tutoOrangeCubePanelState.moveFinger2:
			if (fingerSprite.translate(new Vector3(0.35f, 0.35f, 10.5f)).anim("anim_finger2",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				// Sets the start point for moveFinger3, whose target is (0.35, 0.45).
				fingerSprite.setPosition(new Vector3(0.65f, 0.65f, 10.5f));
				statePanel = tutoOrangeCubePanelState.showEtape3;
			}
			break;
		// No finger move sits between this stage and showEtape4, so the change from etape2 to
		// etape3 to etape4 plays back to back.
		case tutoOrangeCubePanelState.showEtape3:
			if (etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f) *
				etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape2Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f) *
				etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.showEtape4;
			}
			break;
		case tutoOrangeCubePanelState.showEtape4:
			if (etape3Sprite.anim("show_etape4", typeAnimGui.fadeHide, 0.15f) *
				etape4Sprite.anim("show_etape4", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape3Sprite.anim("wait_etape4", typeAnimGui.wait, 1.5f) *
				etape4Sprite.anim("wait_etape4", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.moveFinger3;
			}
			break;
		case tutoOrangeCubePanelState.moveFinger3:
			if (fingerSprite.translate(new Vector3(0.35f, 0.45f, 10.5f)).anim("anim_finger3",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				// Gives moveFinger4 the same start point as moveFinger3, so the drag to (0.35,
				// 0.45) is shown twice.
				fingerSprite.setPosition(new Vector3(0.65f, 0.65f, 10.5f));
				statePanel = tutoOrangeCubePanelState.showEtape5;
			}
			break;
		case tutoOrangeCubePanelState.showEtape5:
			if (etape4Sprite.anim("show_etape5", typeAnimGui.fadeHide, 0.15f) *
				etape5Sprite.anim("show_etape5", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape4Sprite.anim("wait_etape5", typeAnimGui.wait, 1.5f) *
				etape5Sprite.anim("wait_etape5", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.moveFinger4;
			}
			break;
		case tutoOrangeCubePanelState.moveFinger4:
			if (fingerSprite.translate(new Vector3(0.35f, 0.45f, 10.5f)).anim("anim_finger4",
			typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				// No setPosition is needed here, because no finger move follows this one.
				statePanel = tutoOrangeCubePanelState.showEtape6;
			}
			break;
		case tutoOrangeCubePanelState.showEtape6:
			if (etape5Sprite.anim("show_etape6", typeAnimGui.fadeHide, 0.15f) *
				etape6Sprite.anim("show_etape6", typeAnimGui.fadeShow, 0.15f) != 0 &&
				etape5Sprite.anim("wait_etape6", typeAnimGui.wait, 1.5f) *
				etape6Sprite.anim("wait_etape6", typeAnimGui.wait, 1.5f) != 0) {
					statePanel = tutoOrangeCubePanelState.finish;
			}
			break;
		case tutoOrangeCubePanelState.finish:
			// Only etape6 still needs a fade-out. Each earlier image was faded out in the
			// cross-fade that brought in the next one.
			if (etape6Sprite.anim("hide_etape6", typeAnimGui.fadeHide, 0.5f) != 0) {
				Finish();
			}
			break;
		}
	}

	public virtual void Finish () {
		// Reached once, from the finish stage. All eight components added in Start pass through
		// destroy() and GameObject.Destroy before changePanel is called.
		GameObject.Destroy(whiteBackground.destroy());
		GameObject.Destroy(fingerSprite.destroy());
		GameObject.Destroy(etape1Sprite.destroy());
		GameObject.Destroy(etape2Sprite.destroy());
		GameObject.Destroy(etape3Sprite.destroy());
		GameObject.Destroy(etape4Sprite.destroy());
		GameObject.Destroy(etape5Sprite.destroy());
		GameObject.Destroy(etape6Sprite.destroy());
		game.getPanels().changePanel();
	}
}
