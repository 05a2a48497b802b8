/*
 * Holds references to the guard's emitter, flippers, joints, collider and catch zone. Activate
 * only sends EnableTimedReplay with 10 to the player component.
 */
using UnityEngine;

public class BallGuard : MonoBehaviour {
    public ParticleEmitter emitter;
    public float tRemaining;
    public Flipper leftFlipper;
    public Flipper rightFlipper;
    public HingeJoint leftJoint;
    public HingeJoint rightJoint;
    public BoxCollider col;
    public BallGuardCatch ballGuardCatch;
    public Component player;

    public void Activate() {
        player.SendMessage("EnableTimedReplay", 10);
    }
}
