// Builds the game's three scenes in code, as the Unity editor's scene files would hold them, and
// registers them with the player's level loading. Placeholder assets are made here.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Player.RegisterLevel(0, Opening);
	}

	static void Opening()
	{
	}
}
