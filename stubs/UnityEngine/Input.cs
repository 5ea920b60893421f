// Stand-in for Unity's Input: touches (Began on the first frame, Stationary while held, Ended on the frame of
// release), axes and keys, fed by the example through Engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Space, Escape, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		class Finger { public Touch touch; public bool fresh = true, lifted; }
		static readonly List<Finger> fingers = new List<Finger>();
		static Touch[] touches = new Touch[0];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static Vector2? click;
		internal static bool clickUsed;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void Down(int id, Vector2 position)
		{
			Finger f = fingers.FirstOrDefault(x => x.touch.fingerId == id && !x.lifted);
			if (f == null) fingers.Add(f = new Finger());
			f.touch.fingerId = id;
			f.touch.position = position;
		}

		internal static void Up(int id) { foreach (Finger f in fingers.Where(x => x.touch.fingerId == id)) f.lifted = true; }

		internal static void BeginFrame()
		{
			foreach (Finger f in fingers)
			{
				// A touch whose position changed between frames stays Stationary here. Unity would
				// report it as Moved.
				f.touch.phase = f.fresh ? TouchPhase.Began : f.lifted ? TouchPhase.Ended : TouchPhase.Stationary;
				f.fresh = false;
			}
			touches = fingers.Select(f => f.touch).ToArray();
			down = new HashSet<KeyCode>(keys);
			keys.Clear();
			clickUsed = false;
		}

		internal static void EndFrame()
		{
			fingers.RemoveAll(f => f.touch.phase == TouchPhase.Ended);
			click = null;
			down.Clear();
		}

		internal static void Clear()
		{
			fingers.Clear(); axes.Clear(); keys.Clear(); down.Clear();
			touches = new Touch[0];
			click = null;
		}
	}
}
