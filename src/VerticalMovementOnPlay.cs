/*
 * Lowers its object along y by speed units per second, only on frames where Simulator reports
 * STATE_PLAYING, so it halts in every other state.
 */
using UnityEngine;
using System;

[Serializable]
public class VerticalMovementOnPlay : MonoBehaviour
{
	public float speed = 0.3f;
	[NonSerialized]
	public bool allowMovement = true;
		
	private Transform thisTransform;
	
	
	public virtual void  Start ()
	{
		allowMovement = true;
		thisTransform = transform;
	}
	
	public virtual void  Update ()
	{
		if (Simulator.IsPlaying())
		{
			Vector3 position = thisTransform.position;
		    position.y = position.y - speed*Time.deltaTime;
			thisTransform.position = position;
		}
	}
	
	public virtual void  Main () {}
}
