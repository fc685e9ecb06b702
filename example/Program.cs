// The host: it does the engine's part for the game's scripts. It loads the main menu, then reads one
// command a line from standard input until the input ends or the game quits (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every frame advances this much unscaled time, so "wait 1" runs Math.Round(1 / Step) = 30
	/// frames and "wait 0.01" rounds 0.3 down to no frames at all.
	/// </summary>
	const float Step = 1f / 30f;
	/// <summary>
	/// Holds one pair per "enter" command, as trigger and the object inside it. An "enter" given
	/// twice needs two "exit" commands, since List.Remove takes out only one match.
	/// </summary>
	static readonly List<(GameObject trigger, GameObject other)> inside = new List<(GameObject, GameObject)>();

	public static void Main()
	{
		Load("Main_Menu");
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Load(string scene)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
		// LoadScene only records the name, so this frame swaps in the scene and calls Awake and
		// Start before any command is read.
		Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// A malformed "wait", such as "wait soon", fails these checks and falls to the two-word
		// branch below, which looks up an object named wait.
		if (w[0] == "show" && w.Length == 1)
			Show();
		else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
				Frame();
		else if (new[] { "enter", "exit", "hit" }.Contains(w[0]) && w.Length == 3)
		{
			// Both names are looked up before the check, so each unknown name is reported.
			GameObject a = Find(w[1]), b = Find(w[2]);
			if (!a || !b)
				return;
			if (w[0] == "hit")
			{
				a.SendMessage("OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
				return;
			}
			if (w[0] == "enter")
				inside.Add((a, b));
			else
				inside.Remove((a, b));
			// Only a receives the trigger message. The Collider passed is null when b has none.
			a.SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		}
		else if (w.Length is 2 or 3)
		{
			// Two or three words send w[1] to the object named w[0]. A third word is passed as an
			// int when it parses, as in "Obj Method 5", and as the string otherwise.
			GameObject target = Find(w[0]);
			if (target)
				target.SendMessage(w[1], w.Length < 3 ? null : int.TryParse(w[2], out int n) ? n : w[2]);
		}
		else
			Console.WriteLine("Unknown command: " + line);
	}

	static GameObject Find(string name)
	{
		// Unlike GameObject.Find, this also matches inactive objects, so hidden panels and the
		// children of Prefabs can be addressed.
		GameObject found = Engine.Objects.FirstOrDefault(g => g.name == name);
		if (!found)
			Console.WriteLine("Unknown command or object: " + name);
		return found;
	}

	/// <summary>Runs one frame; OnTriggerStay reaches each trigger that a collider is inside.</summary>
	static void Frame()
	{
		// A destroyed object compares as false, so pairs left over from a swapped scene or a
		// Destroy are dropped before OnTriggerStay is sent.
		inside.RemoveAll(p => !p.trigger || !p.other);
		foreach ((GameObject trigger, GameObject other) in inside.ToList())
			trigger.SendMessage("OnTriggerStay", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
	}

	static void Show()
	{
		List<GameObject> shown = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
		Console.WriteLine("scene: " + Engine.scene);
		Console.WriteLine("fuel: " + GameManager.GetFuel() + ", coins: " + GameManager.GetCoin());
		Console.WriteLine("panels open: " + string.Join(", ", shown.Where(g => g.name.Contains("Panel")).Select(g => g.name)));
		foreach (GameObject g in shown)
		{
			// Runs of whitespace collapse to one space, so multi-line text prints on a single
			// line.
			if (g.GetComponent<Text>() is Text text)
				Console.WriteLine("text " + g.name + ": " + Regex.Replace(text.text, @"\s+", " ").Trim());
			if (g.GetComponent<Image>() is Image bar)
				Console.WriteLine("bar " + g.name + ": " + Math.Round(bar.fillAmount, 2));
		}
		foreach (string label in Engine.Labels)
			Console.WriteLine("label: " + label);
	}
}
