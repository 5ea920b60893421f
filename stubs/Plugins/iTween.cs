// Stand-in for the iTween plugin: ValueTo tweens a value from "from" to "to" (keys in any letter case; easetype linear or easeInOutCubic, the default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	private Hashtable args;
	private float elapsed;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// After delay, sends onupdate with the value each frame for time seconds (to onupdatetarget, else
	/// target), then oncomplete to target, and removes itself.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args){
		target.AddComponent<iTween>().args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
	}

	void Update(){
		elapsed += Time.deltaTime;
		if (elapsed < Get("delay", 0)) return;
		float t = Math.Min(1, (elapsed - Get("delay", 0)) / Get("time", 1));
		if (!"linear".Equals(args["easetype"])) t = t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
		if (args["onupdate"] != null) (args["onupdatetarget"] as GameObject ?? gameObject).SendMessage((string)args["onupdate"], Get("from", 0) + (Get("to", 0) - Get("from", 0)) * t);
		if (elapsed < Get("delay", 0) + Get("time", 1)) return;
		if (args["oncomplete"] != null) gameObject.SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}

	private float Get(string key, float value){
		return args[key] == null ? value : Convert.ToSingle(args[key]);
	}
}
