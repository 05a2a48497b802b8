/*
 * An enemy that fires a pair of bullets in opposite directions along its up axis on a repeating
 * timer, spins at a fixed rate and is held within a horizontal band. When a ball hit exhausts its
 * hitpoints, Detonate zeroes the ball's strength, awards points through the Player object and
 * notifies the LevelDirector. It then destroys the child enemies and itself.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTrickShooter : MonoBehaviour
{
	public GameObject bulletPrefab;
	public float initialDelay;
	public float delay;
	public AudioClip sndFire;
	public AudioClip sndDetonate;
	private int pointValue;
	private int hitpoints;
	public EnemyTrickShooter()
	{
		initialDelay=1f;
		delay=0.7f;
		pointValue=100;
		hitpoints=1;
	}

	public virtual void  ShootTimeElapsed()
	{
		GameObject bullet;
		// Each bullet spawns 15 units from the centre, one ahead and one behind along up, and is
		// pushed outward with a force of 4000.
		bullet=(GameObject)Instantiate(bulletPrefab,gameObject.transform.position+transform.up*15f,Quaternion.identity);
		bullet.rigidbody.AddForce(transform.up*4000f);
		bullet=(GameObject)Instantiate(bulletPrefab,gameObject.transform.position-transform.up*15f,Quaternion.identity);
		bullet.rigidbody.AddForce(-transform.up*4000f);
		SFXDirector.PlayWithRandomPitch(sndFire,transform.position*0.02f,0.2f);
	}

	public virtual void  Detonate()
	{
		ExplosionDirector.Create(ExplosionType.Box,gameObject.transform.position,new Color(1f,0.8196079f,0f,1f));
		SFXDirector.PlayWithRandomPitch(sndDetonate,transform.position*0.02f,1f);
		GameObject playerObject;
		Player player;
		playerObject=GameObject.Find("Player");
		// The Player and LevelDirector objects are both looked up by name at detonation time.
		player=(Player)playerObject.GetComponent("Player");
		player.AddScoreAnimated(null,pointValue,transform.position,new Color(1f,0.8196079f,0f,1f),0.4f);
		GameObject ldirObject;
		LevelDirector ldir;
		ldirObject=GameObject.Find("LevelDirector");
		ldir=(LevelDirector)ldirObject.GetComponent("LevelDirector");
		ldir.OnDetonation();
		InternalDestroy();
	}

	private void  InternalDestroy()
	{
		EnemyBase enemyBase;
		foreach(Transform child in transform)
		{
			enemyBase=(EnemyBase)child.GetComponent("EnemyBase");
			if(null!=enemyBase)
			{
				enemyBase.DestroyEnemy();
			}
		}
		Destroy(gameObject);
	}

	private void  HandleBallCollision(GameObject ballObject, Vector3 contactPoint)
	{
		Ball ball;
		ball=(Ball)ballObject.GetComponent("Ball");
		ball.SetStrength(0f);
		Detonate();
	}

	public virtual void  OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag=="Ball")
		{
			// Hitpoints start at 1, so the first ball hit detonates it; with a higher value, each
			// earlier hit only shows a radiant explosion.
			if(0>=(hitpoints-=1))
			{
				HandleBallCollision(collisionInfo.gameObject,collisionInfo.contacts[0].point);
			}
			else
			{
				ExplosionDirector.Create(ExplosionType.Radiant,gameObject.transform.position,new Color(1f,0.8196079f,0f,1f));
			}
		}
	}

	public virtual void  FixedUpdate()
	{
		Vector3 angularVelocity;
		Vector3 position;
		angularVelocity=rigidbody.angularVelocity;
		angularVelocity.x=0;
		angularVelocity.y=0;
		// Every physics step resets the spin to one radian per second about z, so collisions
		// cannot change its turning.
		angularVelocity.z=1;
		rigidbody.angularVelocity=angularVelocity;
		// Beyond 200 in either direction on either axis, it is removed along with its children and
		// gives no score.
		if(transform.position.x<-200||(transform.position.x>200||(transform.position.y<-200||transform.position.y>200)))
		{
			InternalDestroy();
			return;
		}
		// X is clamped to the range -65 to 65, while Y stays free.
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
		// The first shot comes after initialDelay and then one every delay seconds, 1 and 0.7 by
		// default.
		InvokeRepeating("ShootTimeElapsed",initialDelay,delay);
	}
}
