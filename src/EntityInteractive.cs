/*
 * Entity base that records a color and a collide flag, tags itself Interactive, and exposes the
 * flag through getCollide and setCollide.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EntityInteractive : Entity
{
	protected bool mCollider;
	
	public EntityInteractive(GameObject _gameObject, colorType _color, bool _collider) : base(_gameObject)
	{
		mType = entityType.Interactive;
		mColor = _color;
		mCollider = _collider;
	}
	
	public virtual bool getCollide()
	{
		return mCollider;
	}
	
	public virtual void setCollide(bool _collider)
	{
		mCollider = _collider;
	}
}
