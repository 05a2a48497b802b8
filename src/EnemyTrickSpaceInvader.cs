/*
 * An enemy made of three child parts that drifts along x at xvel and destroys itself beyond 50
 * either side. Start gives all three parts one random colour-cycle frequency with phase offsets 0,
 * 0.8 and 1.6, so the colour ripples across them. A ball touching any part reports through
 * HandleCollision, which awards points and then runs DoDestroy.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTrickSpaceInvader : MonoBehaviour
{
	public float xvel;
	public int pointValue;
	public AudioClip sndDetonate;
	private bool isDestroyed;
	public EnemyTrickSpaceInvader()
	{
		pointValue=1000;
	}

	private void  PrepChild(string childName, Vector3 v, float off)
	{
		EnemyBase eb;
		Transform child;
		child=transform.Find(childName);
		eb=(EnemyBase)child.GetComponent("EnemyBase");
		eb.colorCycleFreq=v;
		eb.colorCycleOffset=new Vector3(off,off,off);
	}

	public virtual void  Start()
	{
		Vector3 cycleFreq;
		float offset;
		// Each channel frequency falls between 0.5 and 4.5 cycles.
		cycleFreq.x=0.5f+UnityEngine.Random.value*4f;
		cycleFreq.y=0.5f+UnityEngine.Random.value*4f;
		cycleFreq.z=0.5f+UnityEngine.Random.value*4f;
		offset=0;
		PrepChild("Right",cycleFreq,offset);
		offset+=0.8f;
		PrepChild("Middle",cycleFreq,offset);
		offset+=0.8f;
		PrepChild("Left",cycleFreq,offset);
		offset+=0.8f;
	}

	public virtual void  Update()
	{
		Vector3 position;
		position=transform.position;
		position.x+=Time.deltaTime*xvel;
		transform.position=position;
	}

	public virtual void  FixedUpdate()
	{
		// Drifting out of range still shows the explosion but gives no score.
		if(transform.position.x<-50||transform.position.x>50)
		{
			DoDestroy();
			return;
		}
	}

	public virtual void  DoDestroy()
	{
		// The flag is set before children are destroyed, so any later HandleCollision call returns
		// without paying again.
		isDestroyed=true;
		ExplosionDirector.Create(ExplosionType.Box,gameObject.transform.position,Color.white);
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

	public virtual void  HandleCollision()
	{
		GameObject playerObject;
		Player player;
		// A part hit after another, before the destroy takes effect, pays nothing.
		if(isDestroyed)
		{
			return;
		}
		SFXDirector.PlayWithRandomPitch(sndDetonate,transform.position*0.02f,1f);
		playerObject=GameObject.Find("Player");
		player=(Player)playerObject.GetComponent("Player");
		player.AddScoreAnimated(null,pointValue,transform.position,Color.white,0.4f);
		DoDestroy();
	}

	public virtual void  Main()
	{
	}
}
