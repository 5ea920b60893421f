// Stand-in for Unity's Application, Time, PlayerPrefs (kept in a plain text file), Resources (read from the
// copied src/Resources), Debug, Social, RenderSettings and QualitySettings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Android only with the --android option, LinuxPlayer otherwise, whatever the real system;
		/// Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return Engine.Android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int level) { Engine.LoadLevel(level); }
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; } = 0.02f;
		/// <summary>
		/// Both follow deltaTime in this stub; in Unity fixedDeltaTime is a separate setting and
		/// smoothDeltaTime a smoothed average.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = File.Exists(Engine.PrefsFile) ? File.ReadAllLines(Engine.PrefsFile).Where(l => l.Contains('\t'))
					.ToDictionary(l => l.Substring(0, l.IndexOf('\t')), l => l.Substring(l.IndexOf('\t') + 1)) : new Dictionary<string, string>();
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			// Every set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quit.
			File.WriteAllLines(Engine.PrefsFile, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { string v; return Values().TryGetValue(key, out v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(GetString(key), CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
	}

	public static class Resources
	{
		/// <summary>A PNG gives a Texture2D of the PNG's size, a WAV an AudioClip, a missing file null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
			if (File.Exists(file + ".png"))
			{
				byte[] head = new byte[24];
				using (FileStream s = File.OpenRead(file + ".png")) s.ReadExactly(head, 0, 24);
				return new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = name };
			}
			return File.Exists(file + ".wav") ? new AudioClip { name = name } : null;
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	/// <summary>Answers through the sign-in stand-in (GooglePlayConnection).</summary>
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Singletone<GooglePlayConnection>.instance.connect();
				callback(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED);
			}
		}

		public static ILocalUser localUser = new LocalUser();
		public static void ShowLeaderboardUI() { Singletone<GooglePlayManager>.instance.showLeaderBoardsUI(); }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}
}
