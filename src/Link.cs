/*
 * Moves one link straight down at a fixed speed while the simulation is playing, Gibson is alive,
 * time is not over and the link's own allowMovement flag is set.
 */
using UnityEngine;

[System.Serializable]
public class Link : MonoBehaviour {

	public bool		allowMovement;
	public float	speed;
	
	private Transform thisTransform;
	
	public Link() {
		speed = 0.3f;
	}
	
	public virtual void Start() {
		allowMovement	= true;
		thisTransform	= transform;
		// Start overrides the constructor's 0.3, so the link falls 1.5 units per second.
		speed			=  1.5f;
		speed = -speed;
	}
	
	
	public virtual void Update() {
		if (Simulator.IsPlaying() && Gibson.alive && !Simulator.timeOver && allowMovement) {
			var position	= thisTransform.position;
			// Scaling by deltaTime keeps the fall rate per second the same at any frame rate.
			position.y		+= speed * Time.deltaTime;
			thisTransform.position = position;
		}
	}
	
	public void Main() {}
}
