/*
 * Shows a GUIText string, either from TextLibrary by id or as a literal, and hides or shows it by
 * activating or deactivating the whole game object.
 */
using UnityEngine;

[System.Serializable]
public class GUITextControl : MonoBehaviour 
{
	public int textID;
	public bool visble;
	
	/**
	 * Initialize
	 */
	 
	public void Initialize()
	{
		// TextLibrary is initialized before GetString is called with textID.
		TextLibrary.Initialize();
		if(visble)
			Visible();
		else
			Invisible();
		guiText.text = TextLibrary.GetString(textID);
	}
	
	/**
	 * "Public" methods
	 */

	public void Visible()
	{
		gameObject.active = true;
	}
	
	public void Invisible()
	{
		gameObject.active = false;
	}
	
	public void SetText(int _textId)
	{
		guiText.text = TextLibrary.GetString(_textId);
	}
	
	public void SetText(string _text)
	{
		guiText.text = _text;
	}
	
	public void SetFont(Font _font)
	{
		guiText.font = _font;
	}
	
}
