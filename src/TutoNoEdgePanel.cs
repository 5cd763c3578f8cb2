/*
 * Plays a three-step tutorial animation over a white background, with no input read in Update.
 * Step one fades in and holds, cross-fades into step two, a finger sprite moves, and then step two
 * cross-fades into step three, which holds and fades out. Each step advances only when its anim
 * calls return nonzero. Finish destroys the five GUI components and asks the panel manager to
 * change panel.
 */
using UnityEngine;

[System.Serializable]
public class TutoNoEdgePanel : MonoBehaviour
{
	// Panel configuration

	private Game game;
	private tutoNoEdgePanelState statePanel;

	//GUI
	private Background whiteBackground;

	private GuiSprite fingerSprite;

	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;
	private GuiSprite etape3Sprite;

	public virtual void Start(){
		game = gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(true);

		statePanel = tutoNoEdgePanelState.showEtape1;
		
		whiteBackground = gameObject.AddComponent("Background") as Background;
		// Only the background is visible at first; each sprite starts hidden and is faded in by
		// Update.
		whiteBackground.init("Textures/Interface/white_background", 0).show();
		
		fingerSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		fingerSprite.init(new Vector3(0.4f, 0.55f, 10.5f), string.Empty, new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3, Screen.height/3)).hide();
		
		etape1Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/no_edges_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
		
		etape2Sprite= gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/no_edges_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
		
		etape3Sprite= gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape3Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/no_edges_3", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}

	public virtual void Update(){
		switch(statePanel) {
			case tutoNoEdgePanelState.showEtape1:
				// Because && short-circuits, the 0.5 hold on step one starts only after its
				// fade-in reports done.
				if((etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f)) 	!= 0 &&
				   (etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f)) 		!= 0)
					statePanel = tutoNoEdgePanelState.showEtape2;
				break;

			case tutoNoEdgePanelState.showEtape2:
				// Cross-fades step one into step two over 0.5 and then holds both for 0.5. The
				// products keep each pair running together, while && keeps the hold after the
				// fade.
				if((etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.5f)) *
				   (etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.5f)) 	!= 0 &&
				   (etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 0.5f)) *
				   (etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 0.5f)) 		!= 0)
					statePanel = tutoNoEdgePanelState.moveFinger;
				break;

			case tutoNoEdgePanelState.moveFinger:
				// The finger is given (0.7, 0.35) from its start at (0.4, 0.55), over 1.5, before
				// step three appears.
				if(fingerSprite.translate(new Vector3(0.7f, 0.35f, 10.5f)).anim("anim_finger", typeAnimGui.moveFadeBoth, 1.5f) != 0)
					statePanel = tutoNoEdgePanelState.showEtape3;
				break;

			case tutoNoEdgePanelState.showEtape3:
				// This cross-fade (0.25) is quicker than the earlier ones and is followed by a
				// hold of 1 on step three.
				if((etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.25f)) * 
				   (etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.25f)) 	!= 0 &&
				   (etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 1)) * 
				   (etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 1)) 		!= 0)
					statePanel = tutoNoEdgePanelState.finish;
				break;

			case tutoNoEdgePanelState.finish:
				// Fades out the last step over 0.5, and Finish runs once that reports done.
				if((etape3Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.5f)) != 0)
					Finish();
				break;
		}
	}

	public virtual void Finish(){
		// Destroys all five GUI components before the panel change.
		Destroy(whiteBackground.destroy());
		Destroy(fingerSprite.destroy());
		Destroy(etape1Sprite.destroy());
		Destroy(etape2Sprite.destroy());
		Destroy(etape3Sprite.destroy());
		
		game.getPanels().changePanel();
	}
}
