/*
 * Spins continuously and pulls balls and enemies toward itself with an inverse-square force scaled
 * by localScale.x. A non-stationary instance picks a random diagonal velocity in Start, grows over
 * its first second, shrinks over its last, bounces inside fixed x and y limits and destroys itself
 * after lifeTime. A stationary one only spins and pulls. Because force follows scale, the grow and
 * shrink animation also ramps the pull up and down.
 */
using UnityEngine;

public class BlackHole : MonoBehaviour {
    public float targetScale = 15.0f;
    public float lifeTime = 10.0f;
    public bool stationary;
    public bool affectGravity = true;
    public float speed = 20.0f;
    public bool initialVelAlwaysNegative;

    private Transform xform;
    private float rotX;
    private Vector3 vel;
    private float tExist;
    
    /// <summary>
    /// Only non-stationary instances read targetScale, and the new value applies from the next
    /// Update.
    /// </summary>
    public void SetTargetScale(float value) {
        targetScale = value;
    }

    // Use this for initialization
    void Start () {
        xform = transform;
        
        if (!stationary) {
            // Each axis gets ±speed independently, so the object always moves diagonally at about
            // 1.41 times speed.
            if (Random.value > 0.5f)
                vel.x = -speed;
            else
                vel.x = speed;
            
            if (initialVelAlwaysNegative)
                vel.y = -speed;
            else {
                if (Random.value > 0.5f)
                    vel.y = -speed;
                else
                    vel.y = speed;
            }
            
            vel.z = 0.0f;
            
            tExist = 0.0f;
            // Update replaces this full scale during the first second.
            xform.localScale = new Vector3(targetScale, 1.0f, targetScale);
        }
	}
	
	// Update is called once per frame
	void Update () {
        tExist += Time.deltaTime;
        
        if (!stationary) {
            if (tExist > lifeTime) {
                Destroy(gameObject);
            }
            else if (tExist < 1.0f) {
                // With the default target of 15, the scale at tExist 0.5 is 15·sin(π/4), about
                // 10.6.
                xform.localScale = new Vector3(targetScale * Mathf.Sin(tExist * Mathf.PI * 0.5f), xform.localScale.y, targetScale * Mathf.Sin(tExist * Mathf.PI * 0.5f));
            }
            else if (tExist > lifeTime - 1.0f) {
                // t is the time remaining, so shrinking mirrors growth: with lifeTime 10, tExist
                // 9.5 also gives about 10.6.
                float t = lifeTime - tExist;
                xform.localScale = new Vector3(targetScale * Mathf.Sin(t * Mathf.PI * 0.5f), xform.localScale.y, targetScale * Mathf.Sin(t * Mathf.PI * 0.5f));
            }
            else {
                xform.localScale = new Vector3(targetScale, xform.localScale.y, targetScale);
            }
            
            xform.position = xform.position + Time.deltaTime * vel;
            
            // The x limits of ±65 are tested against localScale.x, and the y limits of 94 and −58
            // against localScale.z. Each clamp places the object one or two units back inside so
            // the reversed velocity is not flipped again on the next frame.
            if (xform.position.x - xform.localScale.x < -65.0f) {
                xform.position = new Vector3(-64.0f + xform.localScale.x, xform.position.y, xform.position.z);
                vel.x = -vel.x;
            }
            else if (xform.position.x + xform.localScale.x > 65.0f) {
                xform.position = new Vector3(64.0f - xform.localScale.x, xform.position.y, xform.position.z);
                vel.x = -vel.x;
            }
            
            if (xform.position.y + xform.localScale.z > 94.0f) {
                xform.position = new Vector3(xform.position.x, 92.0f - xform.localScale.z, xform.position.z);
                vel.y = -vel.y;
            }
            else if (xform.position.y - xform.localScale.z < -58.0f) {
                xform.position = new Vector3(xform.position.x, -56.0f + xform.localScale.z, xform.position.z);
                vel.y = -vel.y;
            }
        }
        
        // rotX grows by 150 degrees per second and is never wrapped.
        rotX += Time.deltaTime * 150.0f;
        
        xform.localEulerAngles = new Vector3(rotX, 270.0f, 90.0f);
	}
    
    void FixedUpdate()
    {
        if (affectGravity) {
	        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
	        
		    foreach (GameObject g in balls) {
		        Transform gTransform = g.transform;
		        // Balls at x 59 or beyond feel no pull.
		        if (gTransform.position.x < 59.0f) {
		            float distance = Vector3.Distance(gTransform.position, xform.position);
		            Vector3 directionToBlackhole = Vector3.Normalize(xform.position - gTransform.position);
		            // Clamping the distance to 0.5 caps the force at four times its value at
		            // distance 1.
		            if (distance < 0.5f)
		                distance = 0.5f;
		            // For example, scale 15 at distance 2 gives a force of 15·BlackHoleStrength/4
		            // toward the centre.
		            g.rigidbody.AddForce(directionToBlackhole * xform.localScale.x * PinballPhysics.BlackHoleStrength / (distance * distance));
		        }
		    }
	
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            foreach(GameObject g in enemies) {
                float distance = Vector3.Distance(g.transform.position, transform.position);
                Vector3 directionToBlackhole = Vector3.Normalize(transform.position - g.transform.position);
                if (distance < 1.0f)
                    distance = 1.0f;
                // Enemies use a fixed strength of 400 with a minimum distance of 1, and those
                // without a rigidbody are skipped.
                if (null != g.rigidbody) {
                    g.rigidbody.AddForce(directionToBlackhole * transform.localScale.x * 400.0f / (distance * distance));
                }
            }
        }
    }
}
