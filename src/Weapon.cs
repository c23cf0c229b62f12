/*
 * On each Fire1 press, casts a ray from the main camera through the pointer against the
 * screen-plane layer and, on a hit, spawns a projectile aimed at that point.
 */
using UnityEngine;
using System;

[Serializable]
public class Weapon : MonoBehaviour
{	
	public Transform projectilePrefab;
	private Transform thisTransform;
	
	public virtual void  Start ()
	{
		thisTransform = transform;	
	}
	
	public virtual void  Update ()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			var hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // 1 << 8 gives the mask 256, so only the screen-plane layer can be hit.
            if(Physics.Raycast (ray, out hit, float.PositiveInfinity, 1 << Simulator.LAYER_SCREEN_PLANE))
			   Shoot(hit.point);
		}
	}
	
	public virtual void  Shoot ( Vector3 targetPos)
	{	
		// The aim point's z is set to -1 before the projectile turns toward it.
		targetPos = new Vector3(targetPos.x, targetPos.y, -1);
		Transform projectile = (Transform) Instantiate( projectilePrefab, thisTransform.position, Quaternion.identity );
		projectile.transform.LookAt( targetPos );		
		((Projectile) projectile.GetComponent("Projectile")).SetImpulse();    
	}
	
	public virtual void  Main () {}
}
