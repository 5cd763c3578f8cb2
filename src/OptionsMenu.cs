/*
 * Options screen for music volume, sound volume and clearing saved progress, run as a frame-driven
 * state machine. Start lays out hidden texts and buttons and registers click callbacks. Each
 * callback only writes stateMenu, except the volume buttons, which change MusicManager values at
 * once. Update plays the show animation, then waits for clicks or back input. It swaps the Clear
 * button for a Yes/No pair and back, and plays the hide animation before returning to the main
 * menu. After each transition it rebuilds the StandaloneControlsManager pad list so that it holds
 * only the buttons meant to be usable at that point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OptionsMenu : Menu
{
	private Menus menus = null;
	/// <summary>
	/// Written by the click callbacks and read by Update each frame. This is how a click on a
	/// button becomes a transition.
	/// </summary>
	private optionsMenuState stateMenu;

	/// <summary>
	/// One throttle shared by all four volume buttons: a click counts only if more than 0.1 s has
	/// passed since the last accepted one. Start sets it to Time.time, so clicks in the first 0.1 s
	/// are ignored.
	/// </summary>
	private float lastClickVolumeTime = 0f;

	private Text returnMenuButton = null;

	private Text deleteSaveText;
	private Button deleteSaveButton, deleteSaveYesButton, deleteSaveNoButton;

	private Text musicText, musicVolumeText;
	private Button plusMusicButton, moinsMusicButton;
	private Text soundText, soundVolumeText;
	private Button plusSoundButton, moinsSoundButton;

	/// <summary>
	/// These four callbacks only change state, so the matching animation and save clearing run
	/// later in Update, not inside the click.
	/// </summary>
	private void optionsMenuReturnMenuButton(System.Collections.ArrayList _data){stateMenu = optionsMenuState.returnMenu;}
	private void optionsMenuDeleteSaveButton(System.Collections.ArrayList _data){stateMenu = optionsMenuState.deleteDataMenu;}
	private void optionsMenuDeleteSaveYesButton(System.Collections.ArrayList _data){stateMenu = optionsMenuState.deleteDataMenuYes;}
	private void optionsMenuDeleteSaveNoButton(System.Collections.ArrayList _data){stateMenu = optionsMenuState.deleteDataMenuNo;}
	private void optionsMenuPlusMusicButton(System.Collections.ArrayList _data){
		// The value is set before it is clamped, so MusicManager briefly receives an out-of-range
		// value. For example, 95 becomes 105 and is then set to 100, and the label shows "100".
		if(lastClickVolumeTime + 0.1f < Time.time)
		{
			lastClickVolumeTime = Time.time;
			MusicManager.DefaultMusicManager().setActivateMusic(MusicManager.DefaultMusicManager().getActivateMusic() + 10);
			if(MusicManager.DefaultMusicManager().getActivateMusic() > 100)
				MusicManager.DefaultMusicManager().setActivateMusic(100);
			musicVolumeText.setText(MusicManager.DefaultMusicManager().getActivateMusic().ToString());
		}
	}
	private void optionsMenuMoinsMusicButton(System.Collections.ArrayList _data){
		// The value is clamped from below the same way: 5 becomes -5 and is then set to 0.
		if(lastClickVolumeTime + 0.1f < Time.time)
		{
			lastClickVolumeTime = Time.time;
			MusicManager.DefaultMusicManager().setActivateMusic(MusicManager.DefaultMusicManager().getActivateMusic() - 10);
			if(MusicManager.DefaultMusicManager().getActivateMusic() < 0)
				MusicManager.DefaultMusicManager().setActivateMusic(0);
			musicVolumeText.setText(MusicManager.DefaultMusicManager().getActivateMusic().ToString());
		}
	}
	/// <summary>
	/// This is the same step-and-clamp scheme as the music buttons, applied to the sound value, and
	/// it shares the same click throttle.
	/// </summary>
	private void optionsMenuPlusSoundButton(System.Collections.ArrayList _data){
		if(lastClickVolumeTime + 0.1f < Time.time)
		{
			lastClickVolumeTime = Time.time;
			MusicManager.DefaultMusicManager().setActivateSound(MusicManager.DefaultMusicManager().getActivateSound() + 10);
			if(MusicManager.DefaultMusicManager().getActivateSound() > 100)
				MusicManager.DefaultMusicManager().setActivateSound(100);
			soundVolumeText.setText(MusicManager.DefaultMusicManager().getActivateSound().ToString());
		}
	}
	private void optionsMenuMoinsSoundButton(System.Collections.ArrayList _data){
		if(lastClickVolumeTime + 0.1f < Time.time)
		{
			lastClickVolumeTime = Time.time;
			MusicManager.DefaultMusicManager().setActivateSound(MusicManager.DefaultMusicManager().getActivateSound() - 10);
			if(MusicManager.DefaultMusicManager().getActivateSound() < 0)
				MusicManager.DefaultMusicManager().setActivateSound(0);
			soundVolumeText.setText(MusicManager.DefaultMusicManager().getActivateSound().ToString());
		}
	}


	// Use this for initialization
	public override void Start()
	{
		// On initialise les variables
		menus = gameObject.GetComponent("Menus") as Menus;
		stateMenu = optionsMenuState.show;
		lastClickVolumeTime = Time.time;

		// On ajoute les textes
		returnMenuButton = gameObject.AddComponent("Text") as Text;
		// Back is a clickable Text rather than a Button, but it takes the same kind of callback.
		returnMenuButton.init(new Vector3(0.5f, 0.1f, 0.1f), "Back", Color.black, Screen.height / 16).hide().setClikable(optionsMenuReturnMenuButton);

		deleteSaveText = gameObject.AddComponent("Text") as Text;
		deleteSaveText.init(new Vector3(0.1f, 0.35f, 0.1f), "Clear progress : ", Color.black, Screen.height / 16).setAlignment(TextAlignment.Left).setAnchor(TextAnchor.MiddleLeft).hide();
		deleteSaveButton = gameObject.AddComponent("Button") as Button;
		// The rect extends leftwards from its anchor at 0.9 by Screen.height/2, and the pixel
		// offset of minus height/4 centres the label in it. At a height of 720 this is rect (-360,
		// -45, 360, 90) with offset (-180, 5), using integer division.
		deleteSaveButton.init(new Vector3(0.9f, 0.35f, 0.0f), "Clear", Color.white, Screen.height/16, "Textures/Interface/button_blue", new Rect(-Screen.height/2, -Screen.height/16, Screen.height/2, Screen.height/8)).setPixelOffset(new Vector2(-Screen.height/4, Screen.height/128)).hide().setClikable(optionsMenuDeleteSaveButton);
		deleteSaveNoButton = gameObject.AddComponent("Button") as Button;
		// No shares Clear's anchor and extends height/4.25 pixels leftwards from it. The
		// confirmation pair replaces Clear in the same row.
		deleteSaveNoButton.init(new Vector3(0.9f, 0.35f, 0.0f), "No", Color.white, Screen.height/16, "Textures/Interface/button_purple", new Rect(-Screen.height/4.25f, -Screen.height/16, Screen.height/4.25f, Screen.height/8)).setPixelOffset(new Vector2(-Screen.height/8.5f, Screen.height/128)).hide().setClikable(optionsMenuDeleteSaveNoButton);
		deleteSaveYesButton = gameObject.AddComponent("Button") as Button;
		// 0.9 minus (height/width)/2 is the x fraction lying height/2 pixels left of 0.9, which is
		// the left edge of Clear's rect. Yes therefore extends rightwards from where Clear begins.
		// At 1280×720 the anchor is 0.9 − 0.28125 = 0.61875.
		deleteSaveYesButton.init(new Vector3(0.9f - (Screen.height/(float)Screen.width)/2, 0.35f, 0.0f), "Yes", Color.white, Screen.height/16, "Textures/Interface/button_green", new Rect(0, -Screen.height/16, Screen.height/4.25f, Screen.height/8)).setPixelOffset(new Vector2(Screen.height/8.5f, Screen.height/128)).hide().setClikable(optionsMenuDeleteSaveYesButton);

		musicText = gameObject.AddComponent("Text") as Text;
		musicText.init(new Vector3(0.1f, 0.75f, 0.1f), "Music Volume : ", Color.black, Screen.height / 16).setAlignment(TextAlignment.Left).setAnchor(TextAnchor.MiddleLeft).hide();
		musicVolumeText = gameObject.AddComponent("Text") as Text;
		// Anchored height/4 pixels left of 0.9. This is the middle of the gap between "<", which
		// spans height/2 to 3·height/8 left of 0.9, and ">", which spans height/8 to 0 left of
		// 0.9.
		musicVolumeText.init(new Vector3(0.9f - Screen.height/(4f*Screen.width), 0.75f, 0.1f), MusicManager.DefaultMusicManager().getActivateMusic().ToString(), Color.black, Screen.height / 16).hide();
		moinsMusicButton = gameObject.AddComponent("Button") as Button;
		// The "<" rect starts at the anchor and extends height/8 rightwards, mirroring ">", which
		// ends at 0.9.
		moinsMusicButton.init(new Vector3(0.9f - (Screen.height/(float)Screen.width)/2, 0.75f, 0), "<", Color.white, Screen.height/10, "Textures/Interface/button_blue", new Rect(0, -Screen.height/16, Screen.height/8, Screen.height/8)).setPixelOffset(new Vector2(Screen.height/16, Screen.height/64)).hide().setClikable(optionsMenuMoinsMusicButton);
		plusMusicButton = gameObject.AddComponent("Button") as Button;
		plusMusicButton.init(new Vector3(0.9f, 0.75f, 0), ">", Color.white, Screen.height/10, "Textures/Interface/button_blue", new Rect(-Screen.height/8, -Screen.height/16, Screen.height/8, Screen.height/8)).setPixelOffset(new Vector2(-Screen.height/16, Screen.height/64)).hide().setClikable(optionsMenuPlusMusicButton);

		// The sound row repeats the music row's layout at height 0.55 instead of 0.75.
		soundText = gameObject.AddComponent("Text") as Text;
		soundText.init(new Vector3(0.1f, 0.55f, 0.1f), "Sound Volume  : ", Color.black, Screen.height / 16).setAlignment(TextAlignment.Left).setAnchor(TextAnchor.MiddleLeft).hide();
		soundVolumeText = gameObject.AddComponent("Text") as Text;
		soundVolumeText.init(new Vector3(0.9f - Screen.height/(4f*Screen.width), 0.55f, 0.1f), MusicManager.DefaultMusicManager().getActivateSound().ToString(), Color.black, Screen.height / 16).hide();
		moinsSoundButton = gameObject.AddComponent("Button") as Button;
		moinsSoundButton.init(new Vector3(0.9f - (Screen.height/(float)Screen.width)/2, 0.55f, 0), "<", Color.white, Screen.height/10, "Textures/Interface/button_blue", new Rect(0, -Screen.height/16, Screen.height/8, Screen.height/8)).setPixelOffset(new Vector2(Screen.height/16, Screen.height/64)).hide().setClikable(optionsMenuMoinsSoundButton);
		plusSoundButton = gameObject.AddComponent("Button") as Button;
		plusSoundButton.init(new Vector3(0.9f, 0.55f, 0), ">", Color.white, Screen.height/10, "Textures/Interface/button_blue", new Rect(-Screen.height/8, -Screen.height/16, Screen.height/8, Screen.height/8)).setPixelOffset(new Vector2(-Screen.height/16, Screen.height/64)).hide().setClikable(optionsMenuPlusSoundButton);
	}
	
	// Update is called once per frame
	public override void Update()
	{
		switch(stateMenu)
		{
			// On apparaît à l'écran
			case optionsMenuState.show:
				// All eleven calls run each frame, with durations from 0.5 to 1 that stagger the
				// arrival. Yes and No are left out because they stay hidden until Clear is
				// pressed.
				if( returnMenuButton.anim("show_menu", typeAnimGui.slideVerticalShow, 0.5f) *
					deleteSaveText.anim("show_menu", typeAnimGui.slideInvertHorizontalShow, 1f) * deleteSaveButton.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.9f) *
					musicText.anim("show_menu", typeAnimGui.slideInvertHorizontalShow, 0.8f) * soundText.anim("show_menu", typeAnimGui.slideInvertHorizontalShow, 0.9f) *
					musicVolumeText.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.6f) * moinsMusicButton.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.7f) * plusMusicButton.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.5f) *
					soundVolumeText.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.7f) * moinsSoundButton.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.8f) * plusSoundButton.anim("show_menu", typeAnimGui.slideHorizontalShow, 0.6f) != 0)
				{
					stateMenu = optionsMenuState.wait;
					// The pad list is cleared first so that buttons from the previous screen do
					// not stay in it. Only the six visible buttons are added.
					StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(returnMenuButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsSoundButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusSoundButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(deleteSaveButton);
				}
				break;
			// On attend que le joueur appuie sur pause ou back
			case optionsMenuState.wait:
				// Keyboard
				standaloneControlsType controlsType = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
				// The check depends on the current input device. The keyboard uses GetKey, which
				// is true while Escape is held. The pads use GetButtonUp, which reacts on the
				// frame the button is released.
				if(controlsType == standaloneControlsType.Mouse)
				{
					if(Input.GetKey(KeyCode.Escape))
						stateMenu = optionsMenuState.returnMenu;
				}
				// 360 Pad
				else if(controlsType == standaloneControlsType.Xbox360Pad)
				{
					if(	Input.GetButtonUp("360Pad Start") || Input.GetButtonUp("360Pad B"))
						stateMenu = optionsMenuState.returnMenu;
				}
				// Ps3 Pad
				else if(controlsType == standaloneControlsType.Ps3Pad)
				{
					if(	Input.GetButtonUp("PS3Pad Start") || Input.GetButtonUp("PS3Pad Circle"))
						stateMenu = optionsMenuState.returnMenu;
				}

				// Clicks are polled only in the wait state, so presses during an animation cannot
				// change stateMenu mid-transition.
				returnMenuButton.checkClick();
				deleteSaveButton.checkClick();
				deleteSaveYesButton.checkClick();
				deleteSaveNoButton.checkClick();
				plusMusicButton.checkClick();
				moinsMusicButton.checkClick();
				plusSoundButton.checkClick();
				moinsSoundButton.checkClick();
				break;
			// On retourne au menu
			case optionsMenuState.returnMenu:
				// Clear, Yes and No are animated only if they are currently shown; otherwise their
				// factor is 1 so they do not block the product. Back can be pressed while either
				// Clear or the Yes/No pair is visible, so either set may need hiding.
				if( returnMenuButton.anim("hide_menu", typeAnimGui.fadeHide, 0.5f) *
					deleteSaveText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 1f) * (!deleteSaveButton.getIsShow() ? 1 : deleteSaveButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.9f)) * (!deleteSaveYesButton.getIsShow() ? 1 : deleteSaveYesButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.8f)) * (!deleteSaveNoButton.getIsShow() ? 1 : deleteSaveNoButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.9f)) *
					musicText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.8f) * soundText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.9f) *
					musicVolumeText.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.6f) * moinsMusicButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.7f) * plusMusicButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.5f) *
					soundVolumeText.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.7f) * moinsSoundButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.8f) * plusSoundButton.anim("hide_menu", typeAnimGui.slideHorizontalHide, 0.6f) != 0)
					changeMenu(menuType.MainMenu);
				break;
			// Clear slides out while Yes and No slide in. The rebuilt pad list puts Yes and No
			// first and leaves out the now-hidden Clear.
			case optionsMenuState.deleteDataMenu:
				if(deleteSaveButton.anim("show_delete_valide", typeAnimGui.slideVerticalHide, 1f) * deleteSaveYesButton.anim("show_delete_valide", typeAnimGui.slideVerticalShow, 0.9f) * deleteSaveNoButton.anim("show_delete_valide", typeAnimGui.slideVerticalShow, 1f) != 0)
				{
					stateMenu = optionsMenuState.wait;
					StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(deleteSaveYesButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(deleteSaveNoButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(returnMenuButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusSoundButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsSoundButton);
				}
				break;
			case optionsMenuState.deleteDataMenuYes:
				// Progress is cleared only after the Yes/No pair has slid out and Clear is back.
				// Yes and No play the same animation and set the same pad list; Yes also calls
				// clearLevels.
				if(deleteSaveButton.anim("hide_delete_valide", typeAnimGui.slideVerticalShow, 1f) * deleteSaveYesButton.anim("hide_delete_valide", typeAnimGui.slideVerticalHide, 0.9f) * deleteSaveNoButton.anim("hide_delete_valide", typeAnimGui.slideVerticalHide, 1f) != 0)
				{
					LevelsManager.DefaultLevelsManager().clearLevels(); // On efface toutes les sauvegardes
					stateMenu = optionsMenuState.wait;
					StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(deleteSaveButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(returnMenuButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusSoundButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsSoundButton);
				}
				break;
			// This is the same reverse animation and pad list as the Yes branch, without clearing
			// any progress.
			case optionsMenuState.deleteDataMenuNo:
				if(deleteSaveButton.anim("hide_delete_valide", typeAnimGui.slideVerticalShow, 1f) * deleteSaveYesButton.anim("hide_delete_valide", typeAnimGui.slideVerticalHide, 0.9f) * deleteSaveNoButton.anim("hide_delete_valide", typeAnimGui.slideVerticalHide, 1f) != 0)
				{
					stateMenu = optionsMenuState.wait;
					StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(deleteSaveButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(returnMenuButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsMusicButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(plusSoundButton);
					StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(moinsSoundButton);
				}
				break;
		}
	}

	// Change de menu vers celui qu'on veut sur l'objet menus global
	public override void changeMenu(menuType menu)
	{
		// Every widget added in Start is torn down, all thirteen of them, including whichever of
		// Clear or Yes/No is hidden, before menus.setMenu switches away.
		Destroy(returnMenuButton.destroy());
		Destroy(deleteSaveText.destroy());
		Destroy(deleteSaveButton.destroy());
		Destroy(deleteSaveYesButton.destroy());
		Destroy(deleteSaveNoButton.destroy());
		Destroy(musicText.destroy());
		Destroy(soundText.destroy());
		Destroy(musicVolumeText.destroy());
		Destroy(soundVolumeText.destroy());
		Destroy(plusMusicButton.destroy());
		Destroy(moinsMusicButton.destroy());
		Destroy(moinsSoundButton.destroy());
		Destroy(plusSoundButton.destroy());
		menus.setMenu(menu);
	}
}
