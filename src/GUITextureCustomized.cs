using UnityEngine;

[System.Serializable]
public class GUITextureCustomized : GUITextureControl
{
	private bool onFadeOn;
	private bool onFadeOff;
	
	public void Initialize(Texture _texture)
	{
		guiTexture.texture = _texture;
	}
	
	public void SetArea(Rect _area)
	{
		guiTexture.pixelInset = _area;
	}
	
	/*
	 * A call starts the fade; Update carries it on with GUITextureControl's step until it is done.
	 */
	
	public new void FadeOn()
	{
		onFadeOn = true;
		onFadeOff = false;
	}
	
	public new void FadeOff()
	{
		onFadeOff = true;
		onFadeOn = false;
	}
	
	public bool IsFadeFinished()
	{
		return !onFadeOn && !onFadeOff;
	}
	
	public void Update()
	{
		// The step after the target is reached resets the shared offset and ends the fade.
		if(onFadeOn)
		{
			if(IsFadeOnCompleted())
				onFadeOn = false;
			base.FadeOn();
		} else if(onFadeOff) {
			if(IsFadeOffCompleted())
				onFadeOff = false;
			base.FadeOff();
		}
	}
}
