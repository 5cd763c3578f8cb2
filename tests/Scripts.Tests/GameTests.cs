/*
 * Drives the level scene frame by frame through the stubbed Input and FrameLoop.Step, the way a
 * player would, and checks the panels, move counts, texts, camera and menus that follow. panel()
 * and locked() read the scene's state, and waitFor, panelsFor, nextGame and menuAsked step frames
 * until that state changes or a time limit passes, counting 60 frames per second.
 * GlobalVariables.appPirate is shared static state, so the tests that set it put it back to false
 * in a finally. Every test also checks that FrameLoop.errors stayed at zero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level scene: the panels, the moves, the pause, the solution, the win, the piracy
/// message and the camera, driven as the player drives them.
/// </summary>
public class GameTests {
	
	const string piracy = "Piracy makes you stupid, buy the game :)";
	
	static bool locked(){ return World.game().getPanels().getLockTouchToPanel(); }
	
	/// <summary>
	/// GetComponent by name also matches base class names, so a component deriving from a class
	/// called PausePanel counts as paused too.
	/// </summary>
	static bool paused(){ return GameObject.Find("Game").GetComponent("PausePanel") != null; }
	
	static Transform camera(){ return GameObject.Find("Camera").transform; }
	
	/// <summary>
	/// Cast throws if any cubot is not an EntityCubot, and First throws if there is no red one.
	/// </summary>
	static float redX(){ return World.game().getStage().getCubots().Cast<EntityCubot>().First(cubot => cubot.getColor() == colorType.Red).getPosition().x; }
	
	/// <summary>
	/// The current level's panel that the scene carries, or null.
	/// </summary>
	static string panel(){
		// TutoWinCubotPanel is added because it is not in a level's own list; with two panels
		// carried at once, the one earlier in that list is reported.
		GameObject scene = GameObject.Find("Game");
		return World.levels().getLevel(World.levels().getCurrentLevel()).getPanels().Concat(new[] { "TutoWinCubotPanel" })
			.FirstOrDefault(name => scene.GetComponent(name) != null);
	}
	
	static bool waitFor(string _panel, float _seconds){
		// The check comes before each step, so a panel already showing returns at once; _seconds 5
		// allows at most 300 frames, and the last check gives false on timeout.
		for(int frame = 0; frame < _seconds * 60 && panel() != _panel; frame++) FrameLoop.Step();
		return panel() == _panel;
	}
	
	/// <summary>
	/// The panels in the order they show over _seconds, with whether each held the touch all along.
	/// </summary>
	static List<(string, bool)> panelsFor(float _seconds){
		List<(string, bool)> seen = new List<(string, bool)>();
		// A new entry opens, marked true, whenever panel() changes; a single unlocked frame turns
		// it false for good, so (name, true) means the touch stayed locked for every frame of that
		// showing.
		for(int frame = 0; frame < _seconds * 60; frame++){
			string current = panel();
			if(seen.Count == 0 || seen.Last().Item1 != current) seen.Add((current, true));
			if(!locked()) seen[seen.Count - 1] = (current, false);
			FrameLoop.Step();
		}
		return seen;
	}
	
	static Game nextGame(Game _old, float _seconds){
		// One more frame is stepped in either case; null means the same Game was still there after
		// _seconds * 60 frames.
		for(int frame = 0; frame < _seconds * 60 && World.game() == _old; frame++) FrameLoop.Step();
		FrameLoop.Step();
		return World.game() != _old ? World.game() : null;
	}
	
	/// <summary>
	/// The menu asked for when the level scene has just left, before the menus read it; Game if it
	/// stayed.
	/// </summary>
	static string menuAsked(){
		// At most 90 frames, 1.5 s; World.game() is tested as a bool, so the loop ends once it no
		// longer yields a live game.
		for(int frame = 0; frame < 90 && World.game(); frame++) FrameLoop.Step();
		return World.game() ? "Game" : MenuManager.DefaultMenuManager().getMenu().ToString();
	}
	
	// Left of the pause buttons.
	static void moveRight(){ World.drag(0.1f, 0.4f, 0.5f, 0.4f); World.wait(1); }
	
	/// <summary>
	/// After pause these tests click at x 0.75: y 0.85 resumes, 0.7 restarts, 0.55 asks for the
	/// solution, and 0.3 and 0.15 leave for the main menu.
	/// </summary>
	static void pause(){ World.key("Escape"); World.wait(1.5f); }
	
	[Fact]
	public void levelOneOpensWithTheFadeThenEachTutorialHandingOverOnItsInput(){
		World.startLevel(1);
		World.wait(0.5f);
		Assert.Equal("FadePanel", panel());
		Assert.Contains("texture Textures/Interface/white_background at 0.50 0.50", FrameLoop.Visible());
		moveRight();
		Assert.Equal("TutoRedCubePanel", panel());
		Assert.True(locked());
		// This drag lands while TutoRedCubePanel holds the touch, and the count of 0 at 815 shows
		// it made no move.
		moveRight();
		Assert.True(waitFor("TutoBasicMovePanel", 5));
		Assert.Equal(0, World.game().getNbrMove());
		World.wait(1);
		// The first counted move, which hands over to TutoCamMovePanel.
		moveRight();
		Assert.True(waitFor("TutoCamMovePanel", 2));
		Assert.Equal(1, World.game().getNbrMove());
		World.wait(1);
		// One frame of scroll, then a horizontal and a vertical drag with button 1, are the camera
		// inputs that bring TutoUndoPanel.
		Input.SetAxis("Mouse Scroll Wheel", 0.1f);
		FrameLoop.Step();
		Input.SetAxis("Mouse Scroll Wheel", 0);
		World.wait(1.5f);
		World.drag(0.3f, 0.5f, 0.7f, 0.5f, 1);
		World.wait(2);
		World.drag(0.5f, 0.6f, 0.5f, 0.5f, 1);
		Assert.True(waitFor("TutoUndoPanel", 3));
		World.wait(1);
		Assert.Contains(FrameLoop.Visible(), line => line.Contains("mousekeyboard_undo"));
		// Two clicks with button 1 end the undo tutorial, after which no panel remains and the
		// touch is free.
		World.click(0.5f, 0.5f, 1);
		World.click(0.5f, 0.5f, 1);
		World.wait(1);
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("mousekeyboard_undo"));
		Assert.Null(panel());
		Assert.False(locked());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void panelListRunsFadeThenTheTutorialsLockedAndThePiracyPanelHandsOver(){
		World.startLevel(2);
		FrameLoop.Step();
		List<(string, bool)> seen = panelsFor(40);
		// Every tutorial and PiracyPanel keep the touch locked throughout; only TutoPauseMenuPanel
		// lets it go.
		Assert.Equal(new[] { ("FadePanel", true), ("TutoPurpleCubePanel", true), ("TutoGreenCubePanel", true), ("TutoOrangeCubePanel", true), ("TutoSwapPanel", true), ("PiracyPanel", true), ("TutoPauseMenuPanel", false) }, seen);
		// Escape during TutoPauseMenuPanel closes it together with its pause texture and opens the
		// pause.
		World.key("Escape");
		World.wait(1);
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("mousekeyboard_pause"));
		Assert.Null(panel());
		Assert.True(paused());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aDragOrTheKeyAxesMoveEveryCubotOnce(){
		World.restart(2);
		// One drag counts 2 moves and takes the red cubot to x 2; one frame of the axis at -1 adds
		// 2 more and brings it back to 0.
		World.drag(0.4f, 0.5f, 0.6f, 0.45f);
		World.wait(1);
		Assert.Equal(2, World.game().getNbrMove());
		Assert.Equal(2, redX());
		Input.SetAxis("Keyboard QZSD X", -1);
		FrameLoop.Step();
		Input.SetAxis("Keyboard QZSD X", 0);
		World.wait(1);
		Assert.Equal(4, World.game().getNbrMove());
		Assert.Equal(0, redX());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void pauseShowsTheLevelAndResumeLetsPlayGoOn(){
		World.restart(1);
		moveRight();
		pause();
		// The pause shows the single move so far; the drag at 877 is made while paused and adds
		// none (878).
		Assert.Subset(World.texts().ToHashSet(), new HashSet<string> { "Level 1", "Currently 1 moves", "Your Best Score : ???", "Best score : 2", "Resume" });
		Assert.Contains("text \"\"First steps\"\" at 0.30 0.65", FrameLoop.Visible());
		moveRight();
		Assert.Equal(1, World.game().getNbrMove());
		// After Resume, the same drag leftwards counts and returns the red cubot to x 0.
		World.click(0.75f, 0.85f);
		World.wait(1.5f);
		Assert.False(paused());
		Assert.DoesNotContain("Resume", World.texts());
		World.drag(0.5f, 0.4f, 0.1f, 0.4f);
		World.wait(1);
		Assert.Equal(2, World.game().getNbrMove());
		Assert.Equal(0, redX());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void restartReplaysTheLevelWithOnlyTheFadeAndThePiracyPanel(){
		World.startLevel(1);
		Assert.True(waitFor("TutoBasicMovePanel", 6));
		World.wait(1);
		moveRight();
		Game first = World.game();
		pause();
		World.click(0.75f, 0.7f);
		// Restart from the pause gives a new Game whose panel list is only FadePanel and
		// PiracyPanel, both locked, with moves and the red cubot back at 0.
		Game second = nextGame(first, 2);
		Assert.NotNull(second);
		Assert.Equal(new[] { ("FadePanel", true), ("PiracyPanel", true), (null, false) }, panelsFor(2));
		Assert.Equal(0, second.getNbrMove());
		Assert.Equal(0, redX());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Theory]
	[InlineData(0.3f)]
	[InlineData(0.15f)]
	public void levelSelectionAndMenuLeaveForTheMainMenu(float _y){
		World.restart(1);
		pause();
		// Both buttons end with the Game object gone and the main menu's Play text shown after 4
		// s.
		World.click(0.75f, _y);
		World.wait(4);
		Assert.Null(GameObject.Find("Game"));
		Assert.Contains("Play", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void solutionWithSevenCubotsIsRefusedAndBackReturnsToThePause(){
		World.restart(1);
		// With seven Cubots the solution is refused; the clicks at y 0.425 and 0.275 must take no
		// Cubots and leave the solution unbought, the second one returning to the pause.
		PlayerPrefs.SetInt("Cubot", 7);
		pause();
		World.click(0.75f, 0.55f);
		World.wait(2);
		Assert.Contains("You have not enough Cubots :(", World.texts());
		Assert.DoesNotContain("Yes, I give up", World.texts());
		World.click(0.5f, 0.425f);
		World.wait(1);
		Assert.Equal(7, World.levels().getCubot());
		World.click(0.5f, 0.275f);
		World.wait(2);
		Assert.Contains("Resume", World.texts());
		Assert.DoesNotContain("You have not enough Cubots :(", World.texts());
		Assert.Equal(7, World.levels().getCubot());
		Assert.False(World.levels().getLevel(1).getBuySolution());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void solutionWithEightCubotsTakesEightOnceAndRestartsWithTheHelper(){
		World.restart(1);
		// Eight Cubots buy the solution once: they drop to 0, the level is marked bought, and the
		// restarted Game has its helper on with 0 moves; asking again at 960 restarts with the
		// helper and costs nothing.
		PlayerPrefs.SetInt("Cubot", 8);
		moveRight();
		pause();
		World.click(0.75f, 0.55f);
		World.wait(2);
		Assert.Contains("Do you want the Solution ?", World.texts());
		World.click(0.5f, 0.425f);
		Game bought = nextGame(World.game(), 2);
		Assert.NotNull(bought);
		Assert.Equal(0, World.levels().getCubot());
		Assert.True(World.levels().getLevel(1).getBuySolution());
		Assert.True(bought.getHelper().isActivate());
		Assert.Equal(0, bought.getNbrMove());
		World.wait(1.2f);
		Assert.DoesNotContain(piracy, World.texts());
		pause();
		World.click(0.75f, 0.55f);
		Game again = nextGame(bought, 1.5f);
		Assert.NotNull(again);
		Assert.True(again.getHelper().isActivate());
		Assert.Equal(0, World.levels().getCubot());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void winningShowsTheCubotEarnedThenTheWinPanelWhoseNextOpensTheFollowingLevel(){
		World.startLevel(1);
		// After 6 s the tutorials are past, and two moves right finish level 1 with best 2 and 1
		// Cubot earned.
		World.wait(6);
		moveRight();
		moveRight();
		Assert.Equal(2, World.levels().getLevel(1).getIsFinishNbrMove());
		Assert.Equal(1, World.levels().getCubot());
		World.wait(1.5f);
		Assert.Contains("Each finished level, you earn 1 Cubot", World.texts());
		// The earned-Cubot panel holds the touch without tutorial textures; about 7 s later the
		// win panel's texts from index 2 on are checked, and the unlock line is gone 3 s after
		// that.
		Assert.True(locked());
		Assert.DoesNotContain(FrameLoop.Visible(), line => line.Contains("Textures/Tuto/"));
		World.wait(7);
		Assert.Contains("Level 1", World.texts());
		Assert.Equal(new[] { "Currently 2 moves", "Your Best Score : 2", "Best score : 2", "Level 2 unlocked", "Next Level", "Restart", "Level Selection", "Menu" }, World.texts().Skip(2));
		World.wait(3);
		Assert.DoesNotContain("Level 2 unlocked", World.texts());
		// y 0.8 is Next Level: the captured output must show the Game scene loading, and the new
		// game is level 2 starting on its fade.
		string output = World.output(delegate { World.click(0.75f, 0.8f); World.wait(1.5f); });
		Assert.Contains("LoadLevel Game", output);
		Assert.Equal(2, World.game().getLevelNum());
		Assert.Equal("FadePanel", panel());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aReplayWinEarnsNothingAndItsWinPanelLeadsToTheMainMenu(){
		World.restart(1);
		// finishLevel(1, 3) makes this win a replay: Cubots stand at 1 afterwards, with neither
		// the earned-Cubot panel nor an unlock line.
		World.levels().finishLevel(1, 3);
		moveRight();
		moveRight();
		World.wait(1.5f);
		Assert.Equal(1, World.levels().getCubot());
		Assert.Contains("Your Best Score : 2", World.texts());
		Assert.DoesNotContain("Each finished level, you earn 1 Cubot", World.texts());
		World.wait(1);
		Assert.DoesNotContain(World.texts(), text => text.EndsWith("unlocked"));
		// y 0.2 on the win panel asks for MainMenu.
		World.click(0.75f, 0.2f);
		Assert.Equal("MainMenu", menuAsked());
		World.wait(1);
		Assert.Contains("Play", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void nextAfterTheLastLevelOpensTheEpisodes(){
		World.restart(3);
		// With levels 1 and 2 finished, winning level 3 unlocks nothing, and Next (y 0.8) asks for
		// EpisodeSelectionMenu.
		World.levels().finishLevel(1, 9);
		World.levels().finishLevel(2, 9);
		moveRight();
		moveRight();
		World.wait(9);
		Assert.DoesNotContain(World.texts(), text => text.EndsWith("unlocked"));
		World.click(0.75f, 0.8f);
		Assert.Equal("EpisodeSelectionMenu", menuAsked());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void piracyMessageShowsAfterAbout45sForEightSecondsInThePirateEditionOnly(bool _pirate){
		try {
			GlobalVariables.appPirate = _pirate;
			World.restart(1);
			// Timeline: nothing by 43 s, the message and the lock at 47 s, still there at 52 s,
			// gone by 56 s; without appPirate nothing shows, and a move counts afterwards.
			World.wait(43);
			Assert.DoesNotContain(piracy, World.texts());
			World.wait(4);
			Assert.Equal(_pirate, World.texts().Contains(piracy));
			Assert.Equal(_pirate, locked());
			World.wait(5);
			Assert.Equal(_pirate, World.texts().Contains(piracy));
			World.wait(4);
			Assert.DoesNotContain(piracy, World.texts());
			moveRight();
			Assert.Equal(1, World.game().getNbrMove());
			Assert.Equal(0, FrameLoop.errors);
		} finally {
			GlobalVariables.appPirate = false;
		}
	}
	
	[Fact]
	public void piracyMessageShowsAtOnceWithTheHelper(){
		try {
			GlobalVariables.appPirate = true;
			World.restart(1);
			// A bought solution restarts with the helper, and the message is up 1.8 s after the
			// new game appears, far earlier than the 43 s above.
			World.levels().getLevel(1).setBuySolution(true);
			pause();
			World.click(0.75f, 0.55f);
			Assert.NotNull(nextGame(World.game(), 1.5f));
			World.wait(1.8f);
			Assert.Contains(piracy, World.texts());
			Assert.Equal(0, FrameLoop.errors);
		} finally {
			GlobalVariables.appPirate = false;
		}
	}
	
	[Fact]
	public void cameraTurnsWithARightDragAndZoomsWithinItsLimits(){
		World.restart(1);
		// Moving 0.1 of the 1280 px width, 128 px, with button 1 turns the yaw to 32; two upward
		// drags tilt the pitch to 36 and two downward ones bring it back to 0.
		World.drag(0.5f, 0.5f, 0.6f, 0.5f, 1);
		Assert.Equal(32, camera().localEulerAngles.y, 2);
		for(int drag = 0; drag < 2; drag++){ World.drag(0.5f, 0.5f, 0.5f, 0.3f, 1); World.wait(0.2f); }
		Assert.Equal(36, camera().localEulerAngles.x, 2);
		for(int drag = 0; drag < 2; drag++){ World.drag(0.5f, 0.3f, 0.5f, 0.5f, 1); World.wait(0.2f); }
		Assert.Equal(0, camera().localEulerAngles.x, 2);
		// Scroll -1 for one frame sets the scale to 2; left shift held 1 s gives 1.1, space held
		// 0.5 s 1.55, and scroll +1 0.75, with no move counted.
		Input.SetAxis("Mouse Scroll Wheel", -1);
		FrameLoop.Step();
		Input.SetAxis("Mouse Scroll Wheel", 0);
		Assert.Equal(2, camera().localScale.x, 3);
		Input.SetKey("left shift", true);
		World.wait(1);
		Input.SetKey("left shift", false);
		Assert.Equal(1.1f, camera().localScale.x, 3);
		Input.SetKey("space", true);
		World.wait(0.5f);
		Input.SetKey("space", false);
		Assert.Equal(1.55f, camera().localScale.x, 3);
		Input.SetAxis("Mouse Scroll Wheel", 1);
		FrameLoop.Step();
		Input.SetAxis("Mouse Scroll Wheel", 0);
		Assert.Equal(0.75f, camera().localScale.x, 3);
		Assert.Equal(0, World.game().getNbrMove());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Theory]
	[InlineData(1, "360Pad", "Linux 360Pad RT", 1.9f)]
	[InlineData(2, "PS3Pad", "PS3Pad R2", 1.3f)]
	public void padCameraTurnsWithTheRightStickAndZooms(int _controls, string _pad, string _zoom, float _scale){
		World.restart(1, _controls);
		// Half a second of the right stick at 1 turns the yaw to 330; the zoom is an axis on the
		// 360 pad and a button on the PS3 pad, giving 1.9 or 1.3 after 0.1 s.
		Input.SetAxis(_pad + " Right Analog X", 1);
		World.wait(0.5f);
		Input.SetAxis(_pad + " Right Analog X", 0);
		Assert.Equal(330, camera().localEulerAngles.y, 2);
		if(_controls == 1) Input.SetAxis(_zoom, 1);
		else Input.SetButton(_zoom, true);
		World.wait(0.1f);
		Assert.Equal(_scale, camera().localScale.x, 3);
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Theory]
	[InlineData(1, "360Pad", "PS3Pad")]
	[InlineData(2, "PS3Pad", "360Pad")]
	public void padSchemeMovesWithItsLeftStickAndPausesWithItsStartOnly(int _controls, string _pad, string _other){
		World.restart(1, _controls);
		// The other pad's left stick makes no move, while the chosen one's makes one.
		Input.SetAxis(_other + " Left Analog X", 1);
		FrameLoop.Step();
		Input.SetAxis(_other + " Left Analog X", 0);
		World.wait(1);
		Assert.Equal(0, World.game().getNbrMove());
		Input.SetAxis(_pad + " Left Analog X", 1);
		FrameLoop.Step();
		Input.SetAxis(_pad + " Left Analog X", 0);
		World.wait(1);
		Assert.Equal(1, World.game().getNbrMove());
		// Escape and the two centre clicks must leave the game unpaused, as 1130 checks before the
		// chosen pad's Start pauses it.
		World.key("Escape");
		World.click(0.5f, 0.5f);
		World.click(0.5f, 0.5f);
		World.button(_other + " Start");
		Assert.False(paused());
		World.button(_pad + " Start");
		Assert.True(paused());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void doubleLeftClickPausesOnlyWithinAQuarterSecond(){
		World.restart(1);
		World.click(0.5f, 0.5f);
		// 0.4 - 2/60 s is 22 frames of waiting, too long for a double click; 0.2 - 2/60 s at 1145
		// is 10 frames and pauses without counting a move.
		World.wait(0.4f - 2 / 60f);
		World.click(0.5f, 0.5f);
		Assert.False(paused());
		World.wait(1);
		World.click(0.5f, 0.5f);
		World.wait(0.2f - 2 / 60f);
		World.click(0.5f, 0.5f);
		Assert.True(paused());
		Assert.Equal(0, World.game().getNbrMove());
		Assert.Equal(0, FrameLoop.errors);
	}
}
