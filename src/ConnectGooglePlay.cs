/*
 * Keeps one persistent Google Play Games link for the game: on Start it subscribes to connection
 * and achievement events, schedules a connect attempt three seconds later and starts Android
 * analytics tracking with TrackingID_Android. Event handlers keep playerLabel in step with the
 * connection and write connection and achievement results to SA_StatusBar. Public methods open the
 * service's leaderboard and achievement screens, and private helpers reset achievements or all
 * eighteen leaderboards by name. OnDestroy disconnects and removes the same listeners Start added,
 * so the subscription lists in both methods must be kept matching.
 */
using UnityEngine;
using UnionAssets.FLE;

/// <summary>
/// Derives from Singletone, so instance finds the scene's copy or creates one on first use.
/// </summary>
public class ConnectGooglePlay : Singletone<ConnectGooglePlay>
{
    public string TrackingID_Android = string.Empty;
    public string TrackingID_IOS = string.Empty;
    /// <summary>
    /// Each _NAME constant pairs with an _ID string for the same achievement or leaderboard;
    /// ResetBoard passes the leaderboard names, not the IDs, to resetLeaderBoard.
    /// </summary>
    public const string ACHIEVEMENT_CHAMPIONSHIP_NAME   = "achievement_world_championship";
    public const string ACHIEVEMENT_CHAMPIONSHIP_ID     = "CgkIrdZqsAMEAIQJg";
    public const string ACHIEVEMENT01_NAME              = "achievement_johnny_punch_defeated";
    public const string ACHIEVEMENT01_ID                = "CgkIrdZqsAMEAIQAQ";
    public const string ACHIEVEMENT02_NAME              = "achievement_charles_brown_defeated";
    public const string ACHIEVEMENT02_ID                = "CgkIrdZqsAMEAIQAg";
    public const string ACHIEVEMENT03_NAME              = "achievement_yao_xao_defeated";
    public const string ACHIEVEMENT03_ID                = "CgkIrdZqsAMEAIQAw";
    public const string ACHIEVEMENT04_NAME              = "achievement_frank_rola_defeated";
    public const string ACHIEVEMENT04_ID                = "CgkIrdZqsAMEAIQBA";
    public const string ACHIEVEMENT05_NAME              = "achievement_caiman_defeated";
    public const string ACHIEVEMENT05_ID                = "CgkIrdZqsAMEAIQBQ";
    public const string ACHIEVEMENT06_NAME              = "achievement_tom_crazy_defeated";
    public const string ACHIEVEMENT06_ID                = "CgkIrdZqsAMEAIQBg";
    public const string ACHIEVEMENT07_NAME              = "achievement_lucas_bird_defeated";
    public const string ACHIEVEMENT07_ID                = "CgkIrdZqsAMEAIQBw";
    public const string ACHIEVEMENT08_NAME              = "achievement_kamikace_joe_defeated";
    public const string ACHIEVEMENT08_ID                = "CgkIrdZqsAMEAIQCA";
    public const string ACHIEVEMENT09_NAME              = "achievement_george_milk_defeated";
    public const string ACHIEVEMENT09_ID                = "CgkIrdZqsAMEAIQCQ";
    public const string ACHIEVEMENT10_NAME              = "achievement_mad_frank_defeated";
    public const string ACHIEVEMENT10_ID                = "CgkIrdZqsAMEAIQCg";
    public const string ACHIEVEMENT11_NAME              = "achievement_joe_loans_defeated";
    public const string ACHIEVEMENT11_ID                = "CgkIrdZqsAMEAIQCw";
    public const string ACHIEVEMENT12_NAME              = "achievement_rules_defeated";
    public const string ACHIEVEMENT12_ID                = "CgkIrdZqsAMEAIQDA";
    public const string ACHIEVEMENT13_NAME              = "achievement_paul_shark_defeated";
    public const string ACHIEVEMENT13_ID                = "CgkIrdZqsAMEAIQDQ";
    public const string ACHIEVEMENT14_NAME              = "achievement_omar_defeated";
    public const string ACHIEVEMENT14_ID                = "CgkIrdZqsAMEAIQDg";
    public const string ACHIEVEMENT15_NAME              = "achievement_anthony_defeated";
    public const string ACHIEVEMENT15_ID                = "CgkIrdZqsAMEAIQDw";
    public const string ACHIEVEMENT16_NAME              = "achievement_fury_jam_defeated";
    public const string ACHIEVEMENT16_ID                = "CgkIrdZqsAMEAIQEA";
    public const string ACHIEVEMENT17_NAME              = "achievement_beenie_defeated";
    public const string ACHIEVEMENT17_ID                = "CgkIrdZqsAMEAIQEQ";
    public const string ACHIEVEMENT18_NAME              = "achievement_chan_defeated";
    public const string ACHIEVEMENT18_ID                = "CgkIrdZqsAMEAIQEg";
    /// <summary>
    /// Eighteen leaderboards, numbered like the eighteen defeat achievements above, one per fight.
    /// </summary>
    public const string LEADERBOARD01_NAME              = "leaderboard_fight_1_johnny_punch";
    public const string LEADERBOARD01_ID                = "CgkIrdZqsAMEAIQEw";
    public const string LEADERBOARD02_NAME              = "leaderboard_fight_2_charles_brown";
    public const string LEADERBOARD02_ID                = "CgkIrdZqsAMEAIQFA";
    public const string LEADERBOARD03_NAME              = "leaderboard_fight_3_yao_xao";
    public const string LEADERBOARD03_ID                = "CgkIrdZqsAMEAIQFQ";
    public const string LEADERBOARD04_NAME              = "leaderboard_fight_4_frank_rola";
    public const string LEADERBOARD04_ID                = "CgkIrdZqsAMEAIQFg";
    public const string LEADERBOARD05_NAME              = "leaderboard_fight_5_caiman";
    public const string LEADERBOARD05_ID                = "CgkIrdZqsAMEAIQFw";
    public const string LEADERBOARD06_NAME              = "leaderboard_fight_6_tom_crazy";
    public const string LEADERBOARD06_ID                = "CgkIrdZqsAMEAIQGA";
    public const string LEADERBOARD07_NAME              = "leaderboard_fight_7_lucas_bird";
    public const string LEADERBOARD07_ID                = "CgkIrdZqsAMEAIQGQ";
    public const string LEADERBOARD08_NAME              = "leaderboard_fight_8_kamikace_joe";
    public const string LEADERBOARD08_ID                = "CgkIrdZqsAMEAIQGg";
    public const string LEADERBOARD09_NAME              = "leaderboard_fight_9_george_milk";
    public const string LEADERBOARD09_ID                = "CgkIrdZqsAMEAIQGw";
    public const string LEADERBOARD10_NAME              = "leaderboard_fight_10_mad_frank";
    public const string LEADERBOARD10_ID                = "CgkIrdZqsAMEAIQHA";
    public const string LEADERBOARD11_NAME              = "leaderboard_fight_11_joe_loans";
    public const string LEADERBOARD11_ID                = "CgkIrdZqsAMEAIQHQ";
    public const string LEADERBOARD12_NAME              = "leaderboard_fight_12_rules";
    public const string LEADERBOARD12_ID                = "CgkIrdZqsAMEAIQHg";
    public const string LEADERBOARD13_NAME              = "leaderboard_fight_13_paul_shark";
    public const string LEADERBOARD13_ID                = "CgkIrdZqsAMEAIQHw";
    public const string LEADERBOARD14_NAME              = "leaderboard_fight_14_omar";
    public const string LEADERBOARD14_ID                = "CgkIrdZqsAMEAIQIA";
    public const string LEADERBOARD15_NAME              = "leaderboard_fight_15_anthony";
    public const string LEADERBOARD15_ID                = "CgkIrdZqsAMEAIQIQ";
    public const string LEADERBOARD16_NAME              = "leaderboard_fight_16_fury_jam";
    public const string LEADERBOARD16_ID                = "CgkIrdZqsAMEAIQIg";
    public const string LEADERBOARD17_NAME              = "leaderboard_fight_17_beenie";
    public const string LEADERBOARD17_ID                = "CgkIrdZqsAMEAIQIw";
    public const string LEADERBOARD18_NAME              = "leaderboard_fight_18_chan";
    public const string LEADERBOARD18_ID                = "CgkIrdZqsAMEAIQJA";
    /// <summary>
    /// Display text for the player: the signed-in player's name while connected, a disconnected
    /// message otherwise; it is written only by Start and the two connection handlers.
    /// </summary>
    string playerLabel = "Player disconnected";


    void Start()
    {
        // Keeps this object across scene loads so the listeners and the connection outlive the
        // scene that created it.
        DontDestroyOnLoad(gameObject);
        playerLabel = "Player Diconnected";
        // Event names are plain strings and must match the ones removed in OnDestroy; handlers
        // wrapped in DataEventHandlerFunction receive a CEvent whose data carries the result.
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", new EventHandlerFunction(OnPlayerConnected));
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_disconnected", new EventHandlerFunction(OnPlayerDisconnected));
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("connection_result_received", new DataEventHandlerFunction(OnConnectionResult));
        SA_Singleton<GooglePlayManager>.instance.addEventListener("achievement_updated", new DataEventHandlerFunction(OnAchivmentUpdated));
        SA_Singleton<GooglePlayManager>.instance.addEventListener("achievements_loaded", new EventHandlerFunction(OnAchievmnetsLoadedInfoListner));


        // If the connection is already up before these listeners exist, the handler is called
        // directly so playerLabel gets the player's name without waiting for a player_connected
        // event.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
            OnPlayerConnected();
        }
        // Runs ConnectPlayer once, three seconds after Start; Invoke is not repeating, so a failed
        // attempt is not retried from here.
        Invoke("ConnectPlayer", 3);

		// Tracking is started before the tracker ID is set, and the Android ID is the one passed
		// here.
		SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();
		SA_Singleton<AndroidGoogleAnalytics>.instance.SetTrackerID( TrackingID_Android );
    }


    // -----------------------------
    // INIT
    // -----------------------------

    private void ConnectPlayer() {
        Debug.Log("GooglePlayManager State  -> " + GooglePlayConnection.state.ToString());
        // In the connecting or connected states, any still-pending scheduled ConnectPlayer call is
        // cancelled; connect() below is called in every state.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTING || GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
            CancelInvoke("ConnectPlayer");
        }
        // Results of this attempt are delivered to the handlers registered in Start.
        SA_Singleton<GooglePlayConnection>.instance.connect();
    }

    // -----------------------------
    // Events
    // -----------------------------

    private void OnConnectionResult(CEvent e) {
        // Reads the result code from the event payload and shows it both in the status bar and in
        // the log.
        GooglePlayConnectionResult res = e.data as GooglePlayConnectionResult;
        SA_StatusBar.text = "ConnectionResul:  " + res.code.ToString();
        Debug.Log( res.code.ToString() ); 
    }

    private void OnAchivmentUpdated(CEvent e) {
        GP_GamesResult result = e.data as GP_GamesResult;
        // The status bar shows the achievement id on one line and the result message on the next,
        // split by the newline.
        SA_StatusBar.text = "Achievment Updated: Id: " + result.achievementId + "\n status: " + result.message;
    }

    private void OnPlayerConnected() {
        // Takes the name from GooglePlayManager's current player object, since this handler takes
        // no arguments and gets nothing from the event.
        playerLabel = SA_Singleton<GooglePlayManager>.instance.player.name;
    }

    private void OnPlayerDisconnected() {
        playerLabel = "Player disconnected";
    }

    /// <summary>
    /// Has no body: achievements_loaded is subscribed and unsubscribed, but receiving it changes
    /// nothing.
    /// </summary>
    void OnAchievmnetsLoadedInfoListner()
    {
    }

    //Button Actions
    public void ShowLeaderBoardsUI() {
        // Public so UI buttons can call it; the screen shown is the service's own leaderboard
        // list.
        SA_Singleton<GooglePlayManager>.instance.showLeaderBoardsUI();
    }


    public void ShowAchivmentsUI() {
        SA_Singleton<GooglePlayManager>.instance.showAchievementsUI();
    }


    void ResetAllAchievements() {
        // Resets every achievement through GooglePlayManager; the popup below is shown as soon as
        // this call returns.
        SA_Singleton<GooglePlayManager>.instance.ResetAllAchievements();
        AN_PoupsProxy.showMessage("Reset Achievements Complete: ", "Reset Complete, but since this is feature for testing only, achivment data cache will be updated after next interaction with acheivment");
    }

    void ResetBoard() {
        // Resets the eighteen leaderboards one by one by their _NAME constants, 01 through 18; a
        // new leaderboard needs its own line here.
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD01_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD02_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD03_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD04_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD05_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD06_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD07_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD08_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD09_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD10_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD11_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD12_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD13_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD14_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD15_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD16_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD17_NAME);
        SA_Singleton<GooglePlayManager>.instance.resetLeaderBoard(LEADERBOARD18_NAME);
        // One popup covers all eighteen resets.
        AN_PoupsProxy.showMessage("Reset LeaderBoards Complete: ", "Reset Complete, but since this is feature for testing only, achivment data cache will be updated after next interaction with acheivment");
    }

    /// <summary>
    /// Because of DontDestroyOnLoad, this runs when the object is explicitly destroyed or the
    /// application quits, not on scene changes.
    /// </summary>
    void OnDestroy() {
        Debug.Log( "Connect Googleplay ... destruyendo" );

        // Each singleton's IsDestroyed is checked before its instance is used, so teardown skips a
        // plugin object that is already gone.
        if (!SA_Singleton<GooglePlayConnection>.IsDestroyed)
        {
            // Disconnects only from the connected state; in other states the listeners are still
            // removed.
            if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
            {
                SA_Singleton<GooglePlayConnection>.instance.disconnect();
            }
            // Removes the three connection listeners added in Start, with the same event names and
            // handler methods.
            SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_connected", new EventHandlerFunction(OnPlayerConnected));
            SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_disconnected", new EventHandlerFunction(OnPlayerDisconnected));
            SA_Singleton<GooglePlayConnection>.instance.removeEventListener("connection_result_received", new DataEventHandlerFunction(OnConnectionResult));
        }
        if (!SA_Singleton<GooglePlayManager>.IsDestroyed)
        {
            // Same for the two GooglePlayManager listeners.
            SA_Singleton<GooglePlayManager>.instance.removeEventListener("achievement_updated", new DataEventHandlerFunction(OnAchivmentUpdated));
            SA_Singleton<GooglePlayManager>.instance.removeEventListener("achievements_loaded", new EventHandlerFunction(OnAchievmnetsLoadedInfoListner));
        }
    }
 }
