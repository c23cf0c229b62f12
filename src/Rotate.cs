/*
 * Spins the object about the world up axis at 50 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {
    public Rotate() {
		
    }

	public virtual void Update() {
		transform.Rotate(Vector3.up * Time.deltaTime * 50, Space.World);
	}
	
    public void Main() {    }
}
