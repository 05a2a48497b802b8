/*
 * A turret bullet that, on any collision, plays a detonate sound, explodes in its material colour
 * and removes itself, and that silently removes itself once it leaves the range -60 to 60 in x or
 * -200 to 100 in y.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTurretBullet : MonoBehaviour
{
	public AudioClip sndDetonate;
	public int turretID;
	public EnemyTurretBullet()
	{
	}

	public virtual void  OnCollisionEnter(Collision collisionInfo)
	{
		SFXDirector.PlayWithRandomPitch(sndDetonate,transform.position*0.02f,0.18f);
		ExplosionDirector.Create(ExplosionType.Radiant,transform.position,renderer.material.color);
		Destroy(gameObject);
	}

	public virtual void  FixedUpdate()
	{
		if(transform.position.x<-60||(transform.position.x>60||(transform.position.y<-200||transform.position.y>100)))
		{
			Destroy(gameObject);
			return;
		}
	}

	public virtual void  Main()
	{
	}
}
