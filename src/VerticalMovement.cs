/*
 * Raises its object along y at speed units per second until it reaches limitY, then snaps it there
 * and stops for good.
 */
using UnityEngine;
using System;

[Serializable]
public class VerticalMovement : MonoBehaviour
{
	public float speed = 0.3f;
	public float limitY;
	[NonSerialized]
	public bool allowMovement = true;
		
	private Transform thisTransform;
	
	public virtual void  Start ()
	{
		allowMovement = true;
		thisTransform = transform;
		// Negated so the subtraction in Update adds; with 0.3, y grows by 0.3 per second.
		speed = -speed;
	}
	
	public virtual void  Update ()
	{
		// enemies - to the top
		if (allowMovement){
			Vector3 position = thisTransform.position;
			if(position.y >= limitY)
			{         
				position.y = limitY;
				thisTransform.position = position;
				allowMovement = false;	
			}
			else
			{
				position.y = position.y-speed*Time.deltaTime;
				thisTransform.position = position;
			}				
		}
	}
	
	public virtual void  Main () {}
}
