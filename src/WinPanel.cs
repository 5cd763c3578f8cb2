/*
 * Start reads the finished level and the Game component on the same GameObject, then builds every
 * text, the background and the four buttons hidden. Update then moves statePanel on one step per
 * frame. The click callbacks only set statePanel, so each choice is carried out by Update. Leaving
 * always runs hide() to completion, then Finish(), and only then starts a level or loads the Menus
 * scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// End of a level, driven by a state machine in Update like the pause: the level, the moves of this
/// play and the best scores come in with four buttons; a win that opened the next level names it for
/// 2 s first. Each button hides the widgets, then leaves the scene.
/// </summary>
[System.Serializable]
public class WinPanel : MonoBehaviour {

	/// <summary>
	/// Found in Start on this GameObject; supplies the level number, the move count and the
	/// unlocked level.
	/// </summary>
	Game game;
	/// <summary>
	/// Set to show in Start, then changed by Update and by the four click callbacks.
	/// </summary>
	winPanelState statePanel;
	Background whiteBackground;
	Text levelNumText;
	Text levelNameText;
	Text nbrMoveText;
	Text bestMoveText;	//nbrMove The player have to finish the level
	Text worldBestMoveText;	//nbrMove The world record to finish the level
	Text unlockedLevelText; //"Level NN unlocked", only when this win opened a level
	Button nextButton;
	Button restartButton;
	Button menuChooseLevelButton;
	Button menuButton;

	/// <summary>
	/// The callbacks take effect in Update, which checks statePanel each frame.
	/// </summary>
	private void clickWinPanelNextButton(ArrayList _data){
		statePanel = winPanelState.nextButton;
	}
	private void clickWinPanelRestartButton(ArrayList _data){
		statePanel = winPanelState.resetButton;
	}
	private void clickWinPanelMenuChooseLevelButton(ArrayList _data){
		statePanel = winPanelState.menuChooseButton;
	}
	private void clickWinPanelMenuButton(ArrayList _data){
		statePanel = winPanelState.menuButton;
	}

	public virtual void Start () {
		// Game must already sit on this GameObject: every later step reads it.
		game = this.gameObject.GetComponent("Game") as Game;
		game.getPanels().setLockTouchToPanel(true);
		statePanel = winPanelState.show;
		// The same Level object fills the number, name and score texts below.
		Level level = LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum());

		this.whiteBackground = this.gameObject.AddComponent("Background") as Background;
		this.whiteBackground.init("Textures/Interface/white_background", 100).hide();

		// The texts stack in a column at x 0.295, from y 0.75 down to 0.1. Sizes are integer
		// fractions of the screen height: at 720 px, height/12 is 60 and height/22 is 32.
		this.levelNumText = this.gameObject.AddComponent("Text") as Text;
		this.levelNumText.init(new Vector3(0.295f, 0.75f, 100.1f), "Level " + level.getNumGroup(),
			Color.black, Screen.height/12).hide();
		this.levelNameText = this.gameObject.AddComponent("Text") as Text;
		this.levelNameText.init(new Vector3(0.295f, 0.65f, 100.1f), "\"" + level.getName() + "\"",
			new Color32(47, 164, 231, 255), Screen.height/22).hide();
		this.nbrMoveText = this.gameObject.AddComponent("Text") as Text;
		this.nbrMoveText.init(new Vector3(0.295f, 0.425f, 100.1f), "Currently " + game.getNbrMove() + " moves",
			Color.black, Screen.height/12).hide();
		// The level is finished now, so the player's best is always a number.
		this.bestMoveText = this.gameObject.AddComponent("Text") as Text;
		this.bestMoveText.init(new Vector3(0.295f, 0.325f, 100.1f), "Your Best Score : " + level.getIsFinishNbrMove(),
			new Color32(47, 164, 231, 255), Screen.height/22).hide();
		this.worldBestMoveText = this.gameObject.AddComponent("Text") as Text;
		this.worldBestMoveText.init(new Vector3(0.295f, 0.25f, 100.1f), "Best score : " + level.getIsWorldFinishNbrMove(),
			new Color32(47, 164, 231, 255), Screen.height/22).hide();
		// A zero from getUnlockedLevel means no level was opened. The banner is then never created
		// and unlockedLevelText stays null, which Update and Finish both rely on.
		if(game.getUnlockedLevel() != 0){
			this.unlockedLevelText = this.gameObject.AddComponent("Text") as Text;
			this.unlockedLevelText.init(new Vector3(0.295f, 0.1f, 100.1f),
				"Level " + LevelsManager.DefaultLevelsManager().getLevel(game.getUnlockedLevel()).getNumGroup() + " unlocked",
				Color.black, Screen.height/16).hide();
		}

		// The buttons are sized as the pause's.
		this.nextButton = this.gameObject.AddComponent("Button") as Button;
		// At Screen.height 720 this gives Rect(-180, -45, 360, 90), a 360×90 area centred on the
		// position, with a font size of 45 and a pixel offset of 7. The integer division drops the
		// fractions.
		this.nextButton.init(new Vector3(0.75f, 0.8f, 100.1f), "Next Level", Color.white, Screen.height/16,
			"Textures/Interface/button_blue",
			new Rect(-Screen.height/2/2, -Screen.height/8/2, Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickWinPanelNextButton);
		this.restartButton = this.gameObject.AddComponent("Button") as Button;
		this.restartButton.init(new Vector3(0.75f, 0.6f, 100.1f), "Restart", Color.white, Screen.height/16,
			"Textures/Interface/button_green",
			new Rect(-Screen.height/2/2, -Screen.height/8/2, Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickWinPanelRestartButton);
		this.menuChooseLevelButton = this.gameObject.AddComponent("Button") as Button;
		this.menuChooseLevelButton.init(new Vector3(0.75f, 0.4f, 100.1f), "Level Selection", Color.white, Screen.height/16,
			"Textures/Interface/button_orange",
			new Rect(-Screen.height/2/2, -Screen.height/8/2, Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickWinPanelMenuChooseLevelButton);
		this.menuButton = this.gameObject.AddComponent("Button") as Button;
		this.menuButton.init(new Vector3(0.75f, 0.2f, 100.1f), "Menu", Color.white, Screen.height/16,
			"Textures/Interface/button_red",
			new Rect(-Screen.height/2/2, -Screen.height/8/2, Screen.height/2, Screen.height/8))
			.setPixelOffset(new Vector2(0,Screen.height/96)).hide()
			.setClikable(clickWinPanelMenuButton);
	}

	public virtual void Update () {
		switch(statePanel){
		// C# evaluates every operand of `*`, so all ten animations advance each frame. The product
		// becomes nonzero only once none of them returns zero.
		case winPanelState.show:
			if(
			this.whiteBackground.anim("show_winMenu", typeAnimGui.fadeShow, 0.8f)
			* this.levelNumText.anim("show_winMenu", typeAnimGui.slideVerticalShow, 0.4f)
			* this.levelNameText.anim("show_winMenu", typeAnimGui.slideInvertHorizontalShow, 0.45f)
			* this.nbrMoveText.anim("show_winMenu", typeAnimGui.slideVerticalShow, 0.5f)
			* this.bestMoveText.anim("show_winMenu", typeAnimGui.slideInvertHorizontalShow, 0.55f)
			* this.worldBestMoveText.anim("show_winMenu", typeAnimGui.slideInvertHorizontalShow, 0.65f)
			* this.nextButton.anim("show_winMenu", typeAnimGui.slideHorizontalShow, 0.6f)
			* this.restartButton.anim("show_winMenu", typeAnimGui.slideHorizontalShow, 0.7f)
			* this.menuChooseLevelButton.anim("show_winMenu", typeAnimGui.slideHorizontalShow, 0.8f)
			* this.menuButton.anim("show_winMenu", typeAnimGui.slideHorizontalShow, 0.9f)
			!= 0){
				// This repeats the check from Start, so the banner states run only when
				// unlockedLevelText exists.
				statePanel = game.getUnlockedLevel() != 0 ? winPanelState.showUnlockedLevel : winPanelState.wait;
				// The pad list is emptied before the buttons are added, so pad navigation offers
				// only these four buttons, top to bottom.
				StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
				StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(this.nextButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(this.restartButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(this.menuChooseLevelButton);
				StandaloneControlsManager.DefaultStandaloneControlsManager().addButtonToListPad(this.menuButton);
			}
			break;
		// The banner fades in for 0.5, is held for 2.0, then fades out for 0.5. Only after that
		// does the panel accept clicks.
		case winPanelState.showUnlockedLevel:
			if(this.unlockedLevelText.anim("show_unlockedLevel", typeAnimGui.fadeShow, 0.5f) != 0)
				statePanel = winPanelState.waitUnlockedLevel;
			break;
		case winPanelState.waitUnlockedLevel:
			if(this.unlockedLevelText.anim("wait_unlockedLevel", typeAnimGui.wait, 2.0f) != 0)
				statePanel = winPanelState.hideUnlockedLevel;
			break;
		case winPanelState.hideUnlockedLevel:
			if(this.unlockedLevelText.anim("hide_unlockedLevel", typeAnimGui.fadeHide, 0.5f) != 0)
				statePanel = winPanelState.wait;
			break;
		// Clicks are checked only in this state, so no choice can be made while anything is still
		// animating.
		case winPanelState.wait:
			this.nextButton.checkClick();
			this.restartButton.checkClick();
			this.menuChooseLevelButton.checkClick();
			this.menuButton.checkClick();
			break;
		// Each leaving state calls hide() every frame. Finish and the scene change run in the
		// frame where hide() first returns nonzero.
		case winPanelState.nextButton:
			if(hide() != 0){
				Finish();
				// After the last level, the episodes are chosen as the main menu's Play does once
				// every level is finished.
				if(game.getLevelNum() < LevelsManager.DefaultLevelsManager().getNbrLevels())
					LevelsManager.DefaultLevelsManager().startLevel(game.getLevelNum() + 1);
				else{
					// This branch runs when the finished level's number is not below
					// getNbrLevels(). With 30 levels, level 29 starts 30, while level 30 comes
					// here.
					MenuManager.DefaultMenuManager().setMenu(menuType.EpisodeSelectionMenu);
					Application.LoadLevel("Menus");
				}
			}
			break;
		case winPanelState.resetButton:
			if(hide() != 0){
				Finish();
				// Restart starts the same level number again through startLevelNoCinematic.
				LevelsManager.DefaultLevelsManager().startLevelNoCinematic(game.getLevelNum());
			}
			break;
		case winPanelState.menuChooseButton:
			if(hide() != 0){
				Finish();
				// The finished level's episode is opened before LevelSelectionMenu is chosen, and
				// both are set before Menus is loaded.
				LevelsManager.DefaultLevelsManager().setOpenEpisode(
					LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getGroup());
				MenuManager.DefaultMenuManager().setMenu(menuType.LevelSelectionMenu);
				Application.LoadLevel("Menus");
			}
			break;
		case winPanelState.menuButton:
			if(hide() != 0){
				Finish();
				MenuManager.DefaultMenuManager().setMenu(menuType.MainMenu);
				Application.LoadLevel("Menus");
			}
			break;
		}
	}

	/// <summary>
	/// Slides the texts and buttons out, as the pause's buttons do; nonzero once all are gone.
	/// </summary>
	float hide(){
		// The background and the unlock banner are not part of this product. They stay until
		// Finish destroys them.
		return this.levelNumText.anim("hide_winMenu", typeAnimGui.slideVerticalHide, 0.4f)
			* this.levelNameText.anim("hide_winMenu", typeAnimGui.slideInvertHorizontalHide, 0.45f)
			* this.nbrMoveText.anim("hide_winMenu", typeAnimGui.slideVerticalHide, 0.5f)
			* this.bestMoveText.anim("hide_winMenu", typeAnimGui.slideInvertHorizontalHide, 0.55f)
			* this.worldBestMoveText.anim("hide_winMenu", typeAnimGui.slideInvertHorizontalHide, 0.65f)
			* this.nextButton.anim("hide_winMenu", typeAnimGui.slideHorizontalHide, 0.6f)
			* this.restartButton.anim("hide_winMenu", typeAnimGui.slideHorizontalHide, 0.7f)
			* this.menuChooseLevelButton.anim("hide_winMenu", typeAnimGui.slideHorizontalHide, 0.8f)
			* this.menuButton.anim("hide_winMenu", typeAnimGui.slideHorizontalHide, 0.9f);
	}

	/// <summary>
	/// Clears pad navigation before destroying the buttons, as the pause does.
	/// </summary>
	public virtual void Finish(){
		StandaloneControlsManager.DefaultStandaloneControlsManager().resetButtonToListPad();
		Destroy(this.whiteBackground.destroy());
		Destroy(this.levelNumText.destroy());
		Destroy(this.levelNameText.destroy());
		Destroy(this.nbrMoveText.destroy());
		Destroy(this.bestMoveText.destroy());
		Destroy(this.worldBestMoveText.destroy());
		// The banner exists only when a level was unlocked. When it was never created the test is
		// false and it is skipped.
		if(this.unlockedLevelText) Destroy(this.unlockedLevelText.destroy());
		Destroy(this.nextButton.destroy());
		Destroy(this.restartButton.destroy());
		Destroy(this.menuChooseLevelButton.destroy());
		Destroy(this.menuButton.destroy());
	}
}
