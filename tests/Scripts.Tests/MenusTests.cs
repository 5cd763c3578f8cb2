/*
 * Drives the Menus scene with simulated clicks, keys and pad input and checks what
 * FrameLoop.Visible reports as drawn. Positions are fractions of the screen, and visible lines
 * read as text "label" at x y or texture path at x y, so moving a button breaks both the clicks
 * and the asserted strings. Most tests start with World.startMenu, optionally with a pending menu
 * type or a pad scheme; the others reset FrameLoop themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenusTests {
	
	[Fact]
	public void mainMenuShowsAfterThePadChoiceOnAFirstStart(){
		// No StandaloneControlsType is set here, unlike World.startMenu, so this is a first start;
		// the -1 default below proves the pad choice then saves 0.
		FrameLoop.Reset();
		StandaloneControlsManager.DefaultStandaloneControlsManager();
		Application.LoadLevel("Menus");
		World.wait(3);
		Assert.Contains("Play", World.texts());
		Assert.Contains("Show menu", World.texts());
		// Without the dollar icon the social icons sit at 0.40 and 0.60; the shifted layout shows
		// in menusNotInTheProjectShowTheMainMenuAgain.
		Assert.Contains("texture Textures/Interface/socials_facebook at 0.40 0.90", FrameLoop.Visible());
		Assert.Contains("texture Textures/Interface/socials_google at 0.60 0.90", FrameLoop.Visible());
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("socials_dollar"));
		Assert.True(loop().isPlaying);
		Assert.Equal("Sounds/Music_Loop_Wisps_Of_Whorls", loop().clip.name);
		Assert.Equal(0, PlayerPrefs.GetInt("StandaloneControlsType", -1));
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void showMenuSlidesTheEntriesInAndHideMenuOut(){
		World.startMenu();
		World.wait(1.5f);
		// 0.5, 0.1 is Show menu while the menu is folded; once unfolded, Hide menu sits at 0.60
		// and the entries step down to Exit at 0.10.
		World.click(0.5f, 0.1f);
		World.wait(1);
		List<string> visible = FrameLoop.Visible();
		Assert.Contains("text \"Hide menu\" at 0.50 0.60", visible);
		Assert.Contains("text \"Select level\" at 0.50 0.48", visible);
		Assert.Contains("text \"Options\" at 0.50 0.35", visible);
		Assert.Contains("text \"Credits\" at 0.50 0.23", visible);
		Assert.Contains("text \"Exit\" at 0.50 0.10", visible);
		World.click(0.5f, 0.6f);
		World.wait(1);
		Assert.Contains("text \"Show menu\" at 0.50 0.10", FrameLoop.Visible());
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void optionsArrowsChangeTheVolumesAndKeepThem(){
		World.startMenu(menuType.OptionsMenu);
		World.wait(1.5f);
		// 0.65 is the minus arrow and 0.87 the plus arrow, each stepping by 10 from 100: music 100
		// to 90, sound 100 to 90 to 80 to 90.
		World.click(0.65f, 0.75f);
		World.wait(0.2f);
		World.click(0.65f, 0.55f);
		World.wait(0.2f);
		World.click(0.65f, 0.55f);
		World.wait(0.2f);
		World.click(0.87f, 0.55f);
		List<string> visible = FrameLoop.Visible();
		Assert.Contains("text \"90\" at 0.76 0.75", visible);
		Assert.Contains("text \"90\" at 0.76 0.55", visible);
		Assert.Equal(90, PlayerPrefs.GetInt("music_activate"));
		Assert.Equal(90, PlayerPrefs.GetInt("sound_activate"));
		// The music source follows the saved volume scaled to 0..1, here 90 to 0.9.
		Assert.Equal(0.9f, loop().volume, 3);
		// Return held on the hovered arrow presses it once, at its release.
		Input.SetMousePosition(new Vector3(0.65f * Screen.width, 0.55f * Screen.height, 0));
		Input.SetKey("Return", true);
		World.wait(0.5f);
		Input.SetKey("Return", false);
		World.wait(0.2f);
		// Sound goes from 90 to 80, a single step.
		Assert.Equal(80, PlayerPrefs.GetInt("sound_activate"));
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void volumesStayWithin0And100(){
		World.startMenu(menuType.OptionsMenu);
		// Set before the menu appears, so the options read sound 0; the plus on music 100 and the
		// minus on sound 0 then leave both unchanged.
		PlayerPrefs.SetInt("sound_activate", 0);
		World.wait(1.5f);
		World.click(0.87f, 0.75f);
		World.wait(0.2f);
		World.click(0.65f, 0.55f);
		Assert.Contains("text \"100\" at 0.76 0.75", FrameLoop.Visible());
		Assert.Contains("text \"0\" at 0.76 0.55", FrameLoop.Visible());
		Assert.Equal(100, PlayerPrefs.GetInt("music_activate"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound_activate"));
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void clearAsksYesOrNoAndOnlyYesErasesTheProgress(){
		World.startMenu(menuType.OptionsMenu);
		LevelsManager levels = LevelsManager.DefaultLevelsManager();
		// Finishing level 1 in 2 moves gives a best of 2 and one cubot, the progress that Clear
		// must erase.
		levels.finishLevel(1, 2);
		World.wait(1.5f);
		// 0.75, 0.35 is Clear; its place is then taken by Yes at 0.68 and No at 0.85.
		World.click(0.75f, 0.35f);
		World.wait(1.2f);
		Assert.Contains("Yes", World.texts());
		Assert.Contains("No", World.texts());
		Assert.DoesNotContain("Clear", World.texts());
		World.click(0.85f, 0.35f);
		World.wait(1.2f);
		Assert.Equal(2, levels.getLevel(1).getIsFinishNbrMove());
		Assert.Equal(1, levels.getCubot());
		Assert.DoesNotContain("Yes", World.texts());
		World.click(0.75f, 0.35f);
		World.wait(1.2f);
		World.click(0.68f, 0.35f);
		World.wait(1.2f);
		Assert.Equal(0, levels.getLevel(1).getIsFinishNbrMove());
		Assert.Equal(0, levels.getCubot());
		Assert.Contains("Clear", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void escapeOrBackLeavesTheOptionsForTheMainMenu(){
		World.startMenu(menuType.OptionsMenu);
		World.wait(1.5f);
		// Escape leaves the options; afterwards they are reached again through Show menu and
		// Options at 0.35, and 0.5, 0.1 in the options goes back.
		World.key("Escape");
		World.wait(2.5f);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		World.click(0.5f, 0.1f);
		World.wait(1);
		World.click(0.5f, 0.35f);
		World.wait(2);
		Assert.Contains("Music Volume : ", World.texts());
		World.click(0.5f, 0.1f);
		World.wait(2.5f);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void exitPromptClosesByItselfOrQuitsOnAClick(){
		World.startMenu();
		World.wait(1.5f);
		World.click(0.5f, 0.1f);
		World.wait(1);
		// This second click at 0.5, 0.1 hits Exit in the unfolded menu.
		World.click(0.5f, 0.1f);
		World.wait(0.6f);
		Assert.Contains("Click on Screen to exit Cubot", World.texts());
		// Unanswered, the prompt closes by itself within 2.5 seconds; Escape on the main menu
		// opens it again.
		World.wait(2.5f);
		Assert.DoesNotContain("Click on Screen to exit Cubot", World.texts());
		World.key("Escape");
		World.wait(0.6f);
		Assert.Contains("Click on Screen to exit Cubot", World.texts());
		// Any click answers the prompt: Bye Bye shows at once, and FrameLoop.quit is set only
		// after a further wait.
		World.click(0.1f, 0.5f);
		World.wait(0.5f);
		Assert.Contains("Bye Bye", World.texts());
		Assert.False(FrameLoop.quit);
		World.wait(2);
		Assert.True(FrameLoop.quit);
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void socialButtonsOpenTheirPages(){
		World.startMenu();
		// With both prefs set the dollar icon stays hidden, so the three icons sit at 0.4, 0.5 and
		// 0.6 and each click yields one OpenURL line.
		PlayerPrefs.SetInt("FullVersionGived", 1);
		PlayerPrefs.SetInt("FullVersionPurshased", 1);
		World.wait(1.5f);
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("socials_dollar"));
		string printed = World.output(delegate {
			World.click(0.4f, 0.9f);
			World.click(0.5f, 0.9f);
			World.click(0.6f, 0.9f);
		});
		Assert.Contains("OpenURL https://www.facebook.com/ExampleStudio", printed);
		Assert.Contains("OpenURL https://twitter.com/ExampleStudio", printed);
		Assert.Contains("OpenURL https://plus.google.com/000000000000000000000/posts", printed);
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void menusNotInTheProjectShowTheMainMenuAgain(){
		World.startMenu();
		// FullVersionGived alone brings the dollar icon in at 0.35 and moves the first social icon
		// to 0.45.
		PlayerPrefs.SetInt("FullVersionGived", 1);
		World.wait(1.5f);
		Assert.Contains("texture Textures/Interface/socials_dollar at 0.35 0.90", FrameLoop.Visible());
		Assert.Contains("texture Textures/Interface/socials_facebook at 0.45 0.90", FrameLoop.Visible());
		// Each step leaves the main menu: the dollar icon, Select level and Credits from the
		// unfolded menu, and 42 clicks at one spot.
		leave(delegate { World.click(0.35f, 0.9f); });
		leave(delegate { World.click(0.5f, 0.1f); World.wait(1); World.click(0.5f, 0.475f); });
		leave(delegate { World.click(0.5f, 0.1f); World.wait(1); World.click(0.5f, 0.225f); });
		leave(delegate { for(int i = 0; i < 42; i++) World.click(0.1f, 0.3f); });
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void lockedEpisodeNoticeOpensTheLastUnlockedEpisode(){
		// Finishing levels 1 and 2 makes episode 2 the last unlocked group, which the notice opens
		// once it ends.
		World.startMenu(menuType.MoreUnlockMenu);
		LevelsManager levels = LevelsManager.DefaultLevelsManager();
		levels.finishLevel(1, 2);
		levels.finishLevel(2, 4);
		World.wait(1);
		List<string> visible = FrameLoop.Visible();
		Assert.Contains("text \"Episode is locked\" at 0.50 0.83", visible);
		Assert.Contains("text \"You must finish more levels to unlock it\" at 0.50 0.70", visible);
		Assert.Contains("texture Textures/Interface/padlock_locked at 0.50 0.38", visible);
		// After 4 seconds episode 1 is still open and by 5 it is 2, so the notice ends between
		// those times.
		World.wait(3);
		Assert.Equal(1, levels.getOpenEpisode());
		World.wait(1);
		Assert.Equal(2, levels.getOpenEpisode());
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void premiumPresentationShowsTheTextsThenTheSlidesUntilADoubleClick(){
		World.startMenu(menuType.PremiumPresentationMenu);
		World.wait(1.6f);
		// Exact lists: the texts first, then each slide alone on screen, slide_1 by 6 seconds and
		// slide_2 by 9.
		Assert.Equal(new List<string>{ "It's the end of Cubot Freemium,", "upgrade to Cubot Premium to unlock ..." }, World.texts());
		World.wait(4.4f);
		Assert.Equal(new List<string>{ "texture Textures/PremiumPresentation/slide_1 at 0.50 0.50" }, FrameLoop.Visible());
		World.wait(3);
		Assert.Equal(new List<string>{ "texture Textures/PremiumPresentation/slide_2 at 0.50 0.50" }, FrameLoop.Visible());
		World.click(0.1f, 0.1f);
		World.click(0.1f, 0.1f);
		World.wait(1);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("slide_"));
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void demoPresentationSaysDemoAndEscapeGoesBackToTheMainMenu(){
		// GlobalVariables.appDemo is a static flag, so the finally block puts it back for the
		// tests that follow.
		GlobalVariables.appDemo = true;
		try {
			World.startMenu(menuType.PremiumPresentationMenu);
			World.wait(1.6f);
			Assert.Equal(new List<string>{ "It's the end of Cubot Demo,", "in the full game, there will ..." }, World.texts());
			World.key("Escape");
			World.wait(1);
			Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
			Assert.Equal(0, FrameLoop.errors);
		} finally {
			GlobalVariables.appDemo = false;
		}
	}
	
	[Fact]
	public void padStickMovesTheSelectionAndAPressesIt(){
		World.startMenu(null, 1);
		World.wait(1.5f);
		// The stick is held for one frame only, moving the selection once; A then presses Show
		// menu, as Hide menu appears.
		Input.SetAxis("360Pad Left Analog Y", 1);
		FrameLoop.Step();
		Input.SetAxis("360Pad Left Analog Y", 0);
		World.button("360Pad A");
		World.wait(1);
		Assert.Contains("Hide menu", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void padSelectionWrapsRoundAndMovesOncePerQuarterSecond(){
		FrameLoop.Reset();
		PlayerPrefs.SetInt("StandaloneControlsType", 0);
		StandaloneControlsManager manager = StandaloneControlsManager.DefaultStandaloneControlsManager();
		GameObject holder = new GameObject("buttons");
		Gui first = holder.AddComponent("Text") as Gui, second = holder.AddComponent("Text") as Gui, last = holder.AddComponent("Text") as Gui;
		// The list is emptied so only the three texts made here take part.
		manager.resetButtonToListPad();
		manager.addButtonToListPad(first);
		manager.addButtonToListPad(second);
		manager.addButtonToListPad(last);
		// Timeline: at 0.3 s up wraps from first to last; at 0.5 s down is ignored, under a
		// quarter second after the last move; at 0.6 s down wraps to first; at 0.9 s up moves to
		// last, and removing last returns the selection to first.
		World.wait(0.3f);
		manager.upButtonSelectedPad();
		Assert.Same(last, manager.getButtonSelectedPad());
		World.wait(0.2f);
		manager.downButtonSelectedPad();
		Assert.Same(last, manager.getButtonSelectedPad());
		World.wait(0.1f);
		manager.downButtonSelectedPad();
		Assert.Same(first, manager.getButtonSelectedPad());
		World.wait(0.3f);
		manager.upButtonSelectedPad();
		manager.removeButtonToListPad(last);
		Assert.Same(first, manager.getButtonSelectedPad());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void animAnswersRunningFinishedAgainLoopAndStop(){
		FrameLoop.Reset();
		Text text = new GameObject("text").AddComponent("Text") as Text;
		text.init(new Vector3(0.5f, 0.5f, 0), "Hello", Color.black, 20).hide();
		// anim answers 0 while running and 1 once finished; a finished animation keeps answering 1
		// until loop restarts it, and stopAnim makes it answer 1 at once.
		Assert.Equal(0, text.anim("fade", typeAnimGui.fadeShow, 0.5f));
		World.wait(0.25f);
		Assert.Equal(0, text.anim("fade", typeAnimGui.fadeShow, 0.5f));
		Assert.Contains("Hello", World.texts());
		World.wait(0.3f);
		Assert.Equal(1, text.anim("fade", typeAnimGui.fadeShow, 0.5f));
		Assert.Equal(1, text.anim("fade", typeAnimGui.fadeShow, 0.5f));
		Assert.Equal(0, text.loop().anim("fade", typeAnimGui.fadeShow, 0.5f));
		Assert.Equal(1, text.stopAnim().anim("fade", typeAnimGui.fadeShow, 0.5f));
		// A scale animation starts from the sizes that setScale gave.
		text.resetStopAnim().setScale(new Rect(0, 0, 40, 40), 40).scale(new Rect(0, 0, 40, 40), 40).anim("grow", typeAnimGui.transform, 1);
		World.wait(0.1f);
		text.anim("grow", typeAnimGui.transform, 1);
		// After 0.1 s of the 1-second scale both sizes are still 40, the values setScale gave.
		Assert.Equal(40, (GameObject.Find("text_0_text").GetComponent(typeof(GUIText)) as GUIText).fontSize);
		Assert.Equal(40, (GameObject.Find("text_0_texture").GetComponent(typeof(GUITexture)) as GUITexture).pixelInset.width);
	}
	
	[Fact]
	public void theScenePlaysThePendingMenuOnlyOnce(){
		// setMenu picks the menu for the next scene load only; reloading Menus shows the folded
		// main menu.
		World.startMenu(menuType.OptionsMenu);
		World.wait(1.5f);
		Assert.Contains("Music Volume : ", World.texts());
		Application.LoadLevel("Menus");
		World.wait(1.5f);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void losingEveryPadTurnsToTheMouseAndANewPadAsksForThePadChoice(){
		World.startMenu(null, 1);
		World.wait(1.5f);
		// With no joystick names left, one frame turns the controls to the mouse, saves 0 and
		// shows the cursor.
		Input.SetJoystickNames(new string[0]);
		FrameLoop.Step();
		Assert.Equal(standaloneControlsType.Mouse, StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed());
		Assert.Equal(0, PlayerPrefs.GetInt("StandaloneControlsType"));
		Assert.True(Screen.showCursor);
		string printed = World.output(delegate {
			// A pad coming back reloads Menus with ChoosePadMenu pending.
			Input.SetJoystickNames(new[]{ "pad" });
			FrameLoop.Step();
		});
		Assert.Contains("LoadLevel Menus", printed);
		Assert.Equal(menuType.ChoosePadMenu, MenuManager.DefaultMenuManager().getMenu());
		World.wait(1.5f);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	static AudioSource loop(){
		return GameObject.Find("Default Music Manager").GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	static Component mainMenu(){
		return GameObject.Find("Menus").GetComponent("MainMenu");
	}
	
	// The steps leave the main menu for a menu not in the project: a new main menu shows, folded.
	static void leave(System.Action _steps){
		// Kept to check that the steps destroyed it, since Unity's overloaded == reports a
		// destroyed component as null.
		Component menu = mainMenu();
		_steps();
		World.wait(2);
		Assert.True(menu == null);
		Assert.True(mainMenu() != null);
		Assert.Equal(new List<string>{ "Play", "Show menu" }, World.texts());
	}
}
