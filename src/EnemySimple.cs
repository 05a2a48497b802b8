/*
 * Its only behaviour is destroying its whole object on DestroyEnemy.
 */
using UnityEngine;

public class EnemySimple : MonoBehaviour
{
	public void DestroyEnemy()
	{
		Destroy(gameObject);
	}
}
