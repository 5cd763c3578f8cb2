using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the red and purple cubots: the shared state their update() walks through, and
/// canMoveAt, which tells them what stands at a cell and keeps their claim on the cell they are
/// trying to enter.
/// </summary>
[System.Serializable]
public class EntityCubot : EntityInteractive
{
	// Compared between cubots claiming the same cell: the lowest one gives way after eight tries.
	protected int mImportance;
	// The stage reads the next four to tell whether every cubot rests.
	protected internal moveType mMove;
	// Tries spent on the current move (17 at most).
	protected int mMoveTry;
	// True from a move order until the cubot rests again; only the claims of such cubots count.
	protected internal bool mTryMoving;
	protected internal bool mMoving;
	// Drops left before a falling cubot is destroyed; -1 while not falling.
	protected int mFall;
	// True while the GameObject plays the animation of the last step.
	protected internal bool mAnimating;
	// True when the last step ended on a goal of this cubot's colour.
	protected bool mIsPlaced;
	// The cubot found at the cell of the last canMoveAt, if any.
	protected EntityCubot mCollideWith;
	
	// The cell this cubot claims, while mClaiming.
	private bool mClaiming;
	private Vector3 mClaimAt;
	
	public EntityCubot(GameObject _gameObject, colorType _color) : base(_gameObject, _color, true)
	{
		mType = entityType.Cubot;
		mSubtype = (_color == colorType.Purple ? entitySubtype.CubotPurple : entitySubtype.CubotRed);
		mImportance = 0;
		mMove = moveType.Wait;
		mMoveTry = 0;
		mTryMoving = false;
		mMoving = false;
		mFall = -1;
		mAnimating = false;
		mIsPlaced = false;
		mCollideWith = null;
		mClaiming = false;
		mClaimAt = Vector3.zero;
	}
	
	/// <summary>
	/// Orders a move; the cubot carries it out in its next updates.
	/// </summary>
	public void move(moveType _move)
	{
		mMove = _move;
		mMoving = true;
		mTryMoving = true;
	}
	
	/// <summary>
	/// Releases the claimed cell. mTryMoving is left to the caller.
	/// </summary>
	public void stopMoving()
	{
		mClaiming = false;
		mMoving = false;
	}
	
	public EntityCubot getCollideWith()
	{
		return mCollideWith;
	}
	
	public bool getIsPlaced()
	{
		return mIsPlaced;
	}
	
	// Update is called once per frame
	public override void update()
	{
		base.update();
		
		if(mAnimating == true && mGameObject.animation.isPlaying == false)
		{
			mAnimating = false;
		}
	}
	
	/// <summary>
	/// Tells what stands at the cell t = position + _offset: groundAt, collideAt, movingAt,
	/// elevatorDownAt, isPlacedAt (bool), importance and minImportance (int). With _claim true, this
	/// cubot claims t (replacing its previous claim) until stopMoving().
	/// </summary>
	public Hashtable canMoveAt(Vector3 _offset, bool _claim)
	{
		Stage stage = mGame.getStage();
		Vector3 target = getPosition() + _offset;
		Vector3 up = new Vector3(0,1,0);
		
		bool groundAt = false;
		bool collideAt = false;
		bool movingAt = false;
		bool elevatorDownAt = false;
		bool isPlacedAt = false;
		int minImportance = mImportance;
		
		mCollideWith = null;
		
		// Any case at t is a floor for a cubot at t; a goal of this cubot's colour places it.
		foreach(EntityInteractive entity in stage.getCaseEntitiesAt(target))
		{
			groundAt = true;
			if(entity.getSubtype() == entitySubtype.CaseGoal && entity.getColor() == mColor)
			{
				isPlacedAt = true;
			}
		}
		
		foreach(EntityInteractive entity in stage.getInteractiveEntitiesAt(target))
		{
			if(entity.getId() != getId() && entity.getCollide() == true)
			{
				collideAt = true;
				if(entity.getType() == entityType.Cubot)
				{
					mCollideWith = entity as EntityCubot;
				}
			}
		}
		
		// A raised block stands one cell above its old place, and its body fills that place.
		foreach(EntityInteractive entity in stage.getCaseEntitiesAt(target + up))
		{
			if(entity.getSubtype() == entitySubtype.CaseBlock && entity.getCollide() == true)
			{
				collideAt = true;
			}
		}
		
		foreach(EntityInteractive entity in stage.getCaseEntitiesAt(target - up))
		{
			if(entity.getSubtype() == entitySubtype.CaseBlock)
			{
				elevatorDownAt = true;
			}
		}
		
		// Only the claims of cubots still trying to move count.
		foreach(EntityCubot cubot in stage.getCubots())
		{
			if(cubot != this && cubot.mTryMoving == true && cubot.mClaiming == true && Stage.isSameCell(cubot.mClaimAt, target))
			{
				movingAt = true;
				if(cubot.mImportance < minImportance)
				{
					minImportance = cubot.mImportance;
				}
			}
		}
		
		if(_claim == true)
		{
			mClaiming = true;
			mClaimAt = target;
		}
		
		Hashtable hash = new Hashtable();
		hash["groundAt"] = groundAt;
		hash["collideAt"] = collideAt;
		hash["movingAt"] = movingAt;
		hash["elevatorDownAt"] = elevatorDownAt;
		hash["isPlacedAt"] = isPlacedAt;
		hash["importance"] = mImportance;
		hash["minImportance"] = minImportance;
		return hash;
	}
}
