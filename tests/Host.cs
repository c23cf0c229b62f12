using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example joins it, from a fresh process-like state, and gives what it printed.
public static class Host
{
	public static StringWriter output;

	public static void Fresh(string culture = "en-US")
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		typeof(GameManager).GetField("isInitialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		TextLibrary.isInitialized = false;
		GameManager.LANGUAGE = string.Empty;
		WindowManager.isInitialized = false;
		EffectManager.isSoundEnabled = true;
		PlayerPrefs.values.Clear();
		OpenFeintController.submittedScores.Clear();
		Application.internetReachability = NetworkReachability.NotReachable;
		EnemyManager.max_enemies_alive = 4;
		Time.timeScale = 1;
		Player.quit = false;
		UnityEngine.Random.seed = 7;
		output = new StringWriter();
		Player.output = output;
	}

	public static void Start(string culture = "en-US")
	{
		Fresh(culture);
		Program.Start();
	}

	public static GameObject Object(string name) { return Player.objects.Find(o => o.name == name); }

	// Runs the commands and returns what they printed.
	public static string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string c in commands)
			Program.Run(c);
		return output.ToString();
	}
}

public static class Levels
{
	// The menu, as the example shows it once the background has stopped and the title is up.
	public static string Menu(string culture = "en-US")
	{
		Host.Fresh(culture);
		Scenes.Register();
		Player.LoadLevelNow(1);
		return Host.Run("wait 3.5", "screen");
	}

	// The click on a world point of the level, whose camera sits at y 0.5 with 48 pixels a unit.
	public static string Click(float x, float y)
	{
		return string.Format(CultureInfo.InvariantCulture, "click {0} {1}", 400 + 48 * x, 240 - 48 * (y - 0.5f));
	}

	public static GameObject Spawn(GameObject prefab, float x, float y)
	{
		return (GameObject) Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	public static EnemyManager Enemies { get { return Host.Object("EnemyManager").GetComponent<EnemyManager>(); } }

	// A round in play: the briefing is clicked away and the fade has lifted.
	public static void Round()
	{
		Host.Fresh();
		Scenes.Register();
		EnemyManager.max_enemies_alive = 0;
		Player.LoadLevelNow(2);
		Host.Run("wait 1.5", "click 400 240", "wait 1.5");
	}
}
