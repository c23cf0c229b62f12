using UnityEngine;

[System.Serializable]
public class Math
{
	/// <summary>
	/// The factor is clamped to [0,1], so a factor of 1 or more lands exactly on the target.
	/// </summary>
	public static Vector2 Vector2Lerp(Vector2 from, Vector2 to, float t)
	{
		t = Mathf.Clamp01(t);
		return new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
	}
}
