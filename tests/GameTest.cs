using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly List<string> lines = new List<string>();

	// The scripts' and plugins' statics as first found: TypeInitializer.Invoke does not re-run a type initializer on .NET.
	static readonly (FieldInfo f, object v)[] statics = typeof(Car).Assembly.GetTypes()
		.Concat(typeof(GA).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine")).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsInitOnly && !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	protected GameTest()
	{
		Engine.PrefsFile = Path.GetTempFileName();
		File.Delete(Engine.PrefsFile);
		Engine.Android = false;
		Engine.Dpi = 320;
		Engine.SetScreen(1920, 1200);
		Engine.SetFrameRate(50);
		Engine.Output = lines.Add;
		Launch();
	}

	/// <summary>A new launch on the same PlayerPrefs file: statics as at first, then the start screen.</summary>
	protected static void Launch()
	{
		foreach (var (f, v) in statics) f.SetValue(null, v is Array a ? a.Clone() : v);
		Engine.SceneLoader = Scenes.Build;
		Engine.Start(0);
	}

	/// <summary>Runs example commands; no script may throw.</summary>
	protected void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Run(c);
		Assert.DoesNotContain(lines, l => l.StartsWith("[error]"));
	}

	/// <summary>From the start screen: no to the sign-in alert, Start, then the first level.</summary>
	protected void Level() => Run("frames 2", "click 700 700", "frames 1", "click 960 700", "frames 2", "click 735 150", "frames 2");

	protected int Count(string line) => lines.Count(l => l == line);
	protected static T Get<T>(string path) where T : class => GameObject.Find(path).GetComponent<T>();
	protected static string Pref(string key) => PlayerPrefs.GetString(key, null);
	protected static void Drew(params string[] drawn) { foreach (string d in drawn) Assert.Contains(d, Engine.Drawn); }
	protected static void NotDrawn(string prefix) => Assert.DoesNotContain(Engine.Drawn, d => d.StartsWith(prefix));
}
