/*
 * Static helpers that turn layout values into screen pixels and format timers and scores as
 * fixed-width strings.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomTools : MonoBehaviour
{
	/// <summary>
	/// 0 stays 0, and values at or beyond ±1 are already pixels. A fraction f gives width + f×1000,
	/// so -0.2 on an 800-pixel screen gives 600.
	/// </summary>
	public static float GetScreenWidthPos(float val)
	{
		return val != 0 ? (val <= -1 || val >= 1) ? val : Screen.width + val * 1000 : 0;
	}

	public static float GetScreenHeightPos(float val)
	{
		return val != 0 ? (val <= -1 || val >= 1) ? val : Screen.height + val * 1000 : 0;
	}
	
	public static string GetTimerString(float _timer)
	{
		// Rounds to whole seconds and prints minutes:seconds with two-digit fields, so 125.6 gives
		// 02:06.
		int seconds = (int) Mathf.Round(_timer);
		return GetTimerDigit(seconds / 60) + ":" + GetTimerDigit(seconds % 60);
	}
	
	public static object GetTimerDigit(int _digit)
	{
		return _digit >= 10 ? (object) _digit : "0" + _digit;
	}

	/// <summary>
	/// Left-pads with zeros to eight digits, so 42 gives 00000042. The space version pads with
	/// spaces instead.
	/// </summary>
	public static string GetScoreDigit(int _digit)
	{
		return _digit >= 10 ? _digit >= 100 ? _digit >= 1000 ? _digit >= 10000 ? _digit >= 100000 ? _digit >= 1000000 ? _digit >= 10000000 ? string.Empty + _digit : "0" + _digit : "00" + _digit : "000" + _digit : "0000" + _digit : "00000" + _digit : "000000" + _digit : "0000000" + _digit;
	}
	
	public static string GetScoreDigitSpace(int _digit)
	{
		return _digit >= 10 ? _digit >= 100 ? _digit >= 1000 ? _digit >= 10000 ? _digit >= 100000 ? _digit >= 1000000 ? _digit >= 10000000 ? string.Empty + _digit : " " + _digit : "  " + _digit : "   " + _digit : "    " + _digit : "     " + _digit : "      " + _digit : "       " + _digit;
	}
}
