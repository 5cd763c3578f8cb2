/*
 * Runs the title screen as a per-frame state machine on one GameObject. Start creates every text,
 * button and background component hidden, wires each clickable one to a handler that only records
 * a new state, and sets the state to the intro animation. Update plays the animations for the
 * current state and moves on once every animation call in it reports completion. On each move it
 * rebuilds the list of elements that gamepad navigation can reach, and on leaving it tears down
 * all elements through changeMenu before handing off to the Menus component. An exit confirmation
 * overlay, a quit overlay and a press counter that forces a hidden menu at a threshold run
 * alongside.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Counts release-type presses in every state (see the end of Update). It is zeroed only in
	/// Start, so once it reaches the threshold it stays there and keeps forcing the easterEgg state
	/// every frame.
	/// </summary>
	private int easterEggCounter;
	[System.NonSerialized]
	static private int EASTEREGGSTART = 42;
	
	/// <summary>
	/// Looked up on the same GameObject in Start and used only by changeMenu to hand control to
	/// another menu.
	/// </summary>
	private Menus menus;

	/// <summary>
	/// Selects the branch Update runs each frame; only the click handlers and Update's own
	/// transitions write it.
	/// </summary>
	private mainMenuState stateMenu;
	
	
	/// <summary>
	/// True while the extended list (level, options, credits, exit) is out. It flips on the first
	/// frame of showMenu or hideMenu, before their animation finishes, and decides which animation
	/// set the play and easterEgg states use.
	/// </summary>
	private bool menuShow;
	
	/// <summary>
	/// All elements below are created hidden in Start and torn down together in changeMenu.
	/// </summary>
	private Button playButton;
	private Text openMenuButton;
	private Text levelButton;
	private Text optionsButton;
	private Text creditsButton;
	private Text exitButton;
	/// <summary>
	/// Shown only during the exit confirmation; exitBackgroundBlue and byeByeTitle appear only once
	/// quitting is confirmed.
	/// </summary>
	private Background exitBackground;
	private Background exitBackgroundBlue;
	private Text exitTitle, byeByeTitle;
	
	/// <summary>
	/// Icon-only buttons initialised with empty text and a 0 label size. The remove-ads one is
	/// animated and made pad-reachable only when FullVersionPurshased is not 1 and FullVersionGived
	/// is 1.
	/// </summary>
	private Button removeAdsButton;
	private Button facebookButton;
	private Button twitterButton;
	private Button googleButton;
	
	/// <summary>
	/// Every field Update touches is assigned here. Each element is added with AddComponent and
	/// hidden at once, so nothing shows until the show state animates it in. Sizes come from
	/// Screen.height with integer division, e.g. at 1080 pixels the menu entries get 1080/16 = 67
	/// and the play label 1080/8 = 135.
	/// </summary>
	public void Start () 
	{
		// GetComponent by name returns a Component, so the as cast yields null if no Menus is
		// found.
		menus = gameObject.GetComponent("Menus") as Menus;

		// Starting in show plays the intro animation on the first Update.
		stateMenu = mainMenuState.show;
		
		easterEggCounter = 0;
		
		exitBackground = gameObject.AddComponent("Background") as Background;
		// The title's position z (10.1) is 0.1 past the value given to this background's init, and
		// the quit pair repeats that pattern at 20 and 20.1.
		exitBackground.init("Textures/Interface/white_background", 10f).hide();
		
		exitBackgroundBlue = gameObject.AddComponent("Background") as Background;
		exitBackgroundBlue.init("Textures/Interface/blue_background", 20f).hide();
		
		// The prompt matches the input device reported at startup and stays empty for any other
		// device type; it is not recomputed if the device changes later.
		string exitText = "";
		standaloneControlsType controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		if(controlsUsed == standaloneControlsType.Mouse)
			exitText = "Click on Screen to exit Cubot";
		else if(controlsUsed == standaloneControlsType.Xbox360Pad)
			exitText = "Push on A button to exit Cubot";
		else if(controlsUsed == standaloneControlsType.Ps3Pad)
			exitText = "Push on CROSS button to exit Cubot";
		
		exitTitle = gameObject.AddComponent("Text") as Text;
		exitTitle.init(new Vector3(0.5f, 0.5f, 10.1f), exitText, Color.black, Screen.height/16).hide();

		byeByeTitle = gameObject.AddComponent("Text") as Text;
		byeByeTitle.init(new Vector3(0.5f, 0.5f, 20.1f), "Bye Bye", Color.white, Screen.height/8).hide();
		
		playButton = gameObject.AddComponent("Button") as Button;
		// The play button's hit rect is centred on its anchor: at Screen.height 1080 it is (-540,
		// -135, 1080, 270). hideMenu's scale and toPixelOffset calls restore exactly this rect and
		// the 1/64 pixel offset.
		playButton.init(new Vector3(0.5f,0.5f,0), "Play", Color.white, Screen.height/8, "Textures/Interface/button_blue", new Rect(-Screen.height/2, -Screen.height/8, Screen.height ,Screen.height/4) ).setPixelOffset(new Vector2(0,Screen.height/64)).hide().setClikable( clickMainMenuPlayButton ); 
		
		openMenuButton = gameObject.AddComponent("Text")  as Text;
		// These Text entries act as buttons through setClikable. The four below it start at y
		// -0.025 down to -0.4 in 0.125 steps, under the positions the other elements use, until
		// showMenu moves them up.
		openMenuButton.init( new Vector3(0.5f,0.1f,0), "Show menu", Color.black, Screen.height/16 ).hide().setClikable( clickMainMenuOpenMenuButton );
		
		levelButton = gameObject.AddComponent("Text")  as Text;
		levelButton.init( new Vector3(0.5f,-0.025f,0), "Select level", Color.black, Screen.height/16 ).hide().setClikable( clickMainMenuLevelButton );
		
		optionsButton = gameObject.AddComponent("Text") as Text;
		optionsButton.init( new Vector3(0.5f,-0.15f,0), "Options", Color.black, Screen.height/16 ).hide().setClikable( clickMainMenuOptionsButton );
		
		creditsButton = gameObject.AddComponent("Text")  as Text;
		creditsButton.init( new Vector3(0.5f,-0.275f,0), "Credits", Color.black, Screen.height/16 ).hide().setClikable( clickMainMenuCreditsButton );
		
		exitButton = gameObject.AddComponent("Text")  as Text;
		exitButton.init( new Vector3(0.5f,-0.4f,0), "Exit", Color.black, Screen.height/16 ).hide().setClikable( clickMainMenuExitButton );
		
		// All four icons share one layout test. With the remove-ads button offered, x is 0.35,
		// 0.45, 0.55 and 0.65; otherwise that button goes to -0.5 and the other three close up to
		// 0.4, 0.5 and 0.6.
		float socialButtonX = PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? 0.35f : -0.5f;
		removeAdsButton = gameObject.AddComponent("Button") as Button;
		removeAdsButton.init(new Vector3(socialButtonX,0.9f,-0.1f),"",Color.white,0, "Textures/Interface/socials_dollar", new Rect(-Screen.height/16, -Screen.height/16, Screen.height/8, Screen.height/8)).hide().setClikable( clickMainMenuRemoveAdsButton ); 
		
		socialButtonX = PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? 0.45f :  0.4f;
		facebookButton = gameObject.AddComponent("Button") as Button;
		facebookButton.init(new Vector3(socialButtonX,0.9f,-0.1f),"",Color.white,0, "Textures/Interface/socials_facebook", new Rect(-Screen.height/16, -Screen.height/16, Screen.height/8, Screen.height/8)).hide().setClikable( clickMainMenuFacebookButton ); 
			
		socialButtonX =  PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? 0.55f : 0.5f;
		twitterButton = gameObject.AddComponent("Button") as Button;
		twitterButton.init(new Vector3(socialButtonX,0.9f,-0.1f),"",Color.white,0, "Textures/Interface/socials_twitter", new Rect(-Screen.height/16, -Screen.height/16, Screen.height/8, Screen.height/8)).hide().setClikable( clickMainMenuTwitterButton ); 
		
		socialButtonX = PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? 0.65f :  0.6f;
		googleButton = gameObject.AddComponent("Button") as Button;
		googleButton.init(new Vector3(socialButtonX,0.9f,-0.1f),"",Color.white,0, "Textures/Interface/socials_google", new Rect(-Screen.height/16, -Screen.height/16, Screen.height/8, Screen.height/8)).hide().setClikable( clickMainMenuGoogleButton ); 
	}

	/// <summary>
	/// Click handlers ignore their ArrayList argument and only set stateMenu; the transition and
	/// its animation run on later Update frames.
	/// </summary>
	private void clickMainMenuPlayButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.playButton;
	}
	/// <summary>
	/// Toggles on menuShow, which the target state itself updates, so repeated clicks alternate
	/// between showMenu and hideMenu.
	/// </summary>
	private void clickMainMenuOpenMenuButton(System.Collections.ArrayList _data){		
		if(menuShow)
			stateMenu = mainMenuState.hideMenu;
		else
			stateMenu = mainMenuState.showMenu;
	}
	private void clickMainMenuLevelButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.levelButton;
	}
	private void clickMainMenuOptionsButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.optionsButton;

	}
	private void clickMainMenuCreditsButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.creditsButton;
	}
	/// <summary>
	/// Same state that Escape or the pad back buttons reach from wait.
	/// </summary>
	private void clickMainMenuExitButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.exitMenuShow;
	}
	private void clickMainMenuRemoveAdsButton(System.Collections.ArrayList _data){
		stateMenu = mainMenuState.removeAds;
	}
	/// <summary>
	/// The three social handlers open an external page directly without changing state, so the menu
	/// stays in wait.
	/// </summary>
	private void clickMainMenuFacebookButton(System.Collections.ArrayList _data){
		Application.OpenURL("https://www.facebook.com/ExampleStudio");
	}
	private void clickMainMenuTwitterButton(System.Collections.ArrayList _data){
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}
	private void clickMainMenuGoogleButton(System.Collections.ArrayList _data){
		Application.OpenURL("https://plus.google.com/000000000000000000000/posts");
	}

	// Update is called once per frame
	public void Update () {
		// Each branch multiplies the float results of several anim calls. Since * evaluates every
		// operand, each listed element advances every frame, and the branch moves on only when all
		// factors are nonzero. A conditional factor with 1f drops the remove-ads button out of the
		// test when it is not offered.
		switch(stateMenu){
		case mainMenuState.show:
			{
				// Intro: play slides in, the show-menu link fades in, and the icons slide in with
				// durations from 0.5 to 0.8.
				float appear = playButton.anim("start_menu",typeAnimGui.slideVerticalShow,1f) * openMenuButton.anim("start_menu",typeAnimGui.fadeShow,1f) * (PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? removeAdsButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.5f):1f) * facebookButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.6f) * twitterButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.7f) * googleButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.8f);
				if(appear != 0){
					stateMenu = mainMenuState.wait;
					// The pad navigation list is rebuilt from scratch with only the visible
					// elements; showMenu adds the four menu entries later.
					StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(playButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(openMenuButton);
					if(PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1)
						StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(removeAdsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(facebookButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(twitterButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(googleButton);
				}
			}
			break;
		// Idle state. Escape is read with GetKey, so it fires while held; the pad buttons fire on
		// release.
		case mainMenuState.wait:
			{
				standaloneControlsType controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
				if(controlsUsed == standaloneControlsType.Mouse)
				{
					if(Input.GetKey(KeyCode.Escape))
						stateMenu = mainMenuState.exitMenuShow;
				}
				else if(controlsUsed == standaloneControlsType.Xbox360Pad)
				{
					if(Input.GetButtonUp("360Pad Start") || Input.GetButtonUp("360Pad B"))
						stateMenu = mainMenuState.exitMenuShow;
				}
				else if(controlsUsed == standaloneControlsType.Ps3Pad)
				{
					if(Input.GetButtonUp("PS3Pad Start") || Input.GetButtonUp("PS3Pad Circle"))
						stateMenu = mainMenuState.exitMenuShow;
				}
				
				// checkClick is called only in this state, for all ten elements, including entries
				// hidden while the menu is collapsed.
				playButton.checkClick();
				openMenuButton.checkClick();
				levelButton.checkClick();
				optionsButton.checkClick();
				creditsButton.checkClick();
				exitButton.checkClick();
				removeAdsButton.checkClick();
				facebookButton.checkClick();
				twitterButton.checkClick();
				googleButton.checkClick();
			}
			break;
		// menuShow and the label change on the first frame while the layout animates. Play shrinks
		// to a smaller rect and rises to y 0.8, the link and the four entries move to y 0.6 down
		// to 0.1 in 0.125 steps, and the icons slide away.
		case mainMenuState.showMenu:
			{
				menuShow = true;
				openMenuButton.setText("Hide menu");
				levelButton.show();
				optionsButton.show();
				creditsButton.show();
				exitButton.show();
				float appear = playButton.toPixelOffset(new Vector2(0,Screen.height/96)).scale(new Rect(-Screen.height/3,-Screen.height/12,Screen.height/1.5f,Screen.height/6),Screen.height/12).translate(new Vector3(0.5f,0.8f,0)).anim("show_menu",typeAnimGui.transform,0.4f) *
								openMenuButton.translate(new Vector3(0.5f,0.6f,0)).anim("show_menu",typeAnimGui.transform,0.3f) *
								levelButton.translate(new Vector3(0.5f,0.475f,0)).anim("show_menu",typeAnimGui.transform,0.35f) *
								optionsButton.translate(new Vector3(0.5f,0.35f,0)).anim("show_menu",typeAnimGui.transform,0.4f) *
								creditsButton.translate(new Vector3(0.5f,0.225f,0)).anim("show_menu",typeAnimGui.transform,0.45f) *
								exitButton.translate(new Vector3(0.5f,0.1f,0)).anim("show_menu",typeAnimGui.transform,0.5f) *
								(PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? removeAdsButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.5f):1f) * facebookButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * twitterButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.7f) * googleButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.8f);
				// Once done, the icons leave the pad list and the four entries join it, so pad
				// navigation matches what is on screen.
				if(appear != 0){
					stateMenu = mainMenuState.wait;
					if(PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1)
						StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(removeAdsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(facebookButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(twitterButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(googleButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(levelButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(optionsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(creditsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(exitButton);
				}
			}
			break;
		// Mirror of showMenu: every element returns to its Start position, and the play button to
		// its Start rect, offset and label size.
		case mainMenuState.hideMenu:
			{
				menuShow = false;
				openMenuButton.setText("Show menu");
				float appear = playButton.toPixelOffset(new Vector2(0,Screen.height/64)).scale(new Rect(-Screen.height/2, -Screen.height/8, Screen.height ,Screen.height/4),Screen.height/8).translate(new Vector3(0.5f,0.5f,0)).anim("hide_menu",typeAnimGui.transform,0.4f) *
								openMenuButton.translate(new Vector3(0.5f,0.1f,0)).anim("hide_menu",typeAnimGui.transform,0.5f) *
								levelButton.translate(new Vector3(0.5f,-0.025f,0)).anim("hide_menu",typeAnimGui.transform,0.45f) *
								optionsButton.translate(new Vector3(0.5f,-0.15f,0)).anim("hide_menu",typeAnimGui.transform,0.4f) *
								creditsButton.translate(new Vector3(0.5f,-0.275f,0)).anim("hide_menu",typeAnimGui.transform,0.35f) *
								exitButton.translate(new Vector3(0.5f,-0.4f,0)).anim("hide_menu",typeAnimGui.transform,0.3f) * 
								(PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? removeAdsButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.5f):1f) * facebookButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.6f) * twitterButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.7f) * googleButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.8f);
				if(appear != 0){
					stateMenu = mainMenuState.wait;
					// The entries are hidden only after they have slid back down, then swapped out
					// of the pad list for the icons.
					levelButton.hide();
					optionsButton.hide();
					creditsButton.hide();
					exitButton.hide();
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(levelButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(optionsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(creditsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().removeButtonToListPad(exitButton);
					if(PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1)
						StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(removeAdsButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(facebookButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(twitterButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(googleButton);
				}
			}
			break;
		// Uses the expanded exit animation when the menu is out and the collapsed one otherwise.
		// When it is done, appSalon starts level 1; otherwise lastUnlocked picks the level, e.g. 3
		// starts level 3, and 0 opens episode selection.
		case mainMenuState.playButton:
			if(menuShow){
				if( playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * exitButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0 )
					if(GlobalVariables.appSalon)
						LevelsManager.DefaultLevelsManager().startLevel(1);
					else if(LevelsManager.DefaultLevelsManager().lastUnlocked() != 0)
						LevelsManager.DefaultLevelsManager().startLevel(LevelsManager.DefaultLevelsManager().lastUnlocked());
					else
						changeMenu(menuType.EpisodeSelectionMenu);
			} else if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.fadeHide,0.3f) * (PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? removeAdsButton.anim("exit_menu",typeAnimGui.slideInvertVerticalHide,0.5f):1f) * facebookButton.anim("exit_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * twitterButton.anim("exit_menu",typeAnimGui.slideInvertVerticalHide,0.7f) * googleButton.anim("exit_menu",typeAnimGui.slideInvertVerticalHide,0.8f) != 0 )
				if(GlobalVariables.appSalon)
					LevelsManager.DefaultLevelsManager().startLevel(1);
				else if(LevelsManager.DefaultLevelsManager().lastUnlocked() != 0)
					LevelsManager.DefaultLevelsManager().startLevel(LevelsManager.DefaultLevelsManager().lastUnlocked());
				else
					changeMenu(menuType.EpisodeSelectionMenu);
			break;
		// Plays the collapsed-layout exit animation, with the icons sliding away, before opening
		// the purchase menu.
		case mainMenuState.removeAds:
			if( playButton.anim("removeAds",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("removeAds",typeAnimGui.fadeHide,0.3f) * (PlayerPrefs.GetInt("FullVersionPurshased") != 1 && PlayerPrefs.GetInt("FullVersionGived") == 1? removeAdsButton.anim("removeAds",typeAnimGui.slideInvertVerticalHide,0.5f):1f) * facebookButton.anim("removeAds",typeAnimGui.slideInvertVerticalHide,0.6f) * twitterButton.anim("removeAds",typeAnimGui.slideInvertVerticalHide,0.7f) * googleButton.anim("removeAds",typeAnimGui.slideInvertVerticalHide,0.8f) != 0 
				)
				changeMenu(menuType.BuyLevelsMenu);

			break;
		// The level, options and credits states share the expanded exit animation and differ only
		// in the target menu.
		case mainMenuState.levelButton:
			if( playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * exitButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0 )
				changeMenu(menuType.EpisodeSelectionMenu);
			break;
		case mainMenuState.optionsButton:
			if( playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * exitButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0 )
				changeMenu(menuType.OptionsMenu);
			break;
		case mainMenuState.creditsButton:
			if( playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * exitButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0 )
				changeMenu(menuType.CreditsMenu);
			break;
		// Entered from the counter check at the end of Update rather than from a click, so it can
		// replace any state. The branch is again chosen by menuShow.
		case mainMenuState.easterEgg:
			if(menuShow){
				if( playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * exitButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0 )
					changeMenu(menuType.EasterEggMenu);
			} else if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.fadeHide,0.3f)  * removeAdsButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.5f)  * facebookButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * twitterButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.7f) * googleButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.8f) != 0 )
				changeMenu(menuType.EasterEggMenu);

			break;
		// Fades the white overlay and the prompt in together over 0.5, then waits for
		// confirmation.
		case mainMenuState.exitMenuShow:
			if(exitBackground.anim("show_exit", typeAnimGui.fadeShow, 0.5f) * exitTitle.anim("show_exit", typeAnimGui.fadeShow, 0.5f) != 0)
				stateMenu = mainMenuState.exitMenuWait;
			break;
		case mainMenuState.exitMenuWait:
		{
			// The device is re-read every frame here, unlike the prompt text, which was fixed in
			// Start.
			standaloneControlsType controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
			if(controlsUsed == standaloneControlsType.Mouse)
			{
				if(Input.GetMouseButtonUp(0))
					stateMenu = mainMenuState.exitMenuExit;
			}
			else if(controlsUsed == standaloneControlsType.Xbox360Pad)
			{
				if(Input.GetButtonUp("360Pad A"))
					stateMenu = mainMenuState.exitMenuExit;
			}
			else if(controlsUsed == standaloneControlsType.Ps3Pad)
			{
				if(Input.GetButtonUp("PS3Pad Cross"))
					stateMenu = mainMenuState.exitMenuExit;
			}
			
			// The confirmation closes by itself after its 1.5 s wait animation completes, unless
			// the click check above has just confirmed the exit.
			if(exitTitle.anim("wait_exit", typeAnimGui.wait, 1.5f) != 0 && stateMenu == mainMenuState.exitMenuWait)
				stateMenu = mainMenuState.exitMenuHide;
			break;
					
		}
		// Fading out returns to wait and leaves the menu layout as it was.
		case mainMenuState.exitMenuHide:
			if(exitBackground.anim("hide_exit", typeAnimGui.fadeHide, 0.5f) * exitTitle.anim("hide_exit", typeAnimGui.fadeHide, 0.5f) != 0)
				stateMenu = mainMenuState.wait;
			break;
		// The blue overlay and farewell fade in over 0.75 while the prompt fades out over 1.5, so
		// Application.Quit is reached only after the longer fade.
		case mainMenuState.exitMenuExit:
			if(exitBackgroundBlue.anim("hide_exit", typeAnimGui.fadeShow, 0.75f) * byeByeTitle.anim("hide_exit", typeAnimGui.fadeShow, 0.75f) * exitTitle.anim("hide_exit", typeAnimGui.fadeHide, 1.5f) != 0)
				Application.Quit();
			break;
		}
		
		// Clicks and presses are counted whatever the current state is. Every mouse release
		// counts, including normal button clicks. The Return key counts on its release, so holding
		// it adds one.
		standaloneControlsType controls = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		if(controls == standaloneControlsType.Mouse)
		{
			if(Input.GetMouseButtonUp(0))
				easterEggCounter++;
			if(Input.GetKeyUp(KeyCode.Return))
				easterEggCounter++;
		}
		else if(controls == standaloneControlsType.Xbox360Pad)
		{
			// On pads, only the back or select release counts toward the threshold.
			if (Input.GetButtonUp("360Pad Back"))
				easterEggCounter++;
		}
		else if(controls == standaloneControlsType.Ps3Pad)
		{
			if (Input.GetButtonUp("PS3Pad Select"))
				easterEggCounter++;
		}
		
		// Because the counter is never lowered, this overrides whatever state the switch just set
		// on every frame after the threshold.
		if(easterEggCounter >= EASTEREGGSTART)
			stateMenu = mainMenuState.easterEgg;
	}
	
	/// <summary>
	/// Tears down all fourteen elements created in Start, passing each destroy() result to Unity's
	/// Destroy, then asks Menus to switch. Update calls it on the frame an exit animation
	/// completes.
	/// </summary>
	public void changeMenu(menuType menu)
	{
		Destroy(playButton.destroy());
		Destroy(openMenuButton.destroy());
		Destroy(levelButton.destroy());
		Destroy(optionsButton.destroy());
		Destroy(creditsButton.destroy());
		Destroy(exitButton.destroy());
		Destroy(exitBackground.destroy());
		Destroy(exitBackgroundBlue.destroy());
		Destroy(byeByeTitle.destroy());
		Destroy(exitTitle.destroy());
		Destroy(removeAdsButton.destroy());
		Destroy(facebookButton.destroy());
		Destroy(twitterButton.destroy());
		Destroy(googleButton.destroy());
		// The hand-off comes last, after every element has been released.
		menus.setMenu(menu);
	}
}
