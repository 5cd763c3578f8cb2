using UnityEngine;
using System;

/// <summary>
/// Tutorial panel that plays the three teleport illustrations in order, moves a finger between
/// them, then hands control back to the panel manager.
/// </summary>
[Serializable]
public class TutoTeleportPanel : MonoBehaviour {
 
	private Game game;													// Link to Game's script.	
	private tutoTeleportPanelState statePanel;							// Current state of the panel.
	
	//-- GUI PART
	
	private Background whiteBackground;									// Background of the panel info.
	private GuiSprite fingerSprite;										// Sprite of the finger.
	private GuiSprite etape1Sprite;										// Sprite of the first panel teleport.
	private GuiSprite etape2Sprite;										// Sprite of the second panel teleport.
	private GuiSprite etape3Sprite;										// Sprite of the third panel teleport.
		
	// Initialize the object.
	public virtual void Start (){
		// Initialize the link.
		game = (this.gameObject.GetComponent("Game") as Game);
		// Touch is locked to this panel while the tip plays, so the player cannot act on the level
		// until Finish runs.
		game.getPanels().setLockTouchToPanel(true);
		
		// Init the state.
		statePanel = tutoTeleportPanelState.showEtape1;
		
		// Init the background.
		whiteBackground = this.gameObject.AddComponent("Background") as Background;
		whiteBackground.init("Textures/Interface/white_background", 0).show();

		// Inits sprites.
		fingerSprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		// The finger starts hidden with no texture; its rect is offset from its anchor so it sits
		// up and to the right of the anchor point.
		fingerSprite.init(
			new Vector3(0.4f, 0.2f, 10.5f),
			string.Empty,
			new Rect(
				-Screen.height/30, 
				-Screen.height/4, 
				Screen.height/3, 
				Screen.height/3
			)
		).hide();
		
		// The three step sprites share the same centred rect, two thirds of the screen height
		// square, so each one covers the previous one exactly.
		etape1Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape1Sprite.init(
			new Vector3(0.5f, 0.5f, 0.5f),
			"Textures/Tuto/Component/teleport_1",
			new Rect(
				-Screen.height/3, 
				-Screen.height/3, 
				Screen.height/1.5f, 
				Screen.height/1.5f
			)
		).hide();
		
		etape2Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape2Sprite.init(
			new Vector3(0.5f, 0.5f, 0.5f),
			"Textures/Tuto/Component/teleport_2",
			new Rect(
				-Screen.height/3, 
				-Screen.height/3, 
				Screen.height/1.5f, 
				Screen.height/1.5f
			)
		).hide();
		
		etape3Sprite = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		etape3Sprite.init(
			new Vector3(0.5f, 0.5f, 0.5f),
			"Textures/Tuto/Component/teleport_3",
			new Rect(
				-Screen.height/3, 
				-Screen.height/3, 
				Screen.height/1.5f, 
				Screen.height/1.5f
			)
		).hide();
	}
	
	
	// Update the object.
	public virtual void Update (){
		
		// Each state polls anim until it returns non-zero, which is taken as the end of that
		// animation; only then does the state advance, once per frame.
		switch(statePanel){
		
		// Show the first panel.
		case tutoTeleportPanelState.showEtape1 :
			// The && short-circuits, so the wait on step 1 only starts ticking after the fade-in
			// has reported done.
			if(etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 && etape1Sprite.anim("wait_etape1", typeAnimGui.wait, 0.75f) != 0){
				statePanel = tutoTeleportPanelState.moveFinger;
			}
			break;
		// Make the finger move.
		case tutoTeleportPanelState.moveFinger :
			// The finger slides from its start position towards (0.7, 0.4) while fading in and
			// out, and step 2 waits until that movement has ended.
			if(fingerSprite.translate(new Vector3(0.7f, 0.4f, 10.5f)).anim("anim_finger", typeAnimGui.moveFadeBoth, 0.8f) != 0){
				statePanel = tutoTeleportPanelState.showEtape2;
			}
			break;
		// Show the second panel.
		case tutoTeleportPanelState.showEtape2 :
			// Multiplying the two results gives non-zero only when both sprites report done, so
			// the fade-out of step 1 and the fade-in of step 2 must both end.
			if(etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f) * etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 &&
					etape1Sprite.anim("wait_etape2", typeAnimGui.wait, 0.25f) * etape2Sprite.anim("wait_etape2", typeAnimGui.wait, 0.25f) != 0){
				statePanel = tutoTeleportPanelState.showEtape3;
			}
			break;
		// Show the last panel.
		case tutoTeleportPanelState.showEtape3 :
			// Same cross-fade as the previous state, with a longer hold of 0.75 s on step 3 before
			// it hides.
			if(etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f) * etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0 &&
					etape2Sprite.anim("wait_etape3", typeAnimGui.wait, 0.75f) * etape3Sprite.anim("wait_etape3", typeAnimGui.wait, 0.75f) != 0){
				statePanel = tutoTeleportPanelState.finish;
			}
			break;
		// Hide the last panel.
		case tutoTeleportPanelState.finish :
			if(etape3Sprite.anim("hide_etape3", typeAnimGui.fadeHide, 0.5f) != 0){
				Finish();
			}
			break;
		
		}
	}
	
	
	// Finish the panel.
	public virtual void Finish (){
		// Cleans GUI.
		Destroy(whiteBackground.destroy());
		Destroy(fingerSprite.destroy());
		Destroy(etape1Sprite.destroy());
		Destroy(etape2Sprite.destroy());
		Destroy(etape3Sprite.destroy());
		
		// Called only after every sprite has been destroyed, so the next panel starts without
		// these GUI components.
		game.getPanels().changePanel();
	}

}
