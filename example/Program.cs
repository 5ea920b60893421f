// The example: does the engine's part. It registers the scene loader, starts at scene 0 and reads commands from
// standard input, one a line: frames, fps, click, touch, release, axis, key, trigger, collide, answer, screen, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Set for the current thread and for threads made later, so numbers parsed and printed
		// anywhere use a dot as the decimal separator.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int width = 1920, height = 1200;
		// Options with a value read the next word through ++i, which also skips it; a missing or
		// non-numeric value throws, and an unknown option quits before any scene starts.
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--android": Engine.Android = true; break;
				case "--width": width = int.Parse(args[++i]); break;
				case "--height": height = int.Parse(args[++i]); break;
				case "--dpi": Engine.Dpi = int.Parse(args[++i]); break;
				case "--prefs": Engine.PrefsFile = args[++i]; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return;
			}
		}
		Engine.SetScreen(width, height);
		Engine.SceneLoader = Scenes.Build;
		Engine.Start(0);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Runs one command line; coordinates are GUI points, top-left origin.</summary>
	public static void Run(string line)
	{
		// Text from '#' on is dropped and words are split on spaces and tabs, so "touch 10 20 1 #
		// tap" gives touch, 10, 20, 1.
		string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Parses word i; a missing word or bad number throws, and nothing here or in Main catches
		// it, so the read loop ends.
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			// The count is parsed as a float and truncated: "frames 2.9" runs 2.
			case "frames": Engine.Frames((int)f(1)); break;
			case "fps": Engine.SetFrameRate(f(1)); break;
			case "click": Engine.Click(f(1), f(2)); break;
			case "touch": Engine.TouchDown(f(1), f(2), w.Length > 3 ? (int)f(3) : 0); break;
			case "release": Engine.TouchUp(w.Length > 1 ? (int)f(1) : 0); break;
			case "axis": Engine.SetAxis(w[1], f(2)); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
			case "trigger":
			// Everything after the path is rejoined with single spaces, so a name may contain
			// spaces.
			case "collide": Touch(w[0] == "trigger", w[1], string.Join(" ", w.Skip(2))); break;
			case "answer": AndroidDialog.Answer(w[1] == "yes"); break;
			case "screen": foreach (string drawn in Engine.Drawn) Engine.Print(drawn); break;
			case "show": Show(string.Join(" ", w.Skip(1))); break;
			default: Engine.Print("unknown command " + w[0]); break;
		}
	}

	/// <summary>The object at path touches an object of that name (an existing one, else a new bare one).</summary>
	static void Touch(bool trigger, string path, string name)
	{
		// The other object is found, or created, before the target is checked.
		GameObject target = GameObject.Find(path), other = GameObject.Find(name) ?? new GameObject(name);
		if (target == null) { Engine.Print("no object " + path); return; }
		// A trigger is handed the other's existing Collider, else a newly added BoxCollider.
		if (trigger) target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
		else target.SendMessage("OnCollisionEnter", new Collision(other, other.transform.position));
	}

	static void Show(string path)
	{
		GameObject g = GameObject.Find(path);
		if (g == null) { Engine.Print("no object " + path); return; }
		Engine.Print(g.name + " position " + g.transform.position + " rotation " + g.transform.eulerAngles);
		// GetComponentsInChildren also returns children's components; the filter keeps only g's
		// own, minus its Transform, and fields declared by UnityEngine.Object or Component are
		// left out.
		foreach (Component c in g.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == g && !(c is Transform)))
			Engine.Print("  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : "") + ": " + string.Join(", ",
				c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(x => x.DeclaringType != typeof(UnityEngine.Object) && x.DeclaringType != typeof(Component))
					.Select(x => x.Name + "=" + Value(x.GetValue(c)))));
	}

	static string Value(object v)
	{
		// An Object that tests false prints null; arrays recurse, so a float[] of 4.3, 2.5, 1.6
		// gives [4.3 2.5 1.6].
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
		if (v is Array) return "[" + string.Join(" ", ((Array)v).Cast<object>().Select(Value)) + "]";
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
