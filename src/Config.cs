using UnityEngine;

[System.Serializable]
public class Config
{
	// This build is the lite edition; TEXT_FULL_GAME and URL_FULL_GAME lead to the full one.
	public static bool LITE_VERSION = true;
	public static bool ALLOW_OPENFEINT = true;
}
