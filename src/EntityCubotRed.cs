/*
 * Runs the red cubot's per-frame movement state machine on the state it shares with EntityCubot.
 * It matches the purple cubot except for mirrored direction vectors and facing angles, and
 * importance 7. Wait looks for ground, an elevator or a fall. WaitFall chains drops. yUp lifts the
 * cubot and those colliding above it. Any other state is a move request that prefers two cells,
 * settles for one, steps off ledges, or gives up after repeated tries.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class EntityCubotRed : EntityCubot
{
	public EntityCubotRed(GameObject _gameObject) : base(_gameObject, colorType.Red)
	{
		// Gives this cubot importance 7, against 6 for the purple cubot.
		mImportance = 7;
	}
		
	// Update is called once per frame
	public override void update()
	{
		base.update();
		
		// Every Wait call resets mMoveTry, mTryMoving and mFall, then checks the current cell
		// through canMoveAt with a zero offset.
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
					// An elevator descent is only requested once the running animation ends. Until
					// then the cubot remains in Wait.
					if(mAnimating == false)
					{
						mMove = moveType.yDownElevator;
						mMoving = true;
						mTryMoving = true;
					}
				}
				else
				{
					// Falling starts with mFall at 10. WaitFall takes one off before each drop.
					mMove = moveType.WaitFall;
					mFall = 10;
				}
			}
		}
		else if(mMove == moveType.WaitFall)
		{
			// Drops are paced by the animation flag, so a fall advances at most one cell per
			// finished animation.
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
			// Lifting completes in a single call with moveUpBlock and returns straight to Wait.
			mGameObject.transform.position = mGameObject.transform.position + new Vector3(0,1,0);
			mGameObject.animation.Play("moveUpBlock");
			mAnimating = true;
			mIsPlaced = false;
			mMove = moveType.Wait;
			stopMoving();
			mTryMoving = false;
			mMoveTry = 0;
			mFall = -1;
			
			// Colliding cubots now sharing the raised cell, other than this one, are sent yUp too.
			// Each does the same on its own update, so the lift passes up the column.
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
			// The counter rises before each attempt. Attempts run while it is 0–16, 17 in all, and
			// the eighteenth call cancels the move.
			if(mMoveTry <= 16)
			{
				mMoveTry ++;
		
				Vector3 vecOne = new Vector3();
				Vector3 vecTwo = new Vector3();
				string moveOne = null;
				string moveTwo = null;
	
				// Red direction table, mirrored from purple: xUp heads toward +x facing yaw 180,
				// xDown toward −x at yaw 0, zUp toward +z at yaw 90, zDown toward −z at yaw −90.
				// yDown and yDownElevator both use a single −1 y offset.
				switch(mMove)
				{
					case moveType.xUp:
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 180, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(1,0,0);
						vecTwo = new Vector3(2,0,0);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
				 
					case moveType.xDown:
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 0, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(-1,0,0);
						vecTwo = new Vector3(-2,0,0);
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
						
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, 90, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(0,0,1);
						vecTwo = new Vector3(0,0,2);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
					
					case moveType.zDown:
					
						mGameObject.transform.eulerAngles = new Vector3(mGameObject.transform.eulerAngles.x, -90, mGameObject.transform.eulerAngles.z);
						
						vecOne = new Vector3(0,0,-1);
						vecTwo = new Vector3(0,0,-2);
						moveOne = "moveOne";
						moveTwo = "moveTwo";
						break;
				}
				
				// Two-cell movement is only considered when the adjacent cell has ground and holds
				// neither a collider nor a moving entity.
				Hashtable hashOne = canMoveAt(vecOne, true);
				if(Convert.ToBoolean(hashOne["groundAt"]) && !Convert.ToBoolean(hashOne["collideAt"]) && !Convert.ToBoolean(hashOne["movingAt"]))
				{
					Hashtable hashTwo = canMoveAt(vecTwo, false);
					// The far cell must pass the same checks and have importance equal to
					// minImportance. That importance test is waived for vertical moves.
					if(Convert.ToBoolean(hashTwo["groundAt"]) && !Convert.ToBoolean(hashTwo["collideAt"]) && !Convert.ToBoolean(hashTwo["movingAt"]) &&
					   (Equals(hashTwo["importance"], hashTwo["minImportance"]) || mMove == moveType.yUp || mMove == moveType.yDown))
					{
						// For vertical moves both vectors are equal, so case-block activation is
						// skipped. Otherwise blocks in the crossed cell fire when uncolored or
						// red-matched.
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
						// The placement flag comes from the cell the cubot lands in.
						mIsPlaced = Convert.ToBoolean(hashTwo["isPlacedAt"]);
						mMove = moveType.Wait;
						stopMoving();
						mTryMoving = false;
						mMoveTry = 0;
						mFall = -1;
					} else if(Convert.ToBoolean(hashTwo["movingAt"]) == false && Equals(hashTwo["importance"], hashTwo["minImportance"]) ||
							  mMoveTry >= 8 && Equals(hashOne["importance"], hashOne["minImportance"]))
					{
						// A one-cell move is accepted when the far cell is not moving and has
						// equal importance. From the eighth try, equal importance in the near cell
						// alone is enough.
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
					// A stationary collider ahead, or an equal-importance cell after eight tries,
					// ends the request without moving.
					mMove = moveType.Wait;
					stopMoving();
					mTryMoving = false;
					mMoveTry = 0;
					mFall = -1;
				}
				else if(Convert.ToBoolean(hashOne["collideAt"]) == true && mCollideWith != null && mCollideWith.getCollideWith() == this)
				{
					// When the colliding entity is itself colliding with this cubot, both would
					// block each other, so this one stops waiting.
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
					// No ground ahead and not already falling: the cubot moves one cell with
					// moveFallOne and starts a fall with mFall 10.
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
					// A falling cubot drops one cell per pass until a ground check in the first
					// branch lands it and sets mFall to −1.
					mGameObject.transform.position = mGameObject.transform.position + vecOne;
					mGameObject.animation.Play("moveFall");
					mAnimating = true;
					mIsPlaced = false;
					mMove = moveType.WaitFall;
					stopMoving();
					mTryMoving = true;
					mMoveTry = 0;
					
					// Trace: starting at 10, the tenth WaitFall decrement leaves 0, so the tenth
					// drop without landing destroys the cubot.
					if(mFall == 0)
					{
						mMove = moveType.Wait;
						stopMoving();
						mTryMoving = false;
						
						destroy();
					}
				}
			}
			else
			{
				// The request expires after 17 unsuccessful attempts and the counters are cleared.
				mMove = moveType.Wait;
				stopMoving();
				mTryMoving = false;
				mMoveTry = 0;
				mFall = -1;
			}
		}
	}
}
