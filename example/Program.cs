// The host's part: loads level 0 and plays the game from commands on standard input, one a line
// (wait S, click X Y, drag X1 Y1 X2 Y2, press NAME, key NAME, screen); EOF ends the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		// Reads until end of input or until the game sets Player.quit; each line, with all its
		// frames, runs to completion before the next is read.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Player.LoadLevelNow(0);
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0]) {
		case "wait":
			// Seconds become a whole number of frames, rounded to the nearest; a wait shorter than
			// half a frame runs none, and the loop stops early once the game quits.
			for (int i = (int) System.Math.Round(Number(words[1]) / Player.FrameTime); i > 0 && !Player.quit; i--)
				Player.Frame();
			break;
		case "click":
			// A click is a drag with no moving steps: one down frame and one up frame at the same
			// point.
			Drag(Number(words[1]), Number(words[2]), Number(words[1]), Number(words[2]), 0);
			break;
		case "drag":
			Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), 10);
			break;
		case "press":
			// A plain frame first, then one frame in which a GUI button whose text equals the name
			// reports a hit; Substring keeps a name with spaces whole, where the word split would
			// break it apart.
			Player.Frame();
			GUI.press = line.Trim().Substring(6);
			Player.Frame();
			GUI.press = null;
			break;
		case "key":
			// The key counts as both held and newly down for exactly one frame, then both sets are
			// emptied.
			Input.keys.Add((KeyCode) Enum.Parse(typeof(KeyCode), words[1]));
			Input.keysDown.UnionWith(Input.keys);
			Player.Frame();
			Input.keys.Clear();
			Input.keysDown.Clear();
			break;
		case "screen":
			Player.Print(Screen());
			break;
		default:
			Player.Print("unknown command: " + words[0]);
			break;
		}
	}

	// Down at the first point, held while moving to the second over the given frames, up there.
	static void Drag(float x1, float y1, float x2, float y2, int steps)
	{
		Pointer(x1, y1);
		Input.mouseDown = Input.mouseHeld = GUI.pointerDown = true;
		Player.Frame();
		// The down flags last only the first frame, while mouseHeld stays true through the move
		// frames until the up frame.
		Input.mouseDown = GUI.pointerDown = false;
		for (int i = 1; i <= steps; i++) {
			// Linear steps: "drag 0 0 100 50" gives ten frames at (10, 5), (20, 10) and so on up
			// to (100, 50).
			Pointer(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Player.Frame();
		}
		Pointer(x2, y2);
		Input.mouseHeld = false;
		Input.mouseUp = GUI.pointerUp = true;
		Player.Frame();
		Input.mouseUp = GUI.pointerUp = false;
	}

	static void Pointer(float x, float y)
	{
		// Input counts y up from the bottom and GUI counts down from the top; on a screen 480
		// high, y = 100 gives mousePosition.y = 380.
		Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0);
		GUI.pointer = new Vector2(x, y);
	}

	/// <summary>
	/// Newlines are escaped so every record stays on one output line.
	/// </summary>
	static string Quote(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

	// What the last frame showed, and the sounds and music played since the last call.
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		foreach (GUI.Record r in GUI.drawn)
			s.AppendLine(r.kind + " " + Quote(r.text) + " " + r.rect);
		foreach (GameObject o in Player.objects) {
			if (!o.active)
				continue;
			GUIText text = o.guiText;
			if (text && text.enabled)
				s.AppendLine("text " + Quote(text.text));
			GUITexture texture = o.guiTexture;
			if (texture && texture.enabled && texture.texture)
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "texture {0} alpha {1:0.##}", texture.texture.name, texture.color.a));
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh)
				s.AppendLine("textmesh " + Quote(mesh.text));
			Renderer renderer = o.renderer;
			// Only objects whose renderer the main camera sees get a line, placed at their pivot
			// in top-left pixels.
			if (renderer && renderer.enabled && Camera.main && Camera.main.Sees(renderer.bounds)) {
				Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1:0} {2:0}", o.name, p.x, UnityEngine.Screen.height - p.y));
			}
		}
		// Runs of the same sound collapse: shot, shot, shot, die prints "shot x3" then "die"; only
		// neighbours merge, so shot, die, shot prints three lines.
		for (int i = 0; i < AudioSource.played.Count; ) {
			int j = i;
			while (j < AudioSource.played.Count && AudioSource.played[j] == AudioSource.played[i])
				j++;
			s.AppendLine(AudioSource.played[i] + (j - i > 1 ? " x" + (j - i) : ""));
			i = j;
		}
		AudioSource.played.Clear();
		return s.ToString().TrimEnd();
	}
}
