/// <summary>
/// The solution helper of a play: active while the level's solution was asked for.
/// </summary>
public class Helper {
	
	protected Level mLevel;
	
	public Helper(Level _level){
		mLevel = _level;
	}
	
	public bool isActivate(){
		return mLevel.getWantSolution();
	}
	
}
