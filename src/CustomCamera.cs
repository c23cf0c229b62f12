/*
 * When Config.LITE_VERSION is set, lowers the camera half a unit once at start.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomCamera : MonoBehaviour
{

	public virtual void Start()
	{
		if (Config.LITE_VERSION) {
			Vector3 position = transform.position;
			position.y -= 0.5f;
			transform.position = position;
		}
	}
}
