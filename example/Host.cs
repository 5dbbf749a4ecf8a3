// The example's input: each typed command, then one frame. A button press is a SendMessage to the
// active object of that name; show and prefs print what a player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Exec(string line)
	{
		// Empty words are dropped, so repeated spaces do no harm; a blank line returns before any
		// frame runs.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "wait":
					// Counts whole steps of Engine.Step, not scaled time, so "wait 1" runs one
					// second of frames even at a time scale of 0.2. The return skips the single
					// closing frame below.
					for (float t = 0; t < Number(w[1]); t += Engine.Step) Engine.Frame();
					return;
				case "show": Show(); break;
				case "prefs":
					foreach (var p in Engine.Prefs) Console.WriteLine(p.Key + " = " + p.Value);
					break;
				case "touch": Engine.Contact(Find(w[1]), Find(w[2])); break;
				case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
				default:
					// A third word becomes an int if it parses, otherwise the active object of
					// that name, otherwise the word itself. For example, "EnvSelection SelectEnv
					// Env0" sends the object Env0.
					object arg = w.Length < 3 ? null : int.TryParse(w[2], out int n) ? n : (object)GameObject.Find(w[2]) ?? w[2];
					Find(w[0]).SendMessage(w[1], arg);
					break;
			}
		}
		catch (Exception e) { Console.WriteLine(e.Message); }
		// Every other command, even one whose message failed, is followed by exactly one frame.
		Engine.Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) { return GameObject.Find(name) ?? throw new ArgumentException("No active object " + name); }

	static string Text(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

	/// <summary>The active objects as a tree, with what each one shows.</summary>
	static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName + ", time scale " + Text(Time.timeScale));
		foreach (var g in Engine.objects.Where(o => !o.transform.parent && o.activeSelf))
			Print(g.transform, "");
	}

	static void Print(Transform t, string indent)
	{
		// The printed position is the world one, but it appears only when the local position is
		// not zero, so a child at its parent's origin shows none.
		string s = indent + t.name + (t.localPosition == new Vector3() ? "" : " at " + t.position);
		foreach (var c in t.gameObject.GetComponents<Component>())
			s += c switch
			{
				Text x => " \"" + x.text + "\"",
				Slider x => " slider " + Text(x.value),
				Scrollbar x => " scrollbar " + Text(x.value),
				Button x when !x.interactable => " (not interactable)",
				AudioSource x when x.played.Count > 0 => " played " + string.Join(", ", x.played),
				Renderer x when x.material != null => " material " + x.material.name,
				_ => ""
			};
		Console.WriteLine(s);
		// An inactive child is left out together with its whole subtree.
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) Print(t.GetChild(i), indent + "  ");
	}
}
