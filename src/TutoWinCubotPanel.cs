using UnityEngine;
using System;

/// <summary>
/// Panel shown after a level to explain that each finished level earns one Cubot; it fades in,
/// stays for 5 s, then hides itself.
/// </summary>
[Serializable]
public class TutoWinCubotPanel : MonoBehaviour {
 
	private Game game;													// Link to Game's script.	
 	private tutoWinCubotState statePanel;								// Current state of the panel.
 	
 	//-- GUI PART
 	
	private Background whiteBackground;									// Background of the end of a level.	
	private GuiSprite winLogoCubot;										// Logo of cubot.  	 
	private Text winCubotText;											// Cubot earned at the end.	
	private Text winCubotInfo;											// What the Cubots can unlock if you are stuck.	

	// Initialize the object.
	public virtual void Start () {
		// Initialize the link.
		game = (this.gameObject.GetComponent("Game") as Game);
		// Touch is locked for the whole display, including the 5 s wait.
		game.getPanels().setLockTouchToPanel(true);
		
		// Init the state.
		statePanel = tutoWinCubotState.show;
		
		// Init the background.
		whiteBackground = this.gameObject.AddComponent("Background") as Background;
		// The background is drawn at depth 100 and the other elements at 100.1, keeping them in a
		// fixed order relative to each other.
		whiteBackground.init("Textures/Interface/white_background", 100).hide();
			
		// Inits sprites.
		winLogoCubot = this.gameObject.AddComponent("GuiSprite") as GuiSprite;
		winLogoCubot.init(
			new Vector3(0.5f, 0.6f, 100.1f),
			"Textures/Interface/cubot_plus_1",
			new Rect(-Screen.height/4, -Screen.height/4, Screen.height/2, Screen.height/2)
		).hide();
		
		// Inits text.
		winCubotText = this.gameObject.AddComponent("Text") as Text;			
		winCubotText.init(
			new Vector3(0.5f, 0.225f, 100.1f), 
			"Each finished level, you earn 1 Cubot", 
			Color.black, 
			(Screen.height/16)
		).hide();			
		winCubotInfo = this.gameObject.AddComponent("Text") as Text;			
		winCubotInfo.init(
			new Vector3(0.5f, 0.15f, 100.1f), 
			"(With " + GlobalVariables.costForUnlockHelp + " Cubots you can unlock a level where you are stuck)", 
			Color.black, 
			(Screen.height/24)
		).hide();
	}
	
	// Update the object.
	public virtual void Update () {
		switch(statePanel){ 
			// Show information.
			case tutoWinCubotState.show :
				// The state only changes once all four show animations have ended, because a
				// single zero result makes the whole product zero.
				if(whiteBackground.anim("show_winCubePanel", typeAnimGui.fadeShow, 0.8f) *
						winLogoCubot.anim("show_winCubePanel", typeAnimGui.fadeShow, 1.0f) *
						winCubotText.anim("show_winCubePanel", typeAnimGui.slideVerticalShow, 0.7f) *
						winCubotInfo.anim("show_winCubePanel", typeAnimGui.slideVerticalShow, 0.6f) != 0)
					statePanel = tutoWinCubotState.wait;
				break;
			// After showned, wait.
			case tutoWinCubotState.wait :
				// The wait timer runs on the background alone, since every element stays visible
				// for the same time.
				if(whiteBackground.anim("wait_winCubePanel", typeAnimGui.wait, 5.0f) != 0)
					statePanel = tutoWinCubotState.hide;
				break;
			// Hide information.
			case tutoWinCubotState.hide :
				// The background plays no hide animation here, and Finish does not destroy it.
				if(
						// Animation to the logo. 
						winLogoCubot.anim("hide_winCubePanel", typeAnimGui.fadeHide, 0.6f) *
						// Animation to the text.
						winCubotText.anim("hide_winCubePanel", typeAnimGui.slideVerticalHide, 0.7f) *
						// Animation to the info.
						winCubotInfo.anim("hide_winCubePanel", typeAnimGui.slideVerticalHide, 0.6f) != 0)
					Finish();
				break;
		}
	}
	
	// Finish the panel.
	public virtual void Finish (){
		// Cleans GUI.
		Destroy(winLogoCubot.destroy());
		Destroy(winCubotText.destroy());
		Destroy(winCubotInfo.destroy());
		
		game.getPanels().changePanel();
	}

}
