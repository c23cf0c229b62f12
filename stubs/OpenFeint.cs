// Stand-in for the OpenFeint leaderboard and achievement service (OpenFeintController, Achievement),
// which is gone: it keeps the scores submitted in this run and prints them as its dashboard. Only the
// members that the game calls.
using System.Collections.Generic;
using UnityEngine;

public static class OpenFeintController
{
	public static List<int> submittedScores = new List<int>();

	public static void Initialize() { }

	public static void SubmitHighScore(int score, string displayText) { submittedScores.Add(score); }

	public static void OpenDashboard() { Player.Print("OpenFeint dashboard: scores [" + string.Join(", ", submittedScores) + "]"); }
}

public static class Achievement
{
	public static void Initialize() { }
}
