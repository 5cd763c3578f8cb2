using UnityEngine;
using System.Collections;

/// <summary>
/// A block: a case that a cubot passing over it (and of its colour, unless it has none) activates.
/// A lowered block then rises one cell, collides, and lifts a cubot standing on it; a raised block
/// lowers again and stops colliding, and a cubot on it rides it down.
/// </summary>
[System.Serializable]
public class EntityCaseBlock : EntityCase
{
	protected bool mRaised;
	// True from activateBlock until the block moves, at mActivateTime.
	protected internal bool mActivating;
	protected float mActivateTime;
	
	public EntityCaseBlock(GameObject _gameObject, colorType _color) : base(_gameObject, entitySubtype.CaseBlock, _color)
	{
		mRaised = false;
		mActivating = false;
		mActivateTime = 0;
	}
	
	/// <summary>
	/// The block rises (or lowers, when raised) once _delay seconds have passed.
	/// </summary>
	public void activateBlock(float _delay)
	{
		// A second activation while one waits changes nothing.
		if(mActivating == false)
		{
			mActivating = true;
			mActivateTime = Time.time + _delay;
		}
	}
	
	// Update is called once per frame
	public override void update()
	{
		base.update();
		
		if(mActivating == true && Time.time >= mActivateTime)
		{
			mActivating = false;
			
			if(mRaised == false)
			{
				Vector3 oldPosition = getPosition();
				mGameObject.transform.position = oldPosition + new Vector3(0,1,0);
				mRaised = true;
				setCollide(true);
				
				// A cubot standing on the block goes up with it.
				ArrayList array = mGame.getStage().getInteractiveEntitiesAt(oldPosition);
				foreach(EntityInteractive entity in array)
				{
					if(entity.getType() == entityType.Cubot)
					{
						(entity as EntityCubot).move(moveType.yUp);
					}
				}
			}
			else
			{
				// A cubot left on top finds no floor but this block below and rides it down.
				mGameObject.transform.position = getPosition() - new Vector3(0,1,0);
				mRaised = false;
				setCollide(false);
			}
		}
	}
}
