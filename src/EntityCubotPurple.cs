/*
 * Runs the purple cubot's per-frame movement state machine on the state it shares with
 * EntityCubot. Wait checks the current cell and starts an elevator descent or a fall. WaitFall
 * waits for the animation, then asks for a one-cell drop. yUp lifts the cubot and pushes up
 * colliding cubots. Every other state is a move request retried across update calls. A move tries
 * two cells, then one, or steps off a ledge into a fall, and canMoveAt's flags decide each branch.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class EntityCubotPurple : EntityCubot
{
	/// <summary>
	/// Gives this cubot importance 6; the red cubot uses 7.
	/// </summary>
	public EntityCubotPurple(GameObject _gameObject) : base(_gameObject, colorType.Purple)
	{
		mImportance = 6;
	}
		
	// Update is called once per frame
	public override void update()
	{
		base.update();
		
		// Wait clears the move counters on every call, then uses canMoveAt with a zero offset to
		// check the cubot's current cell for ground.
		if(mMove == moveType.Wait)
		{
			mMoveTry = 0;
			stopMoving();
			mTryMoving = false;
			mFall = -1;
			
			Hashtable hash = canMoveAt(Vector3.zero, true);
			if(Convert.ToBoolean(hash["groundAt"]) == false)
			{
				if(Convert.ToBoolean(hash["elevatorDownAt"]) == true)
				{
					// The elevator descent starts only after the current animation has finished.
					// Until then the cubot stays in Wait.
					if(mAnimating == false)
					{
						mMove = moveType.yDownElevator;
						mMoving = true;
						mTryMoving = true;
					}
				}
				else
				{
					// With neither ground nor an elevator, a fall begins with mFall at 10. Each
					// later WaitFall pass lowers it by one.
					mMove = moveType.WaitFall;
					mFall = 10;
				}
			}
		}
		else if(mMove == moveType.WaitFall)
		{
			// Each drop waits for the previous animation. With mFall at 10 the first drop runs at
			// 9.
			if(mAnimating == false)
			{
				mMove = moveType.yDown;
				mMoving = true;
				mTryMoving = true;
				mFall --;
			}	
		}
		else if(mMove == moveType.yUp)
		{
			// The lift happens in one call and ends in Wait, so it is never retried.
			mGameObject.transform.position = mGameObject.transform.position + new Vector3(0,1,0);
			mGameObject.animation.Play("moveUpBlock");
			mAnimating = true;
			mIsPlaced = false;
			mMove = moveType.Wait;
			stopMoving();
			mTryMoving = false;
			mMoveTry = 0;
			mFall = -1;
			
			// Every other colliding cubot now in the same cell is sent yUp as well, and each of
			// those repeats this on its own update, so the push goes up through a column.
			ArrayList array = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position);
			foreach(EntityInteractive entity in array)
			{
				if(getId() != entity.getId() && entity.getCollide() == true)
				{
					if(entity.getType() == entityType.Cubot)
					{
						(entity as EntityCubot).move(moveType.yUp);
					}
				}
			}
		}
		else if(mMove != moveType.Wait && mMove != moveType.WaitFall && mMove != moveType.yUp)
		{
			// mMoveTry is incremented before the checks, so values 0 through 16 pass. That gives
			// 17 attempts before the branch at the bottom cancels the move.
			if(mMoveTry <= 16)
			{
				mMoveTry ++;
		
				Vector3 vecOne = new Vector3();
				Vector3 vecTwo = new Vector3();
				string moveOne = null;
				string moveTwo = null;
	
				// Purple direction table: xUp steps toward −x with yaw 0, xDown toward +x with yaw
				// 180, zUp toward −z with yaw −90, zDown toward +z with yaw 90. Vertical moves use
				// the same one-cell offset for both vectors.
				switch(mMove)
				{
					case moveType.xUp:
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 0, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(-1,0,0);
						vecTwo = new Vector3(-2,0,0);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
				 
					case moveType.xDown:
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 180, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(1,0,0);
						vecTwo = new Vector3(2,0,0);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
				
					case moveType.yDown:
					
						vecOne = new Vector3(0,-1,0);
						vecTwo = new Vector3(0,-1,0);
						moveOne = "moveFallBack";
						moveTwo = "moveFallBack";
						break;
						
					case moveType.yDownElevator:
					
						vecOne = new Vector3(0,-1,0);
						vecTwo = new Vector3(0,-1,0);
						moveOne = "moveDownBlock";
						moveTwo = "moveDownBlock";
						break;
					
					case moveType.zUp:
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, -90, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(0,0,-1);
						vecTwo = new Vector3(0,0,-2);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
					
					case moveType.zDown:
					
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 90, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(0,0,1);
						vecTwo = new Vector3(0,0,2);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
				}
				
				// The first cell must have ground, no collider and no moving entity before a
				// two-cell move is even considered.
				Hashtable hashOne = canMoveAt(vecOne, true);
				if(Convert.ToBoolean(hashOne["groundAt"]) && !Convert.ToBoolean(hashOne["collideAt"]) && !Convert.ToBoolean(hashOne["movingAt"]))
				{
					Hashtable hashTwo = canMoveAt(vecTwo, false);
					// The second cell needs the same three checks, plus importance equal to
					// minImportance. Vertical moves skip the importance test.
					if(Convert.ToBoolean(hashTwo["groundAt"]) && !Convert.ToBoolean(hashTwo["collideAt"]) && !Convert.ToBoolean(hashTwo["movingAt"]) &&
					   (Equals(hashTwo["importance"], hashTwo["minImportance"]) || mMove == moveType.yUp || mMove == moveType.yDown))
					{
						// Only a real two-cell slide passes over the first cell. Case blocks there
						// are triggered when they are uncolored or match this cubot's color.
						if(vecOne != vecTwo)
						{
							ArrayList array = mGame.getStage().getCaseEntitiesAt(getPosition() + vecOne);
							foreach(EntityInteractive entity in array)
							{
								if(entity.getType() == entityType.Case && entity.getSubtype() == entitySubtype.CaseBlock)
								{
									if(entity.getColor() == colorType.None || mColor == entity.getColor())
									{
										(entity as EntityCaseBlock).activateBlock(0.25f);
									}
								}
							}
						}
						
						mGame.setIncreaseNbrMove();
						mGameObject.transform.position = mGameObject.transform.position + vecTwo;
						if(moveTwo != string.Empty)
						{
							mGameObject.animation.Play(moveTwo);
						}
						mAnimating = true;
						// mIsPlaced takes the placement flag of the destination cell.
						mIsPlaced = Convert.ToBoolean(hashTwo["isPlacedAt"]);
						mMove = moveType.Wait;
						stopMoving();
						mTryMoving = false;
						mMoveTry = 0;
						mFall = -1;
					} else if(Convert.ToBoolean(hashTwo["movingAt"]) == false && Equals(hashTwo["importance"], hashTwo["minImportance"]) ||
							  mMoveTry >= 8 && Equals(hashOne["importance"], hashOne["minImportance"]))
					{
						// Falls back to one cell when the second cell is not moving and its
						// importance equals minImportance. From the eighth attempt, the first
						// cell's importance is enough. Because && binds tighter than ||, these are
						// two separate alternatives.
						mGame.setIncreaseNbrMove();
						mGameObject.transform.position = mGameObject.transform.position + vecOne;
						if(moveOne != string.Empty)
						{
							mGameObject.animation.Play(moveOne);
						}
						mAnimating = true;
						mIsPlaced = Convert.ToBoolean(hashOne["isPlacedAt"]);
						mMove = moveType.Wait;
						stopMoving();
						mTryMoving = false;
						mMoveTry = 0;
						mFall = -1;
					}
				}
				else if((Convert.ToBoolean(hashOne["collideAt"]) == true && Convert.ToBoolean(hashOne["movingAt"]) == false) ||
						(mMoveTry >= 8 && Equals(hashOne["importance"], hashOne["minImportance"])))
				{
					// Blocked by a stationary collider, or by an equal-importance cell after eight
					// tries. The move is dropped.
					mMove = moveType.Wait;
					stopMoving();
					mTryMoving = false;
					mMoveTry = 0;
					mFall = -1;
				}
				else if(Convert.ToBoolean(hashOne["collideAt"]) == true && mCollideWith != null && mCollideWith.getCollideWith() == this)
				{
					// Two cubots colliding into each other would otherwise retry against each
					// other, so this one stops.
					mMove = moveType.Wait;
					stopMoving();
					mTryMoving = false;
					mMoveTry = 0;
					mFall = -1;
				}
				else if(!Convert.ToBoolean(hashOne["groundAt"]) && !Convert.ToBoolean(hashOne["collideAt"]) &&
						!Convert.ToBoolean(hashOne["movingAt"]) && mFall < 0 &&
						Equals(hashOne["importance"], hashOne["minImportance"]))
				{
					// No ground ahead: the cubot steps off with moveFallOne and enters WaitFall
					// with mFall 10. The mFall < 0 test keeps a cubot that is already falling out
					// of this branch.
					mGame.setIncreaseNbrMove();
					mGameObject.transform.position = mGameObject.transform.position + vecOne;
					mGameObject.animation.Play("moveFallOne");
					mAnimating = true;
					mIsPlaced = false;
					mMove = moveType.WaitFall;
					stopMoving();
					mTryMoving = true;
					mMoveTry = 0;
					mFall = 10;
				}
				else if(mFall >= 0)
				{
					// Each falling step moves one cell down. Landing is caught earlier by the
					// ground check, which resets mFall to −1.
					mGameObject.transform.position = mGameObject.transform.position + vecOne;
					mGameObject.animation.Play("moveFall");
					mAnimating = true;
					mIsPlaced = false;
					mMove = moveType.WaitFall;
					stopMoving();
					mTryMoving = true;
					mMoveTry = 0;
					
					if(mFall == 0)
					{
						// mFall reaches 0 after ten drops without landing, and the cubot is
						// destroyed on that tenth drop.
						mMove = moveType.Wait;
						stopMoving();
						mTryMoving = false;
						
						destroy();
					}
				}
			}
			else
			{
				// After 17 failed attempts the request is abandoned and the cubot returns to Wait.
				mMove = moveType.Wait;
				stopMoving();
				mTryMoving = false;
				mMoveTry = 0;
				mFall = -1;
			}
		}
	}
}
