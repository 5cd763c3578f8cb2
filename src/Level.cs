using UnityEngine;

/// <summary>
/// One level: its place in the episodes, its data, and the player's saved progress on it.
/// </summary>
public class Level {
	
	protected int mNum;
	protected int mGroup;
	protected int mNumGroup;
	protected string mName;
	protected int mWorldFinishNbrMove;
	protected string[] mPanels;
	protected string[] mGround;
	protected bool mWantSolution;
	
	public Level(int _num, int _group, int _numGroup, string _name, int _worldFinishNbrMove, string[] _panels, string[] _ground){
		mNum = _num;
		mGroup = _group;
		mNumGroup = _numGroup;
		mName = _name;
		mWorldFinishNbrMove = _worldFinishNbrMove;
		mPanels = _panels;
		mGround = _ground;
		mWantSolution = false;
	}
	
	public int getGroup(){ return mGroup; }
	public int getNumGroup(){ return mNumGroup; }
	public string getName(){ return mName; }
	public string[] getPanels(){ return mPanels; }
	public string[] getGround(){ return mGround; }
	public int getIsWorldFinishNbrMove(){ return mWorldFinishNbrMove; }
	
	/// <summary>
	/// The player's best move count, 0 while the level was never finished.
	/// </summary>
	public int getIsFinishNbrMove(){ return PlayerPrefs.GetInt("Level" + mNum + "_FinishNbrMove", 0); }
	public void setIsFinishNbrMove(int _nbrMove){
		PlayerPrefs.SetInt("Level" + mNum + "_FinishNbrMove", _nbrMove);
		PlayerPrefs.Save();
	}
	
	public bool getBuySolution(){ return PlayerPrefs.GetInt("Level" + mNum + "_BuySolution", 0) == 1; }
	public void setBuySolution(bool _buySolution){
		PlayerPrefs.SetInt("Level" + mNum + "_BuySolution", _buySolution ? 1 : 0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Not saved: the solution is asked for the current play only.
	/// </summary>
	public bool getWantSolution(){ return mWantSolution; }
	public void setWantSolution(bool _wantSolution){ mWantSolution = _wantSolution; }
	
}
