/*
 * Moves a shot by a single forward impulse and removes it after a count of frames or when it hits
 * anything not tagged DynamicPlatform, leaving an explosion effect at its position.
 */
using UnityEngine;

[System.Serializable]
public class Projectile : MonoBehaviour {

	public GameObject effectExplosion;
	private float shotVelocity;
	private float timeLife;
	
	public Projectile() {
	}
	
	public virtual void Start() {
		shotVelocity = 300;
		timeLife	 = 10000;
	}
	
	public virtual void Update() {
		// timeLife counts Update calls, not seconds; the post-decrement destroys the object on the
		// frame it is read at 0 or below.
		if(timeLife-- <= 0) Destroy(this.gameObject);
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		// Hits on objects tagged DynamicPlatform are ignored and the shot keeps flying.
		if (collision.gameObject.tag != "DynamicPlatform") {
			Instantiate(effectExplosion, transform.position, transform.rotation);
			Destroy(this.gameObject);
		}
	}
	
	public virtual void SetImpulse() {
		shotVelocity = 1000;
		timeLife	 = 100;
		// One impulse at launch: the speed is shotVelocity over the rigidbody's mass at any frame rate.
		gameObject.rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * shotVelocity, ForceMode.Impulse);
	}
	
	public void Main() {}
}
