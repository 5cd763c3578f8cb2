/*
 * Runs the in-game pause screen. Start builds a white background, five info texts, five menu
 * buttons and a help prompt of two texts and two buttons, all as hidden components on this
 * GameObject. Update then drives them through a state machine held in statePanel. Button callbacks
 * and the back inputs only write statePanel; the matching Update case plays show or hide
 * animations and moves on once no animation in its product returns 0. Along the way it rebuilds
 * StandaloneControlsManager's pad button list from the buttons on screen, and it ends in Finish
 * (resuming the game), a level restart, a Menus scene load or a solution replay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PausePanel : MonoBehaviour {

	/// <summary>
	/// Game component found on this GameObject in Start. It supplies the level number for every
	/// LevelsManager lookup and the current move count, and Finish tells it to resume.
	/// </summary>
	Game game;
	/// <summary>
	/// Current step of the state machine in Update. It starts as openMenu and is written by the
	/// click handlers, the back inputs and Update itself.
	/// </summary>
	pausePanelState statePanel;
	/// <summary>
	/// Full-screen backdrop. Only openMenu and closeMenu animate it, so the restart, menu, help and
	/// solution transitions leave it on screen.
	/// </summary>
	Background whiteBackground;
	Text levelNumText;
	Text levelNameText;
	Text nbrMoveText;
	Text bestMoveText;	//nbrMove The player have to finish the level
	Text worldBestMoveText;	//nbrMove The world record to finish the level
	Button resumeButton;
	Button restartButton;
	Button menuButton;
	Button menuChooseLevelButton;
	Button helpButton;
	Text helpText; //"Do you want the solution ?"
	Text helpInfo; //"(You have NN Cubots, unlocking the solution costs NN Cubots)"
	Button helpYesButton;
	Button helpNoButton;
	/// <summary>
	/// Set true when the help prompt has finished showing and false when hideHelp completes. In the
	/// wait state it sends back inputs to hideHelp instead of closeMenu.
	/// </summary>
	bool helpMenu; //Is Menu in help mod ?



	/*
	 * This method is executed when the player click on the button resume.
	 * This method change the mode of the pause menu in close mode.
	 */
	private void clickPausePanelResumeButton(ArrayList _data){
		// Update's closeMenu case then plays the hide animations and calls Finish once they are
		// done.
		statePanel = pausePanelState.closeMenu;
	}
	/*
	 * This method is executed when the player click on the button restart.
	 * This method change the mode of the game to "murder" the mobile and replaces it
	 * at their initial location.
	 */
	private void clickPausePanelRestartButton(ArrayList _data){
		// Update's restartButton case hides everything but the background, then restarts the level
		// through LevelsManager without its cinematic and calls ShowPub.
		statePanel = pausePanelState.restartButton;
	}
	/*
	 * This method is executed when the player click on the button to the
	 * main menu.
	 * This method change the mode of the two panels.
	 */
	private void clickPausePanelMenuButton(ArrayList _data){
		// Update then hides the panel, selects the rating menu and loads the Menus scene.
		statePanel = pausePanelState.menuButton;
	}
	/// <summary>
	/// Update's menuChooseButton case makes the current level's group the open episode before
	/// loading the level selection menu in the Menus scene.
	/// </summary>
	private void clickPausePanelMenuChooseLevelButton(ArrayList _data){
		statePanel = pausePanelState.menuChooseButton;
	}
	private void clickPausePanelHelpButton(ArrayList _data){
		// If a solution was already bought for this level, this goes straight to showSolution,
		// with no prompt and no Cubot cost. Otherwise the help prompt is shown first.
		if(LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getBuySolution())
			statePanel = pausePanelState.showSolution;
		else
			statePanel = pausePanelState.showHelp;
	}
	private void clickPausePanelHelpYesButton(ArrayList _data){
		// Update's activeHelp case hides the prompt, then marks the solution bought, removes
		// GlobalVariables.costForUnlockHelp Cubots and restarts the level with the solution
		// requested.
		statePanel = pausePanelState.activeHelp;
	}
	private void clickPausePanelHelpNoButton(ArrayList _data){
		// Update's hideHelp case swaps the prompt back for the main pause panel.
		statePanel = pausePanelState.hideHelp;
	}
	
	/// <summary>
	/// Creates every widget once and hides it; nothing appears until Update's openMenu case
	/// animates it in. All text, including the move count and the Cubot balance, is built here, so
	/// it shows the values from when the panel was created and is never refreshed.
	/// </summary>
	public virtual void Start () { //executé au debut du programme
		// Looked up by type name. Every text below reads the level number through it, so it must
		// be set before any of them is built.
		game = this.gameObject.GetComponent("Game") as Game;
		statePanel = pausePanelState.openMenu;

		this.helpMenu = false;

		// Each widget is added as a component of this GameObject and set up in a chain: init
		// configures it, then hide keeps it off screen.
		this.whiteBackground = 
			this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.
			init("Textures/Interface/white_background", 100)
			.hide();


		this.levelNumText = 
			this.gameObject.AddComponent("Text") as Text;
		this.levelNumText.
			init(new Vector3(0.295f, 0.75f, 100.1f),
			     "Level " + LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getNumGroup(),
			     Color.black, Screen.height/12).hide();

		this.levelNameText = this.gameObject.AddComponent("Text") as Text;
		this.levelNameText.
			init(new Vector3(0.295f,0.65f, 100.1f), 
			     "\"" + LevelsManager.DefaultLevelsManager().getLevelName(game.getLevelNum()) + "\"" , 
			     new Color32(47, 164, 231, 255), Screen.height/22).hide();
		
		this.nbrMoveText = this.gameObject.AddComponent("Text") as Text;
		this.nbrMoveText.init(new Vector3(0.295f, 0.425f, 100.1f),
		                      "Currently " + game.getNbrMove() + " moves", 
				Color.black, Screen.height/12).hide();
		
		// A stored value of 0 prints ??? instead of a number; any other value is printed as is.
		this.bestMoveText = this.gameObject.AddComponent("Text") as Text;
		this.bestMoveText.
			init(new Vector3(0.295f, 0.325f, 100.1f), 
			     "Your Best Score : " + (LevelsManager.DefaultLevelsManager().
			                             getLevel(game.getLevelNum()).getIsFinishNbrMove() == 0?
			                             "???" : LevelsManager.DefaultLevelsManager().
			                             getLevel(game.getLevelNum()).getIsFinishNbrMove().ToString() ) , 
			     new Color32(47, 164, 231, 255), Screen.height/22).hide();
		this.worldBestMoveText = this.gameObject.AddComponent("Text") as Text;
		this.worldBestMoveText.init(new Vector3(0.295f,0.25f, 100.1f), 
		                            "Best score : " + LevelsManager.DefaultLevelsManager().
		                            getLevel(game.getLevelNum()).getIsWorldFinishNbrMove(),
				new Color32(47, 164, 231, 255), Screen.height/22).hide();
		
		
		// The rectangle is centred on the button position. With Screen.height 960 it is Rect(-240,
		// -60, 480, 120), half a screen height wide and an eighth tall, and setPixelOffset gets
		// (0, 10) from 960/96. Screen.height is an int, so these are integer divisions.
		this.resumeButton = this.gameObject.AddComponent("Button") as Button;
		this.resumeButton.init(new Vector3(0.75f, 0.85f, 100.1f), "Resume",
				Color.white, Screen.height/16, 
		                       "Textures/Interface/button_blue", 
		                       new Rect(-Screen.height/2/2, -Screen.height/8/2, 
						Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickPausePanelResumeButton);
		
		this.restartButton = this.gameObject.AddComponent("Button") as Button;
		this.restartButton.init(new Vector3(0.75f, 0.7f, 100.1f), "Restart",
				Color.white, Screen.height/16, "Textures/Interface/button_green", 
		                        new Rect(-Screen.height/2/2, -Screen.height/8/2, 
				  Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickPausePanelRestartButton);



		this.helpButton = this.gameObject.AddComponent("Button") as Button;
		this.helpButton.init(new Vector3(0.75f, 0.55f, 100.1f), "Level Solution",
				Color.white, Screen.height/16, "Textures/Interface/button_purple", 
		                     new Rect(-Screen.height/2/2, -Screen.height/8/2,
				Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickPausePanelHelpButton);
		
		this.menuChooseLevelButton = this.gameObject.AddComponent("Button") as Button;
		this.menuChooseLevelButton.init(new Vector3(0.75f, 0.3f, 100.1f), 
		                                "Level Selection",
				Color.white, Screen.height/16, "Textures/Interface/button_orange", 
		                                new Rect(-Screen.height/2/2, -Screen.height/8/2,
				Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickPausePanelMenuChooseLevelButton);
		
		
		this.menuButton = this.gameObject.AddComponent("Button") as Button;
		this.menuButton.init(new Vector3(0.75f, 0.15f, 100.1f), "Menu",Color.white, 
		                     Screen.height/16, "Textures/Interface/button_red", 
		                     new Rect(-Screen.height/2/2, -Screen.height/8/2, 
		                             Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickPausePanelMenuButton);


		// With fewer Cubots than GlobalVariables.costForUnlockHelp, the prompt says so instead of
		// offering the solution. The same comparison picks the No button's label and, in Update,
		// decides whether the Yes button is animated and added to the pad list.
		this.helpText = this.gameObject.AddComponent("Text") as Text;
		this.helpText.init(new Vector3(0.5f, 0.8f, 100.1f), 
		                   LevelsManager.DefaultLevelsManager().getCubot() < 
		                   GlobalVariables.costForUnlockHelp?
		                   "You have not enough Cubots :(" :
		                   "Do you want the Solution ?",
				Color.black, Screen.height/10).hide();

		this.helpInfo = this.gameObject.AddComponent("Text") as Text;
		this.helpInfo.init(new Vector3(0.5f, 0.675f, 100.1f), "(You have " + 
		                                              LevelsManager.DefaultLevelsManager().
		                                              getCubot() + " Cubots, unlocking" +
			                                      " the solution costs " +
		                                              GlobalVariables.costForUnlockHelp +
		                                              " Cubots)",
				Color.black, Screen.height/20).hide();

		this.helpYesButton = this.gameObject.AddComponent("Button") as Button;
		// The help buttons use a wider rectangle, Screen.height/1.5 wide, and a smaller pixel
		// offset of Screen.height/128.
		this.helpYesButton.init(new Vector3(0.5f, 0.425f, 100.1f), 
		                        "Yes, I give up",
				Color.white, Screen.height/16, "Textures/Interface/button_blue", 
		                        new Rect(-Screen.height/3/2, -Screen.height/8/2, 
		                         Screen.height/1.5f, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/128)).hide()
			.setClikable(clickPausePanelHelpYesButton);

		this.helpNoButton = this.gameObject.AddComponent("Button") as Button;
		// Labelled Back when the player cannot pay, since in that case the Yes button is never
		// animated in.
		this.helpNoButton.init(new Vector3(0.5f, 0.275f, 100.1f), 
		                       LevelsManager.DefaultLevelsManager().getCubot() < 
		                       GlobalVariables.costForUnlockHelp?
		                       "Back": "No, I'm a Genius",
				Color.white, Screen.height/16, 
		                       "Textures/Interface/button_green", 
		                       new Rect(-Screen.height/3/2, -Screen.height/8/2, 
		                               Screen.height/1.5f, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/128 )).hide()
			.setClikable(clickPausePanelHelpNoButton);

	}
	/// <summary>
	/// Each case runs every frame until its exit condition holds. Every anim call in a product is
	/// evaluated each frame, because * does not short-circuit, so all listed elements animate
	/// together. The product is nonzero only when no call returned 0, so a single call returning 0
	/// keeps the case waiting.
	/// </summary>
	public virtual void Update () { //executé à chaque image
		switch(statePanel){
		case pausePanelState.openMenu:
			// Each element gets its own timing value, from 0.4 for the level number to 1 for the
			// Menu button; the background gets 0.8.
			if(
			this.whiteBackground.anim("show_pauseMenu", typeAnimGui.fadeShow ,0.8f)
			* this.levelNumText.anim("show_pauseMenu", 
			                         typeAnimGui.slideVerticalShow, 0.4f)
			* this.levelNameText.anim("show_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalShow, 0.45f)
			* this.nbrMoveText.anim("show_pauseMenu", 
			                       typeAnimGui.slideVerticalShow ,0.5f)
			* this.bestMoveText.anim("show_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalShow ,0.55f)
			* this.worldBestMoveText.anim("show_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalShow ,0.65f)
			* this.resumeButton.anim("show_pauseMenu", 
			                        typeAnimGui.slideHorizontalShow,0.6f)
			* this.restartButton.anim("show_pauseMenu", 
			                         typeAnimGui.slideHorizontalShow,0.7f)
			*this.helpButton.anim("show_pauseMenu", 
			                     typeAnimGui.slideHorizontalShow,0.8f)
			* this.menuChooseLevelButton.anim("show_pauseMenu", 
			                                 typeAnimGui.slideHorizontalShow,0.9f)
			* this.menuButton.anim("show_pauseMenu", 
			                      typeAnimGui.slideHorizontalShow,1f)

			!= 0){
				// Once everything is shown, the panel waits for input. The pad list is rebuilt
				// from scratch with the five main buttons, in screen order from Resume at the top
				// down to Menu.
				statePanel = pausePanelState.wait;
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					resetButtonToListPad();
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					addButtonToListPad(this.resumeButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					addButtonToListPad(this.restartButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					addButtonToListPad(this.helpButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					addButtonToListPad(this.menuChooseLevelButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					addButtonToListPad(this.menuButton);
			}
			break;
		case pausePanelState.closeMenu:
			// Uses the same elements and timing values as openMenu, with the hide variants.
			if(
			this.whiteBackground.anim("hide_pauseMenu", 
			                          typeAnimGui.fadeHide, 0.8f)
			* this.levelNumText.anim("hide_pauseMenu", 
			                         typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				// Finish destroys every widget and resumes the game; the pad list is reset once
				// more afterwards.
				Finish();
				StandaloneControlsManager.DefaultStandaloneControlsManager().
					resetButtonToListPad();
			}
			break;
		case pausePanelState.wait:
			// Only the scheme that StandaloneControlsManager reports as in use is read this frame;
			// back inputs from other devices are ignored.
			standaloneControlsType standaloneControls = 
				StandaloneControlsManager.DefaultStandaloneControlsManager().
				getControlsUsed();

			// Each control scheme has its own back inputs, all read on release.
			if(standaloneControls == standaloneControlsType.Mouse){
				if(Input.GetKeyUp(KeyCode.Escape)){
					// helpMenu decides where back leads: out of the pause panel, or from the help
					// prompt back to the main panel.
					if(!helpMenu)
						statePanel = pausePanelState.closeMenu;
					else
						statePanel = pausePanelState.hideHelp;
				}
			}
			else if(standaloneControls == standaloneControlsType.Xbox360Pad){
				if(Input.GetButtonUp("360Pad Start") || 
				   Input.GetButtonUp("360Pad B")){
					if(!helpMenu)
						statePanel = pausePanelState.closeMenu;
					else
						statePanel = pausePanelState.hideHelp;
				}
			}
			else if(standaloneControls == standaloneControlsType.Ps3Pad){
				if(Input.GetButtonUp("PS3Pad Start") || 
				   Input.GetButtonUp("PS3Pad Circle")){
					if(!helpMenu)
						statePanel = pausePanelState.closeMenu;
					else
						statePanel = pausePanelState.hideHelp;
				}
			}
			// All seven buttons are polled on every wait frame, whichever set is on screen. A
			// click runs the callback given to setClikable, and each of those callbacks only
			// changes statePanel.
			this.resumeButton.checkClick();
			this.restartButton.checkClick();
			this.menuChooseLevelButton.checkClick();
			this.menuButton.checkClick();
			this.helpButton.checkClick();
			this.helpYesButton.checkClick();
			this.helpNoButton.checkClick();
			break;
		// Restart hides everything except the background and restarts the level. Unlike closeMenu,
		// this case does not call Finish.
		case pausePanelState.restartButton:
			if(
			this.levelNumText.anim("hide_pauseMenu",
						    typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				LevelsManager.DefaultLevelsManager().
					startLevelNoCinematic(game.getLevelNum());
				// ShowPub does nothing in this class. It is virtual, so a subclass may override it
				// to act right after the restart is started.
				ShowPub();
			}
			break;
		case pausePanelState.menuButton:
			if(
			this.levelNumText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				// The menu type is set before the scene load, and the background is left in place
				// during the hide.
				MenuManager.DefaultMenuManager().
					setMenu(menuType.GiveRatingMenu);
				Application.LoadLevel("Menus");
			}
			break;
		case pausePanelState.menuChooseButton:
			if(
			this.levelNumText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				// The current level's group is made the open episode, then the level selection
				// menu is set and the Menus scene is loaded.
				LevelsManager.DefaultLevelsManager().setOpenEpisode(
						LevelsManager.DefaultLevelsManager().
						getLevel(game.getLevelNum()).getGroup());
				MenuManager.DefaultMenuManager().
					setMenu(menuType.LevelSelectionMenu);
				Application.LoadLevel("Menus");
			}
			break;
		case pausePanelState.showHelp:
			// The main panel is hidden first. The help animations sit inside this if, so they run
			// only on frames where the hide product is already nonzero, and the background stays
			// up behind the prompt.
			if(
			this.levelNumText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				// When the player has fewer Cubots than the cost, the Yes button is neither
				// animated nor waited for, because its factor is the constant 1.
				if(
				this.helpText.anim("show_HelpMenu", 
				                        typeAnimGui.slideVerticalShow, 0.4f)
				* this.helpInfo.anim("show_HelpMenu", 
				                    typeAnimGui.slideVerticalShow, 0.5f)
				* (LevelsManager.DefaultLevelsManager().getCubot() < 
					GlobalVariables.costForUnlockHelp? 
						1 : this.helpYesButton.anim("show_HelpMenu", 
						                          typeAnimGui.slideHorizontalShow, 0.6f))
				* this.helpNoButton.anim("show_HelpMenu", 
				                         typeAnimGui.slideHorizontalShow, 0.7f)
				!= 0){
					// From here, back inputs lead to hideHelp. The pad list holds only the No
					// button, or Yes followed by No when the player can pay.
					statePanel = pausePanelState.wait;
					helpMenu = true;
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						resetButtonToListPad();
					if(LevelsManager.DefaultLevelsManager().getCubot() >= 
						GlobalVariables.costForUnlockHelp)
						StandaloneControlsManager.DefaultStandaloneControlsManager().
							addButtonToListPad(this.helpYesButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.helpNoButton);
				}
			}
			break;
		case pausePanelState.hideHelp:
			// && short-circuits, so the main panel's show animations start only once the help
			// elements' hide product is nonzero. The background was never hidden, so it is not
			// shown again.
			if(
			this.helpText.anim("hide_HelpMenu", 
			                   typeAnimGui.slideVerticalHide, 0.4f)
			* this.helpInfo.anim("hide_HelpMenu", 
			                     typeAnimGui.slideVerticalHide, 0.5f)
			* (LevelsManager.DefaultLevelsManager().getCubot() < 
				GlobalVariables.costForUnlockHelp? 1 : 
					this.helpYesButton.anim("hide_HelpMenu", 
			                          typeAnimGui.slideHorizontalHide, 0.6f))
			* this.helpNoButton.anim("hide_HelpMenu", 
			                         typeAnimGui.slideHorizontalHide, 0.7f)
			!= 0
				&&
				this.levelNumText.anim("show_pauseMenu", 
				                       typeAnimGui.slideVerticalShow, 0.4f)
				* this.levelNameText.anim("show_pauseMenu", 
				                          typeAnimGui.slideInvertHorizontalShow, 0.45f)
				* this.nbrMoveText.anim("show_pauseMenu", 
				                       typeAnimGui.slideVerticalShow, 0.5f)
				* this.bestMoveText.anim("show_pauseMenu", 
				                        typeAnimGui.slideInvertHorizontalShow, 0.55f)
				* this.worldBestMoveText.anim("show_pauseMenu", 
				                             typeAnimGui.slideInvertHorizontalShow, 0.65f)
				* this.resumeButton.anim("show_pauseMenu", 
				                        typeAnimGui.slideHorizontalShow,0.6f)
				* this.restartButton.anim("show_pauseMenu", 
				                         typeAnimGui.slideHorizontalShow,0.7f)
				* this.helpButton.anim("show_pauseMenu", 
				                      typeAnimGui.slideHorizontalShow,0.8f)
				* this.menuChooseLevelButton.anim("show_pauseMenu", 
				                                 typeAnimGui.slideHorizontalShow,0.9f)
				* this.menuButton.anim("show_pauseMenu", 
				                      typeAnimGui.slideHorizontalShow,1f)
				!= 0){
					// The five main buttons are re-added, this time starting from the help button
					// rather than Resume.
					statePanel = pausePanelState.wait;
					helpMenu = false;
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.helpButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.menuChooseLevelButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.menuButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.resumeButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().
						addButtonToListPad(this.restartButton);
				}
			break;
		case pausePanelState.activeHelp:
			// Only the help prompt is animated out; the main panel is still hidden from showHelp.
			if(
			this.helpText.anim("hide_HelpMenu", 
			                   typeAnimGui.slideVerticalHide, 0.4f)
			* this.helpInfo.anim("hide_HelpMenu", 
			                     typeAnimGui.slideVerticalHide, 0.5f)
			* (LevelsManager.DefaultLevelsManager().getCubot() < 
				GlobalVariables.costForUnlockHelp? 1 : 
					this.helpYesButton.anim("hide_HelpMenu", 
			                          typeAnimGui.slideHorizontalHide, 0.6f))
			* this.helpNoButton.anim("hide_HelpMenu", 
			                         typeAnimGui.slideHorizontalHide, 0.7f)
			!= 0){
				Level level = LevelsManager.DefaultLevelsManager().
					getLevel(game.getLevelNum());
				// setBuySolution(true) makes later help clicks go straight to showSolution, so the
				// cost is paid once per level.
				level.setBuySolution(true);
				LevelsManager.DefaultLevelsManager().
					removeCubot(GlobalVariables.costForUnlockHelp);
				// The level is then restarted with the solution requested. As in the restart case,
				// Finish is not called.
				level.setWantSolution(true);
				LevelsManager.DefaultLevelsManager().
					startLevelNoCinematic(game.getLevelNum());
			}
			break;
		case pausePanelState.showSolution:
			// For an already bought solution, this case only hides the main panel, requests the
			// solution and restarts the level, without removing any Cubots.
			if(
			this.levelNumText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_pauseMenu", 
			                          typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_pauseMenu", 
			                       typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_pauseMenu", 
			                        typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_pauseMenu", 
			                             typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.resumeButton.anim("hide_pauseMenu", 
			                        typeAnimGui.slideHorizontalHide,0.6f)
			* this.restartButton.anim("hide_pauseMenu", 
			                         typeAnimGui.slideHorizontalHide,0.7f)
			* this.helpButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,0.8f)
			* this.menuChooseLevelButton.anim("hide_pauseMenu", 
			                                 typeAnimGui.slideHorizontalHide,0.9f)
			* this.menuButton.anim("hide_pauseMenu", 
			                      typeAnimGui.slideHorizontalHide,1f)
			!= 0){
				LevelsManager.DefaultLevelsManager().
					getLevel(game.getLevelNum()).setWantSolution(true);
				LevelsManager.DefaultLevelsManager().
					startLevelNoCinematic(game.getLevelNum());
			}
			break;

		}
	}

	public virtual void ShowPub(){

	}

	/// <summary>
	/// Tears down the panel: clears the pad list, destroys every widget the same way, then resumes
	/// the game. Each widget's destroy() result is passed to Destroy. In this class only the
	/// closeMenu case calls it.
	/// </summary>
	public virtual void Finish(){
		StandaloneControlsManager.DefaultStandaloneControlsManager().
			resetButtonToListPad();
		Destroy(this.whiteBackground.destroy());
		Destroy(this.levelNumText.destroy());
		Destroy(this.levelNameText.destroy());
		Destroy(this.nbrMoveText.destroy());
		Destroy(this.bestMoveText.destroy());
		Destroy(this.worldBestMoveText.destroy());
		Destroy(this.resumeButton.destroy());
		Destroy(this.restartButton.destroy());
		Destroy(this.menuButton.destroy());
		Destroy(this.menuChooseLevelButton.destroy());
		Destroy(this.helpButton.destroy());
		Destroy(this.helpText.destroy());
		Destroy(this.helpInfo.destroy());
		Destroy(this.helpYesButton.destroy());
		Destroy(this.helpNoButton.destroy());
		// The game is resumed only after every widget has been destroyed.
		game.onResumeGame();
	}


}
