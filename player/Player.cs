/*
 * Drives a scene from text commands with no display. The constructor resets the engine, seeds
 * Random, stores the language and version flags where GameScene.Build reads them, installs the
 * scene loader, loads the scene and runs one frame. Run splits a line into a verb and the rest,
 * then dispatches it. Input commands queue their input and step frames, so the returned text
 * reflects the result. Done is set by the quit command or when the engine requests quit, and from
 * then on no more frames run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds a scene, runs its frames and passes the player's
/// commands (SPEC section 6) to it; Run returns what a command did.
/// </summary>
public class Player
{
	/// <summary>
	/// Caps the Seconds loop in case Time.time stops advancing.
	/// </summary>
	const int MaxFrames = 2000000;
	/// <summary>
	/// Counts the Engine.Log entries already printed by Screen, so each entry is shown once.
	/// </summary>
	int logShown;

	public bool Done { get; private set; }

	public Player(string scene, Language lang = Language.Korean, string prefs = "playerprefs.json", int seed = 0, bool freeVersion = false)
	{
		// Clears engine state before the statics are set and the scene is loaded, so each Player
		// starts from an empty engine.
		Engine.Reset();
		PlayerPrefs.FilePath = prefs;
		UnityEngine.Random.InitState(seed);
		// These must be set before SceneLoader runs, because Build copies them.
		GameScene.Lang = lang;
		GameScene.FreeVersion = freeVersion;
		// The loader ignores the number it is given.
		if (scene == "game") Engine.SceneLoader = n => GameScene.Build();
		else if (scene == "samples") Engine.SceneLoader = n => SamplesScene.Build();
		else throw new ArgumentException("unknown scene: " + scene);
		Engine.SceneLoader(0);
		Engine.Frame();
	}

	public string Run(string line)
	{
		// Only the first space separates the verb from the rest. For example, "click Start Game 2"
		// gives the verb click and the rest "Start Game 2".
		string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string rest = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			// A parse failure throws; Program's loop catches it and prints it as an error.
			case "frames": return Frames(int.Parse(rest));
			// Uses the invariant culture, so "0.5" parses the same on any machine.
			case "seconds": return Seconds(float.Parse(rest, CultureInfo.InvariantCulture));
			case "tap": return Tap(rest);
			case "click":
			{
				string text = TextAndCount(rest, out int n);
				GUI.PendingClick(text, n);
				Frames(1);
				// The match flag is read right after the frame whose GUI pass consumed the click,
				// before the second frame runs.
				bool matched = GUI.LastClickMatched;
				Frames(1); // the next pass shows what the click did
				return matched ? "clicked " + text : "no button: " + text;
			}
			case "select":
			{
				string text = TextAndCount(rest, out int n);
				GUI.PendingSelect(text);
				Frames(1);
				bool matched = GUI.LastSelectMatched;
				Frames(1);
				return matched ? "selected " + text : "no cell: " + text;
			}
			case "key":
				Input.Press(rest);
				Frames(1);
				return "key " + rest;
			case "screen": return Screen();
			case "objects": return Objects();
			case "quit": Done = true; return "bye";
			default: return "unknown command: " + w[0];
		}
	}

	string Frames(int n)
	{
		for (int i = 0; i < n && !Done; i++)
		{
			Engine.Frame();
			if (Engine.QuitRequested) Done = true;
		}
		return "ran " + n + " frames" + (Done ? ", the game quit" : "");
	}

	string Seconds(float s)
	{
		// Steps one frame at a time until the clock passes end. When timeScale is 0 the clock does
		// not move, so the loop stops after s / FixedStep frames instead; for example, s = 1 with
		// a step of 0.02 stops after 50 frames.
		float end = Time.time + s;
		int n = 0;
		while (Time.time < end && n < MaxFrames && !Done)
		{
			Frames(1);
			n++;
			if (Time.timeScale == 0 && n >= s / Engine.FixedStep) break;
		}
		return "ran " + n + " frames" + (Done ? ", the game quit" : "");
	}

	string Tap(string rest)
	{
		string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "tap what?";
		// An optional second word is the item index; it is -1 when absent.
		int item = a.Length > 1 ? int.Parse(a[1]) : -1;
		// Active objects are sorted first, so an inactive object with the same name is tapped only
		// when no active one exists.
		GameObject go = Engine.AllGameObjects.Where(g => g.name == a[0]).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (go == null) return "no object named " + a[0];
		// EZInput.Tap returns null on success; otherwise it returns the reason the tap did
		// nothing.
		string why = EZInput.Tap(go, item);
		Frames(1);
		return why == null ? "tapped " + a[0] : a[0] + ": " + why;
	}

	/// <summary>TEXT, "TEXT" or TEXT N / "TEXT" N (the N-th button with that text).</summary>
	static string TextAndCount(string rest, out int n)
	{
		// Quoted text takes the count after the closing quote; a missing count, an unparseable one
		// (TryParse sets 0) or one below 1 gives 1. For example, "OK" 2 gives OK with n 2.
		n = 1;
		if (rest.StartsWith("\""))
		{
			int close = rest.IndexOf('"', 1);
			if (close > 0)
			{
				int.TryParse(rest.Substring(close + 1).Trim(), out n);
				if (n < 1) n = 1;
				return rest.Substring(1, close - 1);
			}
		}
		// An unquoted trailing number counts only from 1 to 99. "Next 3" gives Next with n 3, but
		// "Buy 500" stays whole with n 1. An unclosed quote also ends up here, with the quote
		// kept.
		int sp = rest.LastIndexOf(' ');
		if (sp > 0 && int.TryParse(rest.Substring(sp + 1), out int k) && k > 0 && k < 100)
		{
			n = k;
			return rest.Substring(0, sp);
		}
		return rest;
	}

	string Screen()
	{
		StringBuilder sb = new StringBuilder();
		// Prints the IMGUI lines drawn, then each active object's EZ controls and charts, then
		// only the log lines not yet shown.
		foreach (string l in GUI.Drawn) sb.AppendLine(l);
		foreach (GameObject go in Engine.AllGameObjects.Where(g => g.activeInHierarchy))
		{
			foreach (EZControl c in go.GetComponents<EZControl>())
				sb.AppendLine(go.name + ": " + c.Describe());
			foreach (OTDataChartElement c in go.GetComponents<OTDataChartElement>())
			{
				string d = c.Describe();
				// Charts whose Describe returns null are left out.
				if (d != null) sb.AppendLine(go.name + ": " + d);
			}
		}
		for (; logShown < Engine.Log.Count; logShown++) sb.AppendLine("log: " + Engine.Log[logShown]);
		return sb.ToString().TrimEnd();
	}

	static string Objects()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in Engine.AllGameObjects.Where(g => g.activeInHierarchy))
		{
			sb.Append(go.name + " at " + go.transform.position);
			if (go.renderer != null) sb.Append(" colour " + go.renderer.material.color);
			if (go.rigidbody != null) sb.Append(" velocity " + go.rigidbody.velocity);
			sb.AppendLine();
		}
		return sb.ToString().TrimEnd();
	}
}
