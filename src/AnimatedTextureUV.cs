/*
 * Plays a sprite-sheet animation by moving the main texture offset across a grid of
 * uvAnimationTileX by uvAnimationTileY frames, picked from elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10;
	private Vector2 offset = new Vector2(0, 0);

	public virtual void Update()
	{
		int index = (int) (Time.time*framesPerSecond);
		// Wraps at the tile count, so 24 tiles at 10 fps loop every 2.4 seconds.
		index %= uvAnimationTileX*uvAnimationTileY;
        
		Vector2 size = new Vector2(1/(float) uvAnimationTileX, 1/(float) uvAnimationTileY);
		int uIndex = index%uvAnimationTileX;
		int vIndex = index/uvAnimationTileX;
        
		Vector2 offset = new Vector2(uIndex*size.x, 1-size.y-vIndex*size.y);

		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
	}
}
