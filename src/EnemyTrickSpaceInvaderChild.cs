/*
 * Passes a ball's trigger hit on one part of a space invader to the EnemyTrickSpaceInvader on its
 * parent, which handles scoring and destruction.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTrickSpaceInvaderChild : MonoBehaviour
{
	public EnemyTrickSpaceInvaderChild()
	{
	}

	public virtual void  OnTriggerEnter(Collider other)
	{
		EnemyTrickSpaceInvader spaceInvader;
		if(other.gameObject.tag=="Ball")
		{
			spaceInvader=(EnemyTrickSpaceInvader)transform.parent.GetComponent("EnemyTrickSpaceInvader");
			spaceInvader.HandleCollision();
		}
	}

	public virtual void  Main()
	{
	}
}
