using UnityEngine;

/// <summary>
/// A cell of the floor: plain ground, or a goal waiting for the cubot of its colour. A cubot
/// stands on a case at its own cell; cases never collide.
/// </summary>
[System.Serializable]
public class EntityCase : EntityInteractive
{
	public EntityCase(GameObject _gameObject, entitySubtype _subtype, colorType _color) : base(_gameObject, _color, false)
	{
		mType = entityType.Case;
		mSubtype = _subtype;
	}
}
