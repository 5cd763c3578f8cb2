using UnityEngine;

/// <summary>
/// Component of the scene "Game": builds the level's panels, stage and camera rig, then turns the
/// player's input into moves of every cubot, opens the pause and sees the level finished.
/// </summary>
[System.Serializable]
public class Game : MonoBehaviour {
	
	protected int mLevelNum;
	protected Panels mPanels;
	protected Helper mHelper;
	protected Stage mStage;
	protected int mNbrMove;
	protected bool mPause;
	protected bool mWin;
	protected Vector2 mBeganPoint;
	protected float mFirstTapTime;
	protected int mUnlockedLevel;
	
	public Panels getPanels(){ return mPanels; }
	public Helper getHelper(){ return mHelper; }
	public Stage getStage(){ return mStage; }
	public int getLevelNum(){ return mLevelNum; }
	public int getNbrMove(){ return mNbrMove; }
	/// <summary>
	/// The level this win opened, 0 if none.
	/// </summary>
	public int getUnlockedLevel(){ return mUnlockedLevel; }
	public void setIncreaseNbrMove(){ mNbrMove++; }
	
	public void Start () {
		mLevelNum = LevelsManager.DefaultLevelsManager().getCurrentLevel();
		Level level = LevelsManager.DefaultLevelsManager().getLevel(mLevelNum);
		mHelper = new Helper(level);
		mNbrMove = 0;
		mPause = false;
		mWin = false;
		mBeganPoint = Vector2.zero;
		mFirstTapTime = 0;
		// A restart skips the level's tutorials.
		mPanels = gameObject.AddComponent("Panels") as Panels;
		mPanels.init(LevelsManager.DefaultLevelsManager().getNoCinematic() ? new string[] { "FadePanel", "PiracyPanel" } : level.getPanels());
		mStage = new Stage(level.getGround());
		GameObject cameraObject = new GameObject("Camera");
		cameraObject.AddComponent("CameraControl");
	}
	
	public void Update () {
		mStage.update();
		if(mPanels.getLockTouchToPanel() || mPause || mWin) return;
		
		standaloneControlsType controlsUsed = StandaloneControlsManager.DefaultStandaloneControlsManager().getControlsUsed();
		moveType move = moveType.Wait;
		bool pause = false;
		if(controlsUsed == standaloneControlsType.Mouse)
		{
			// A left drag moves along its longer axis; two releases within 0.25 s pause.
			if(Input.GetMouseButton(0))
			{
				if(mBeganPoint == Vector2.zero)
					mBeganPoint = Input.mousePosition;
			}
			else if(Input.GetMouseButtonUp(0))
			{
				Vector2 drag = (Vector2)Input.mousePosition - mBeganPoint;
				if(drag != Vector2.zero && mBeganPoint != Vector2.zero)
				{
					if(Mathf.Abs(drag.x) > Mathf.Abs(drag.y))
						move = drag.x > 0 ? moveType.xUp : moveType.xDown;
					else
						move = drag.y > 0 ? moveType.zUp : moveType.zDown;
				}
				mBeganPoint = Vector2.zero;
				if(Time.time - mFirstTapTime <= 0.25f && Time.time != mFirstTapTime)
				{
					mFirstTapTime = 0;
					pause = true;
				}
				else
					mFirstTapTime = Time.time;
			}
			if(Input.GetAxis("Keyboard QZSD X") != 0)
				move = Input.GetAxis("Keyboard QZSD X") > 0 ? moveType.xUp : moveType.xDown;
			else if(Input.GetAxis("Keyboard QZSD Y") != 0)
				move = Input.GetAxis("Keyboard QZSD Y") > 0 ? moveType.zUp : moveType.zDown;
			if(Input.GetKey(KeyCode.Escape))
				pause = true;
		}
		else if(controlsUsed == standaloneControlsType.Xbox360Pad)
		{
			move = getMovePad(Input.GetAxis("360Pad Left Analog X"), Input.GetAxis("360Pad Left Analog Y"));
			pause = Input.GetButtonUp("360Pad Start");
		}
		else if(controlsUsed == standaloneControlsType.Ps3Pad)
		{
			move = getMovePad(Input.GetAxis("PS3Pad Left Analog X"), Input.GetAxis("PS3Pad Left Analog Y"));
			pause = Input.GetButtonUp("PS3Pad Start");
		}
		
		if(pause)
		{
			mPause = true;
			gameObject.AddComponent("PausePanel");
			return;
		}
		
		if(move != moveType.Wait && mStage.isIdle())
			foreach(EntityCubot cubot in mStage.getCubots())
				cubot.move(move);
		
		if(mStage.isIdle() && mStage.getCubots().Count > 0)
		{
			bool placed = true;
			foreach(EntityCubot cubot in mStage.getCubots())
				placed = placed && cubot.getIsPlaced();
			if(placed)
			{
				mWin = true;
				// Winning the last open level opens the next one.
				int lastUnlocked = LevelsManager.DefaultLevelsManager().lastUnlocked();
				bool earnCubot = LevelsManager.DefaultLevelsManager().finishLevel(mLevelNum, mNbrMove);
				mUnlockedLevel = lastUnlocked == mLevelNum ? LevelsManager.DefaultLevelsManager().lastUnlocked() : 0;
				if(earnCubot)
					mPanels.showPanel("TutoWinCubotPanel", "WinPanel");
				else
					mPanels.showPanel("WinPanel");
			}
		}
	}
	
	/// <summary>
	/// The left stick moves past 0.25; the pads report a push up as a negative Y, as the menus read
	/// them.
	/// </summary>
	protected moveType getMovePad(float _x, float _y){
		if(_x > 0.25f) return moveType.xUp;
		if(_x < -0.25f) return moveType.xDown;
		if(_y < -0.25f) return moveType.zUp;
		if(_y > 0.25f) return moveType.zDown;
		return moveType.Wait;
	}
	
	/// <summary>
	/// Called by the pause panel once it has closed.
	/// </summary>
	public void onResumeGame(){
		Destroy(gameObject.GetComponent("PausePanel"));
		mPause = false;
		mBeganPoint = Vector2.zero;
		mFirstTapTime = 0;
	}
}
