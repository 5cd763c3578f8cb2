/*
 * Plays a short tutorial animation over a white background and reads no input in Update. Step one
 * fades in and holds, a finger sprite moves across, then step one cross-fades into step two, which
 * holds and fades out. Each step advances when its anim calls return nonzero. Finish destroys the
 * four GUI components and asks the panel manager to change panel.
 */
using UnityEngine;

[System.Serializable]
public class TutoGreenCubePanel : MonoBehaviour
{
	// Panel configuration

	private Game game;
	private tutoGreenPanelState statePanel;

	//GUI
	private Background whiteBackground;
	
	private GuiSprite fingerSprite;
	
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;


	public virtual void Start(){
		game = gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(true);

		statePanel = tutoGreenPanelState.showEtape1;

		whiteBackground = gameObject.AddComponent("Background") as Background;
		// The background is shown immediately, while every sprite starts hidden and is faded in by
		// Update.
		whiteBackground.init("Textures/Interface/white_background", 0).show();
		
		fingerSprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		fingerSprite.init(new Vector3(0.3f, 0.5f, 10.5f), string.Empty, new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3, Screen.height/3)).hide();
		
		etape1Sprite = gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape1Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/green_cube_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

		etape2Sprite= gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(new Vector3(0.5f, 0.5f, 0.5f), "Textures/Tuto/Component/green_cube_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}

	public virtual void Update(){
		switch(statePanel) {
			case tutoGreenPanelState.showEtape1:
				// Because && short-circuits, the 0.5 wait only begins after the fade-in reports
				// done.
				if((etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f)) 	!= 0 &&
				   (etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.5f)) 		!= 0)
					statePanel = tutoGreenPanelState.moveFinger;
				break;

			case tutoGreenPanelState.moveFinger:
				// The finger is given (0.6, 0.5) from its start at (0.3, 0.5), with a duration of
				// 0.8.
				if(fingerSprite.translate(new Vector3(0.6f, 0.5f, 10.5f)).anim("anim_finger", typeAnimGui.moveFadeBoth, 0.8f) != 0)
					statePanel = tutoGreenPanelState.showEtape2;
				break;

			case tutoGreenPanelState.showEtape2:
				// Each product runs both anims every frame side by side: first a 0.15 cross-fade,
				// and then, because && short-circuits, a 1.5 hold on both sprites once the fade
				// pair is done.
				if((etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)) * 
				   (etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f)) 	!= 0 &&
				   (etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f)) * 
				   (etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 1.5f)) 		!= 0)
					statePanel = tutoGreenPanelState.finish;
				break;

			case tutoGreenPanelState.finish:
				// etape1 has already faded out during the cross-fade, so only etape2 needs hiding
				// here.
				if((etape2Sprite.anim("hide_etape2", typeAnimGui.fadeHide, 0.5f)) != 0)
					Finish();
				break;
		}
	}

	public virtual void Finish(){
		Destroy(whiteBackground.destroy());
		Destroy(fingerSprite.destroy());
		Destroy(etape1Sprite.destroy());
		Destroy(etape2Sprite.destroy());
		
		game.getPanels().changePanel();
	}
}
