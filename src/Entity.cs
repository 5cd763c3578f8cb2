using UnityEngine;

/// <summary>
/// Base of everything standing on the stage: a GameObject, the Game it belongs to, its kind, its
/// colour and an id no other entity shares.
/// </summary>
[System.Serializable]
public class Entity
{
	// Ids are handed out in creation order and never reused.
	private static int mNextId = 0;
	
	protected int mId;
	protected GameObject mGameObject;
	protected Game mGame;
	protected entityType mType;
	protected entitySubtype mSubtype;
	protected colorType mColor;
	
	public Entity(GameObject _gameObject)
	{
		mId = mNextId;
		mNextId ++;
		
		mGameObject = _gameObject;
		mType = entityType.Interactive;
		mSubtype = entitySubtype.None;
		mColor = colorType.None;
		
		// Needs an object named "Game" carrying a Game component in the scene.
		mGame = GameObject.Find("Game").GetComponent("Game") as Game;
	}
	
	public int getId()
	{
		return mId;
	}
	
	public entityType getType()
	{
		return mType;
	}
	
	public entitySubtype getSubtype()
	{
		return mSubtype;
	}
	
	public colorType getColor()
	{
		return mColor;
	}
	
	public Vector3 getPosition()
	{
		return mGameObject.transform.position;
	}
	
	// Update is called once per frame, by the stage
	public virtual void update()
	{
	}
	
	/// <summary>
	/// Leaves the stage at once; the GameObject goes at the end of the frame.
	/// </summary>
	public virtual void destroy()
	{
		mGame.getStage().removeEntity(this);
		Object.Destroy(mGameObject);
	}
}
