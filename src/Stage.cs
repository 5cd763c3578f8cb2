using UnityEngine;
using System.Collections;

/// <summary>
/// The level's board: builds its entities from the ground rows, runs them every frame and answers
/// what stands at a cell. Row 0 is the far row: of n rows, row r lies at z = n-1-r; column c lies at
/// x = c; everything starts at y = 0.
/// </summary>
[System.Serializable]
public class Stage
{
	// Cases first, then cubots, each in row order: a block that moves in a frame is seen by the
	// cubots in that same frame.
	protected ArrayList mEntities;
	
	/// <summary>
	/// Ground characters: '.' nothing, '#' ground, 'r'/'p' a goal for the red/purple cubot, 'b' a
	/// block of no colour, 'R'/'P' a red/purple cubot standing on ground.
	/// </summary>
	public Stage(string[] _ground)
	{
		mEntities = new ArrayList();
		
		int rows = _ground.Length;
		
		for(int row = 0; row < rows; row++)
		{
			for(int column = 0; column < _ground[row].Length; column++)
			{
				Vector3 position = new Vector3(column, 0, rows - 1 - row);
				
				switch(_ground[row][column])
				{
					case '#':
					case 'R':
					case 'P':
						mEntities.Add(new EntityCase(createGameObject("Case", position), entitySubtype.CaseGround, colorType.None));
						break;
					
					case 'r':
						mEntities.Add(new EntityCase(createGameObject("CaseGoalRed", position), entitySubtype.CaseGoal, colorType.Red));
						break;
					
					case 'p':
						mEntities.Add(new EntityCase(createGameObject("CaseGoalPurple", position), entitySubtype.CaseGoal, colorType.Purple));
						break;
					
					case 'b':
						mEntities.Add(new EntityCaseBlock(createGameObject("CaseBlock", position), colorType.None));
						break;
				}
			}
		}
		
		for(int row = 0; row < rows; row++)
		{
			for(int column = 0; column < _ground[row].Length; column++)
			{
				Vector3 position = new Vector3(column, 0, rows - 1 - row);
				
				switch(_ground[row][column])
				{
					case 'R':
						mEntities.Add(new EntityCubotRed(createCubotGameObject("CubotRed", position)));
						break;
					
					case 'P':
						mEntities.Add(new EntityCubotPurple(createCubotGameObject("CubotPurple", position)));
						break;
				}
			}
		}
	}
	
	protected GameObject createGameObject(string _name, Vector3 _position)
	{
		GameObject gameObject = new GameObject(_name);
		gameObject.transform.position = _position;
		return gameObject;
	}
	
	/// <summary>
	/// A cubot carries its animations and a renderer, and blinks as the level opens.
	/// </summary>
	protected GameObject createCubotGameObject(string _name, Vector3 _position)
	{
		GameObject gameObject = createGameObject(_name, _position);
		gameObject.AddComponent(typeof(Animation));
		gameObject.AddComponent(typeof(Renderer));
		gameObject.AddComponent("BlinkOutline");
		return gameObject;
	}
	
	// Update is called once per frame, by the Game
	public void update()
	{
		// A copy: a cubot that falls too far leaves the list during its update.
		ArrayList entities = new ArrayList(mEntities);
		foreach(Entity entity in entities)
		{
			if(mEntities.Contains(entity))
			{
				entity.update();
			}
		}
	}
	
	public void removeEntity(Entity _entity)
	{
		mEntities.Remove(_entity);
	}
	
	/// <summary>
	/// The cubots still on the stage.
	/// </summary>
	public ArrayList getCubots()
	{
		ArrayList array = new ArrayList();
		foreach(Entity entity in mEntities)
		{
			if(entity.getType() == entityType.Cubot)
			{
				array.Add(entity);
			}
		}
		return array;
	}
	
	/// <summary>
	/// True when no cubot is trying to move, moving or animating and no block waits to rise or fall.
	/// </summary>
	public bool isIdle()
	{
		foreach(Entity entity in mEntities)
		{
			EntityCubot cubot = entity as EntityCubot;
			if(cubot != null && (cubot.mMove != moveType.Wait || cubot.mTryMoving || cubot.mMoving || cubot.mAnimating))
			{
				return false;
			}
			
			EntityCaseBlock block = entity as EntityCaseBlock;
			if(block != null && block.mActivating)
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// The entities other than cases at that cell.
	/// </summary>
	public ArrayList getInteractiveEntitiesAt(Vector3 _position)
	{
		ArrayList array = new ArrayList();
		foreach(Entity entity in mEntities)
		{
			if(entity.getType() != entityType.Case && isSameCell(entity.getPosition(), _position))
			{
				array.Add(entity);
			}
		}
		return array;
	}
	
	/// <summary>
	/// The cases at that cell.
	/// </summary>
	public ArrayList getCaseEntitiesAt(Vector3 _position)
	{
		ArrayList array = new ArrayList();
		foreach(Entity entity in mEntities)
		{
			if(entity.getType() == entityType.Case && isSameCell(entity.getPosition(), _position))
			{
				array.Add(entity);
			}
		}
		return array;
	}
	
	public static bool isSameCell(Vector3 _a, Vector3 _b)
	{
		return Mathf.RoundToInt(_a.x) == Mathf.RoundToInt(_b.x) &&
			   Mathf.RoundToInt(_a.y) == Mathf.RoundToInt(_b.y) &&
			   Mathf.RoundToInt(_a.z) == Mathf.RoundToInt(_b.z);
	}
}
