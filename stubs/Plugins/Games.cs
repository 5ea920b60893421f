// Stand-in for the Google Play game services plugin: connect signs in at once (unless cancelled) and reports player_connected; the rest print "[games] ...".
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : Dispatcher {
	public static GPConnectionState state { get; private set; }
	/// <summary>The user cancels the sign-in: connect then leaves the state as it was.</summary>
	public static bool cancelSignIn;

	/// <summary>
	/// Also gives the player a placeholder icon named "player-icon"; before the first connect it is null.
	/// </summary>
	public void connect(){
		Engine.Print("[games] connect");
		if (cancelSignIn) return;
		state = GPConnectionState.STATE_CONNECTED;
		Singletone<GooglePlayManager>.instance.player.icon = new Texture2D(1, 1) { name = "player-icon" };
		dispatch("player_connected");
	}

	public void disconnect(){
		Engine.Print("[games] disconnect");
		state = GPConnectionState.STATE_DISCONNECTED;
	}
}

public class GooglePlayPlayer {
	public Texture2D icon;
}

public class GooglePlayManager {
	public GooglePlayPlayer player = new GooglePlayPlayer();

	public void submitScoreById(string id, int score){ Engine.Print("[games] score " + id + " " + score); }
	public void incrementAchievementById(string id, int steps){ Engine.Print("[games] achievement " + id + " +" + steps); }
	public void reportAchievementById(string id){ Engine.Print("[games] unlock " + id); }
	public void showLeaderBoardsUI(){ Engine.Print("[games] leaderboards"); }
	public void showLeaderBoardsUI(string id){ Engine.Print("[games] leaderboard " + id); }
	public void showAchivmentsUI(){ Engine.Print("[games] achievements"); }
}
