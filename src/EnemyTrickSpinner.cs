/*
 * A spinning enemy that breaks only when the ball touches its own collider; contacts on other
 * colliders in its hierarchy play a deflect sound instead. A break zeroes the ball's strength,
 * explodes in the EnemyBase colour, awards points outside boss run mode and notifies the
 * LevelDirector. FixedUpdate lets it spin only about z, removes it beyond 200 either side on
 * either axis and clamps x to the range -65 to 65.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTrickSpinner : MonoBehaviour
{
	public AudioClip sndDetonate;
	public AudioClip sndDeflect;
	private EnemyBase enemyBase;
	private int pointValue;
	public EnemyTrickSpinner()
	{
		pointValue=50;
	}

	public virtual void  Start()
	{
		// The cached EnemyBase supplies the explosion colour and is destroyed together with the
		// children's.
		enemyBase=(EnemyBase)GetComponent("EnemyBase");
	}

	private void  Detonate(GameObject ballObject)
	{
		GameObject playerObject;
		Player player;
		ExplosionDirector.Create(ExplosionType.Box,transform.position,enemyBase.vectorColor);
		SFXDirector.PlayWithRandomPitch(sndDetonate,transform.position*0.02f,1f);
		if(!ConfigurationDirector.InBossRunMode())
		{
			playerObject=GameObject.Find("Player");
			player=(Player)playerObject.GetComponent("Player");
			player.AddScoreAnimated(null,pointValue,transform.position,Color.white,0.4f);
		}
		LevelDirector.Get().OnDetonation();
		InternalDestroy();
	}

	private void  InternalDestroy()
	{
		EnemyBase childEnemyBase;
		// Only EnemyBase.DestroyEnemy is called, on this object and on each child that has one;
		// this method calls no Destroy on the game object.
		enemyBase.DestroyEnemy();
		foreach(Transform child in transform)
		{
			childEnemyBase=(EnemyBase)child.GetComponent("EnemyBase");
			if(null!=childEnemyBase)
			{
				childEnemyBase.DestroyEnemy();
			}
		}
	}

	private void  HandleBallCollision(GameObject ballObject, Vector3 contactPoint)
	{
		Ball ball;
		ball=(Ball)ballObject.GetComponent("Ball");
		ball.SetStrength(0f);
		Detonate(ballObject);
	}

	public virtual void  OnCollisionEnter(Collision collisionInfo)
	{
		ContactPoint contactPoint;
		if(collisionInfo.gameObject.tag=="Ball")
		{
			if(collisionInfo.contacts.Length>0)
			{
				contactPoint=collisionInfo.contacts[0];
				// Matching the contact collider's name to this object's name tells a hit on the
				// body apart from one on a child collider.
				if((string.Compare(contactPoint.thisCollider.name,transform.name))==0)
				{
					HandleBallCollision(collisionInfo.gameObject,collisionInfo.contacts[0].point);
				}
				else
				{
					SFXDirector.PlayWithRandomPitch(sndDeflect,transform.position*0.02f,0.5f);
				}
			}
		}
	}

	public virtual void  FixedUpdate()
	{
		Vector3 angularVelocity;
		Vector3 position;
		angularVelocity=rigidbody.angularVelocity;
		// Only the x and y spin are zeroed, so any spin about z carries on as physics leaves it.
		angularVelocity.x=0;
		angularVelocity.y=0;
		rigidbody.angularVelocity=angularVelocity;
		if(transform.position.x<-200||(transform.position.x>200||(transform.position.y<-200||transform.position.y>200)))
		{
			InternalDestroy();
			return;
		}
		if(transform.position.x<-65)
		{
			position=transform.position;
			position.x=-65;
			transform.position=position;
		}
		else
		{
			if(transform.position.x>65)
			{
				position=transform.position;
				position.x=65;
				transform.position=position;
			}
		}
	}

	public virtual void  Main()
	{
	}
}
