/*
 * Animates a floating score label: Start gives its TextMesh the small font and matching material,
 * and each frame grows it, moves it up and fades it until it destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ScoreUp : MonoBehaviour {
    public ScoreUp() {
		
    }

	public virtual void Start() {
		var textMesh = (TextMesh)transform.GetComponent("TextMesh");
		textMesh.font = FontsManager.fonts[FontsManager.FONT_SMALL];
		transform.renderer.material	= FontsManager.materials[FontsManager.FONT_SMALL]; 
	}
	
	public virtual void Update() {
		// Only x and y grow, by 0.1 per second.
		transform.localScale	= transform.localScale + new Vector3(0.1f,0.1f,0.0f) * Time.deltaTime;
		var position	= transform.position;
		// Subtracting a negative moves the label up by 0.9 units per second.
		position.y	= transform.position.y - (-0.9f * Time.deltaTime);
		transform.position	= position;
		var color	= transform.renderer.material.color;
		color.a	= transform.renderer.material.color.a - (0.7f * Time.deltaTime);
		transform.renderer.material.color	= color;
		// Starting from alpha 1, this happens after about 1.43 seconds (1 / 0.7).
		if (transform.renderer.material.color.a <= 0) {
			Destroy(this.gameObject);
		}
	}
	
    public void Main() {    }
}
