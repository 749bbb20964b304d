// Stand-in for the Android-native Google Play bridge (sign-in, leaderboards, achievements, analytics).
// Nothing reaches Google: connecting always succeeds, scores and achievements are kept in memory, and
// Google's screens are replaced by printing what is kept.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);

	public class CEvent {
		public readonly string name;
		public readonly object data;
		public CEvent(string name, object data) { this.name = name; this.data = data; }
	}

	public class EventDispatcher : MonoBehaviour {
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		void Add(string eventName, Delegate handler) {
			if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Delegate>();
			listeners[eventName].Add(handler);
		}
		void Remove(string eventName, Delegate handler) {
			if (listeners.ContainsKey(eventName)) listeners[eventName].Remove(handler);
		}
		public void addEventListener(string eventName, EventHandlerFunction handler) { Add(eventName, handler); }
		public void addEventListener(string eventName, DataEventHandlerFunction handler) { Add(eventName, handler); }
		public void removeEventListener(string eventName, EventHandlerFunction handler) { Remove(eventName, handler); }
		public void removeEventListener(string eventName, DataEventHandlerFunction handler) { Remove(eventName, handler); }

		public void dispatch(string eventName, object data = null) {
			if (!listeners.ContainsKey(eventName)) return;
			foreach (Delegate d in listeners[eventName].ToArray()) {
				if (d is EventHandlerFunction) ((EventHandlerFunction)d)();
				else ((DataEventHandlerFunction)d)(new CEvent(eventName, data));
			}
		}
	}
}

public abstract class SA_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : MonoBehaviour {
	static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null) {
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(_instance);
				}
			}
			return _instance;
		}
	}

	public static bool IsDestroyed { get { return _instance == null; } }
}

public enum GPConnectionState {
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public class GooglePlayConnectionResult {
	public string code = "SUCCESS";
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public static GPConnectionState state {
		get { return IsDestroyed ? GPConnectionState.STATE_DISCONNECTED : instance.current; }
	}
	GPConnectionState current = GPConnectionState.STATE_DISCONNECTED;

	public static bool CheckState() {
		return state == GPConnectionState.STATE_CONNECTED;
	}

	/// <summary>
	/// Here the connection succeeds at once, and both events are dispatched before connect returns.
	/// In the real plugin, Google Play services connects first and the result comes later through a
	/// native callback.
	/// </summary>
	public void connect() {
		if (current == GPConnectionState.STATE_CONNECTED) return;
		current = GPConnectionState.STATE_CONNECTED;
		Debug.Log("GooglePlay: connected as " + SA_Singleton<GooglePlayManager>.instance.player.name);
		dispatch("connection_result_received", new GooglePlayConnectionResult());
		dispatch("player_connected");
	}

	public void disconnect() {
		current = GPConnectionState.STATE_DISCONNECTED;
		Debug.Log("GooglePlay: disconnected");
		dispatch("player_disconnected");
	}
}

public class GooglePlayerTemplate {
	public string name;
}

public class GP_GamesResult {
	public string achievementId;
	public string message = "SUCCESS";
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	// The player's name is the setting GOOGLE_PLAY_PLAYER, else the machine's user name.
	public GooglePlayerTemplate player = new GooglePlayerTemplate {
		name = Environment.GetEnvironmentVariable("GOOGLE_PLAY_PLAYER") ?? Environment.UserName
	};
	/// <summary>The best score of each leaderboard.</summary>
	public readonly Dictionary<string, int> scores = new Dictionary<string, int>();
	public readonly List<string> achievements = new List<string>();

	public void submitScore(string leaderboardName, int score) {
		Debug.Log("GooglePlay: score " + score + " submitted to " + leaderboardName);
		if (!scores.ContainsKey(leaderboardName) || scores[leaderboardName] < score) scores[leaderboardName] = score;
	}

	public void reportAchievement(string achievementName) {
		Debug.Log("GooglePlay: achievement " + achievementName + " unlocked");
		if (!achievements.Contains(achievementName)) achievements.Add(achievementName);
		dispatch("achievement_updated", new GP_GamesResult { achievementId = achievementName });
	}

	public void showLeaderBoardsUI() {
		Debug.Log("GooglePlay leaderboards: " + scores.Count);
		foreach (KeyValuePair<string, int> s in scores) Debug.Log("  " + s.Key + ": " + s.Value);
	}

	public void showAchievementsUI() {
		Debug.Log("GooglePlay achievements: " + achievements.Count);
		foreach (string a in achievements) Debug.Log("  " + a);
	}

	public void resetLeaderBoard(string leaderboardName) { scores.Remove(leaderboardName); }
	public void ResetAllAchievements() { achievements.Clear(); }
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics> {
	public void StartTracking() { Debug.Log("Analytics: tracking"); }
	/// <summary>
	/// This stub ignores the tracking ID. In the real plugin, it sets the tracker used by Google
	/// Analytics.
	/// </summary>
	public void SetTrackerID(string trackingID) { }
}

public static class SA_StatusBar {
	static string _text = "";
	public static string text { get { return _text; } set { _text = value; Debug.Log(value); } }
}

public static class AN_PoupsProxy {
	public static void showMessage(string title, string message) { Debug.Log(title + " " + message); }
}
