using UnityEngine;
using System.Collections;

/// <summary>
/// The level table, the level being played and the player's progress: levels finished with their
/// best move count, bought solutions and the Cubots earned.
/// </summary>
public class LevelsManager : MonoBehaviour {
	
	static LevelsManager defaultLevelsManager;
	static GameObject levelsManagerObject;
	protected ArrayList mLevels = new ArrayList();
	protected int mCurrentLevel = 1;
	protected bool mNoCinematic = false;
	protected int mOpenEpisode = 1;
	
	/// <summary>
	/// The levels in play order. Ground rows run from the far row to the near one: '.' nothing,
	/// '#' ground, 'r'/'p' a goal for the red/purple cubot, 'b' a block, 'R'/'P' a red/purple cubot
	/// standing on ground. A player's move counts once for each cubot that steps.
	/// </summary>
	public void Awake () {
		mLevels.Add(new Level(1, 1, 1, "First steps", 2,
			new string[] { "FadePanel", "TutoRedCubePanel", "TutoBasicMovePanel", "TutoCamMovePanel", "PiracyPanel", "TutoUndoPanel" },
			new string[] { "R###r" }));
		mLevels.Add(new Level(2, 1, 2, "Face to face", 4,
			new string[] { "FadePanel", "TutoPurpleCubePanel", "TutoGreenCubePanel", "TutoOrangeCubePanel", "TutoSwapPanel", "PiracyPanel", "TutoPauseMenuPanel" },
			new string[] { "R###r",
			               "p###P" }));
		mLevels.Add(new Level(3, 2, 1, "Jump the block", 2,
			new string[] { "FadePanel", "TutoAutoblockerPanel", "TutoNoEdgePanel", "TutoButtonPanel", "TutoButtonColorPanel", "TutoTeleportPanel", "PiracyPanel" },
			new string[] { "Rb#r" }));
	}
	
	public Level getLevel(int _level){ return mLevels[_level - 1] as Level; }
	public string getLevelName(int _level){ return getLevel(_level).getName(); }
	public int getNbrLevels(){ return mLevels.Count; }
	public int getCurrentLevel(){ return mCurrentLevel; }
	public bool getNoCinematic(){ return mNoCinematic; }
	public void setOpenEpisode(int _group){ mOpenEpisode = _group; }
	public int getOpenEpisode(){ return mOpenEpisode; }
	
	public int getCubot(){ return PlayerPrefs.GetInt("Cubot", 0); }
	public void removeCubot(int _cubot){
		PlayerPrefs.SetInt("Cubot", getCubot() - _cubot);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Level n is open once level n-1 is finished, so the last unlocked level is the first one not
	/// finished yet; 0 once every level is finished.
	/// </summary>
	public int lastUnlocked(){
		for(int level = 1; level <= mLevels.Count; level++)
			if(getLevel(level).getIsFinishNbrMove() == 0) return level;
		return 0;
	}
	
	public int lastUnlockedGroup(){
		int last = lastUnlocked();
		return getLevel(last != 0 ? last : mLevels.Count).getGroup();
	}
	
	/// <summary>
	/// Keeps the lower move count as the best; the first finish of a level earns one Cubot, and
	/// then answers true.
	/// </summary>
	public bool finishLevel(int _level, int _nbrMove){
		Level level = getLevel(_level);
		int best = level.getIsFinishNbrMove();
		if(best == 0) PlayerPrefs.SetInt("Cubot", getCubot() + 1);
		if(best == 0 || _nbrMove < best) level.setIsFinishNbrMove(_nbrMove);
		PlayerPrefs.Save();
		return best == 0;
	}
	
	public void clearLevels(){
		for(int level = 1; level <= mLevels.Count; level++){
			getLevel(level).setIsFinishNbrMove(0);
			getLevel(level).setBuySolution(false);
		}
		PlayerPrefs.SetInt("Cubot", 0);
		PlayerPrefs.Save();
	}
	
	public void startLevel(int _level){
		mCurrentLevel = _level;
		mNoCinematic = false;
		getLevel(_level).setWantSolution(false);
		Application.LoadLevel("Game");
	}
	
	/// <summary>
	/// Restarts without the level's tutorial panels, keeping a solution asked for.
	/// </summary>
	public void startLevelNoCinematic(int _level){
		mCurrentLevel = _level;
		mNoCinematic = true;
		Application.LoadLevel("Game");
	}
	
	public static LevelsManager DefaultLevelsManager()
    {
        // Set up defaults
		if (!defaultLevelsManager)
        {
			levelsManagerObject = new GameObject("Default Levels Manager");
            defaultLevelsManager = levelsManagerObject.AddComponent(typeof(LevelsManager)) as LevelsManager;
        }
		DontDestroyOnLoad(defaultLevelsManager);
        return defaultLevelsManager;
    }
	
}
