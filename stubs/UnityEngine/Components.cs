// Stand-in for Unity's built-in components. Physics is not simulated: Rigidbody, colliders and Collision only hold
// their values. AudioSource prints what it plays; the Android classes stand in for the device and print their calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag;
		public bool isKinematic;

		/// <summary>
		/// Unlike Unity, which scales by mass and time step depending on the mode, this stub adds
		/// the force straight to the velocity for every ForceMode; AddTorque likewise ignores its
		/// mode.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity = velocity + force; }
		public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic) angularVelocity = angularVelocity + torque; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;

		public Collision(GameObject other, Vector3 point)
		{
			gameObject = other;
			collider = other.GetComponent<Collider>();
			contacts = new[] { new ContactPoint { point = point } };
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Material : Object
	{
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string property, float value) { values[property] = value; }
		public void SetTextureOffset(string property, Vector2 offset) { values[property] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class Camera : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;

		public void Play() { Say("play"); }
		public void Stop() { Say("stop"); }
		public void Pause() { Say("pause"); }
		void Say(string what) { Engine.Print("[audio] " + what + " " + (clip ? clip.name : "none")); }
	}

	public class AndroidJavaObject
	{
		protected string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (className != "android.util.DisplayMetrics") return;
			float density = Engine.Dpi / 160f;
			fields["density"] = fields["scaledDensity"] = density;
			fields["densityDpi"] = Engine.Dpi;
			fields["xdpi"] = fields["ydpi"] = (float)Engine.Dpi;
			fields["widthPixels"] = Screen.width;
			fields["heightPixels"] = Screen.height;
		}

		public T Get<T>(string field) { return (T)fields[field]; }
		public void Call(string method, params object[] args) { Say(method, args); }
		/// <summary>
		/// Every call that returns a value gives a new AndroidJavaObject named after the call when
		/// one is asked for; otherwise it gives the type's default, such as 0 or null. No Java code
		/// is ever reached.
		/// </summary>
		public T Call<T>(string method, params object[] args) { Say(method, args); return Make<T>(className + "." + method); }
		public void CallStatic(string method, params object[] args) { Say(method, args); }
		public T GetStatic<T>(string field) { return Make<T>(className + "." + field); }

		static T Make<T>(string name) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T); }
		void Say(string method, object[] args) { Engine.Print("[android] " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : a)) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
