/*
 * Picks one font and material set by screen width when the component wakes, and exposes it through
 * static arrays indexed by the FONT_ size constants. Awake copies the chosen tier into the statics
 * and nulls every inspector array, dropping references to the unused tiers. GetFont reads the
 * static array, so it cannot be used until an Awake has run.
 */
using UnityEngine;
						
[System.Serializable]
public class FontsManager : MonoBehaviour 
{
	public static int FONT_A = 0;
	public static int FONT_SMALL = 0;
	public static int FONT_MEDIUM = 1;
	public static int FONT_LARGE = 2;
	
	// INSPECTOR VARIABLES
	public Font[] fontsSmall;
	public Font[] fontsMed;
	public Font[] fontsBig;
	
	public Material[] materialSmall;
	public Material[] materialMed;
	public Material[] materialBig;
	
	// Called when the component is loaded
	public void Awake() 
	{
		// Every tier is copied using the length of fontsSmall, so the medium and big arrays must
		// be at least that long. For example, a width of 800 selects the medium tier, which covers
		// widths 481 to 960.
		int length = fontsSmall.Length;
		fonts = new Font[length];
		materials = new Material[length];
		
		if(Screen.width <= 480) 
		{
			for(int i = 0; i < length; i++) 
			{
				fonts[i] = fontsSmall[i];
				materials[i] = materialSmall[i];
				fontsSmall[i] = null;
				materialSmall[i] = null;
			}
		} else if(Screen.width <= 960) {
			for(int i = 0; i < length; i++) 
			{
				fonts[i] = fontsMed[i];
				materials[i] = materialMed[i];
				fontsMed[i] = null;
				materialMed[i] = null;
			}
		} else {
			for(int i = 0; i < length; i++) 
			{
				fonts[i] = fontsBig[i];
				materials[i] = materialBig[i];
				fontsBig[i] = null;
				materialBig[i] = null;
			}
		}
		
		fontsSmall = null;
		fontsMed = null;
		fontsBig = null;
		
		materialSmall = null;
		materialMed = null;
		materialBig = null;
	}
	
	// PRIVATE / PUBLIC STATIC VARIABLES
	public static Font[] fonts;
	public static Material[] materials;
	
	public static Font GetFont(int fontId)
	{
		return fonts[fontId];
	}

}
