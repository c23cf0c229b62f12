/*
 * Fades a GUITexture's alpha between fully opaque and fully transparent with a step that speeds
 * up, and can stretch the texture over the whole screen at start. FadeOn or FadeOff has to be
 * called repeatedly, for example once per frame, until the matching IsFade...Completed check
 * returns true. Both share offset, which grows by fadeSpeed on each call and resets to zero on the
 * call that finds the target already reached.
 */
using UnityEngine;

[System.Serializable]
public class GUITextureControl : MonoBehaviour 
{
	public float fadeSpeed = 0.0005f;
	public bool fullScreen;
 
 	private Color colorOn = new Color(1.0f, 1.0f, 1.0f, 1.0f);
 	private Color colorOff = new Color(1.0f, 1.0f, 1.0f, 0.0f);
 	private Color colorMiddle = new Color(1.0f, 1.0f, 1.0f, 0.5f);
 	
 	private float offset; 
	
	
	/*
	 * "Native" methods
	 */
 
	public void Start () 
	{
		if(fullScreen)
		{
			Vector3 position = transform.position;
			position.x = 0;
			position.y = 0;
			transform.position = position;
			
			Rect inset = guiTexture.pixelInset;
			inset.x = 0;
			inset.y = 0;
			
			inset.width = Screen.width;
			inset.height = Screen.height;
			guiTexture.pixelInset = inset;
		}
	}
	
	
	/*
	 * "Public" methods
	 */
	 
	public void FadeOn()
	{
		if(guiTexture.color.a != colorOn.a)
		{
			// The first call moves nothing because offset starts at 0; the nth call steps by (n-1)
			// * fadeSpeed * deltaTime.
			float alpha = guiTexture.color.a + offset * Time.deltaTime;
			
			Color color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
			
			// Overshoot is clamped to exactly 1, so the exact comparisons above and in
			// IsFadeOnCompleted can match.
			if(guiTexture.color.a > colorOn.a)
			{
				alpha = colorOn.a;
				Color color2 = guiTexture.color;
				color2.a = alpha;
				guiTexture.color = color2;
			}
			
			offset += fadeSpeed;
		}else{
			offset = 0;
		}
	}
	
	public void FadeOff()
	{
		if(guiTexture.color.a != colorOff.a)
		{
			float alpha = guiTexture.color.a - offset * Time.deltaTime;
			
			Color color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
			
			// Clamping to exactly 0 is what lets IsFadeOffCompleted, which compares exactly,
			// return true.
			if(guiTexture.color.a < colorOff.a)
			{
				alpha = colorOff.a;
				Color color2 = guiTexture.color;
				color2.a = alpha;
				guiTexture.color = color2;
			}
			
			offset += fadeSpeed;
		}else{
			offset = 0;
		}
	}
	 
	 public bool IsFadeOnCompleted()
	 {	 	
	 	return guiTexture.color.a == colorOn.a ? true : false;
	 }
	 
	 public bool IsFadeOffCompleted()
	 {
	 	return guiTexture.color.a == colorOff.a ? true : false;
	 }
	 
	 public void SetColorOn()
	 {
	 	guiTexture.color = colorOn;
	 }
	 
	 public void SetColorMiddle()
	 {
	 	guiTexture.color = colorMiddle;
	 }
	 
	 public void SetColorOff()
	 {
	 	guiTexture.color = colorOff;
	 }
}
