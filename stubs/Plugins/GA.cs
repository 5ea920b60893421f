// Stand-in for the GameAnalytics plugin: design events print "[analytics] name [value]".
using System.Globalization;
using UnityEngine;

public static class GA {
	public static class API {
		public static class Design {
			public static void NewEvent(string name){ Engine.Print("[analytics] " + name); }
			public static void NewEvent(string name, float value){ Engine.Print("[analytics] " + name + " " + value.ToString(CultureInfo.InvariantCulture)); }
		}
	}
}
