/*
 * Drives a GUITexture button that slides between a start point and a target point and reports
 * mouse presses. Callers run one Initialize overload, then ButtonEnter or ButtonExit to pick a
 * direction. Update eases the pixel inset toward that end each frame, and IsOnTarget reports
 * arrival. CheckHitTexture highlights the texture for 0.1 seconds when it sees a held press.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonCustomized : MonoBehaviour
{
	private Vector2 initLocation;
	private Vector2 finalLocation;
	private int BUTTON_STAY;
	private int BUTTON_ENTER = 1;
	private int BUTTON_EXIT = 2;
	public Color hilightedColor = new Color(1, 1, 1, 1);
	public Color normalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	private GUITexture gui;
	private bool wasPushed;
	private int state;
	private float speedInOut = 0.09f;
	private float offset;
	private bool onTarget;

	public virtual void Initialize(Texture _texture)
	{
		guiTexture.texture = _texture;
		guiTexture.color = normalColor;
		onTarget = true;
		state = BUTTON_STAY;
	}

	/// <summary>
	/// Both points go through CustomTools, so fractions between -1 and 1 become offsets of the
	/// fraction times 1000 pixels from the right or top screen edge. The button then starts at the
	/// converted start point.
	/// </summary>
	public virtual void Initialize(Texture _texture, Vector2 _initLocation, Vector2 _finalLocation)
	{
		Initialize(_texture);
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
		initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
		finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
		finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);
		Rect inset = guiTexture.pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		guiTexture.pixelInset = inset;
	}

	public virtual void Update()
	{
		Vector2 currentLocation = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);
		// Each frame lerps from the current spot by offset, which grows 0.09 per frame, so motion
		// eases out. onTarget turns true only on exact arrival, which also zeroes offset. A
		// direction change mid-slide keeps the accumulated offset.
		if (state == BUTTON_ENTER) {
			if (currentLocation != finalLocation) {
				Vector2 auxVect = Math.Vector2Lerp(currentLocation, finalLocation, offset);
				Rect inset = guiTexture.pixelInset;
				inset.x = auxVect.x;
				inset.y = auxVect.y;
				guiTexture.pixelInset = inset;
				offset += speedInOut;
				onTarget = false;
			} else {
				onTarget = true;
				offset = 0;
			}
		} else if (state == BUTTON_EXIT) {
			if (currentLocation != initLocation) {
				Vector2 auxVect = Math.Vector2Lerp(currentLocation, initLocation, offset);
				Rect inset = guiTexture.pixelInset;
				inset.x = auxVect.x;
				inset.y = auxVect.y;
				guiTexture.pixelInset = inset;
				offset += speedInOut;
				onTarget = false;
			} else {
				onTarget = true;
				offset = 0;
			}
		}
	}

	public virtual bool CheckHitTexture()
	{
		// Returns true only while the left button is held after its first frame. The frame of the
		// press itself falls into the empty branch and returns false.
		if (guiTexture.HitTest(Input.mousePosition)) {
			if (Input.GetMouseButtonDown(0)) {
			} else if (Input.GetMouseButton(0)) {
				guiTexture.color = hilightedColor;
				wasPushed = true;
				Invoke("ResetTexture", 0.1f);
				
				return true;
			}
		} 
		
		return false;
	}

	public virtual void ButtonEnter()
	{
		state = BUTTON_ENTER;
	}

	public virtual void ButtonExit()
	{
		state = BUTTON_EXIT;
	}

	public virtual bool IsOnTarget()
	{
		return onTarget;
	}

	/// <summary>
	/// Unlike Initialize, these points skip CustomTools and are used as raw pixels.
	/// </summary>
	public virtual void SetLocation(Vector2 _initLocation, Vector2 _finalLocation)
	{
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		Rect inset = guiTexture.pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		guiTexture.pixelInset = inset;
	}

	public virtual float GeTextureWidth()
	{
		return guiTexture.texture.width;
	}

	public virtual float GetTextureHeight()
	{
		return guiTexture.texture.height;
	}

	public virtual float GetWidth()
	{
		return guiTexture.pixelInset.width;
	}

	public virtual float GetHeight()
	{
		return guiTexture.pixelInset.height;
	}

	public virtual void ResetTexture()
	{
		guiTexture.color = normalColor;
	}
}
