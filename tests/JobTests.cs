/*
 * Plays each job of the game end to end through Game, which starts Host with a temporary
 * PlayerPrefs file and random seed 7, sends it press, wait, key, hold, touch and stick commands,
 * and reads back scenes, labels and component state. Each test builds its own Game inside using,
 * so the console is restored and the prefs file it made is deleted. Tests that pass saved prefs
 * text start from that progress instead of the first-run values. Scene indices stand for screens:
 * 0 loading, 1 menu, 2 quick game, 3 championship, 4 options, 5 battle, 6 results.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played through the host as a player would.</summary>
public class JobTests
{
	[Fact]
	public void Start_LoadsFirstRunProgressAndReachesTheMenuWithMusic()
	{
		using (Game g = new Game())
		{
			GameManager gm = GameManager.getPtr();
			// Before any wait the host is still on scene 0 with first-run progress: one enemy and
			// one skin unlocked, and control mode true, which the Options screen shows as
			// Standard.
			Assert.Equal(0, Application.loadedLevel);
			Assert.Equal(1, gm.getUnlocksEnemies());
			Assert.Equal(1, PlayerPrefs.GetInt("unlocksSkins"));
			Assert.True(gm.getControlMode());
			// After 1.2 s the loaded level is still the loading scene, so the menu is reached only
			// by pressing MainMenu, as Game.ToMenu also does.
			g.Run("wait 1.2");
			Assert.Equal("0.LoadingAssests", Application.loadedLevelName);
			g.Run("press MainMenu");
			Assert.Equal(1, Application.loadedLevel);
			// GameManager outlives the scene change as the same instance, and its audio source is
			// the one that switches to the menu clip and plays.
			Assert.Same(gm, GameManager.getPtr());
			Assert.Equal("menu", gm.audio.clip.name);
			Assert.True(gm.audio.isPlaying);
		}
	}

	[Fact]
	public void MainMenu_ShowsOneBoxerAndItsButtonsLoadTheirScreens()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			// Show prints one drawn item per line, so exactly one line starting with "sprite
			// Boxer" means exactly one boxer on the menu.
			Assert.Single(g.Show.Split('\n'), l => l.StartsWith("sprite Boxer"));
			UILabel loading = Camera.main.GetComponent<MainMenuManager>().loadingLbl;
			Assert.False(loading.gameObject.activeSelf);
			// OnPress is sent straight to the button so the loading label can be seen turning on
			// before any time passes; the switch to scene 2 only follows a wait.
			GameObject.Find("QuickGame").SendMessage("OnPress", false);
			Assert.True(loading.gameObject.activeSelf);
			g.Run("wait 0.1");
			Assert.Equal(2, Application.loadedLevel);
			// Mode game is true for quick game and false for championship; RuleTests relies on the
			// same split when endBattle grants unlocks.
			Assert.True(GameManager.getPtr().getModeGame());
			g.Run("press eBack", "press Championship");
			Assert.Equal(3, Application.loadedLevel);
			Assert.False(GameManager.getPtr().getModeGame());
			g.Run("press eBack", "press Options");
			Assert.Equal(4, Application.loadedLevel);
		}
	}

	[Fact]
	public void Options_ControlModeIsShownAndKeptAcrossRestartsAndResetClearsProgress()
	{
		// This file is made here rather than by Game, so it outlives the first Game and the second
		// one reads what the first saved; the test deletes it itself at the end.
		string prefs = Path.GetTempFileName();
		using (Game g = new Game(prefs, "unlocksRings=3\nunlocksSkins=3\n"))
		{
			g.ToMenu();
			g.Run("press Options");
			Assert.Contains("sprite StandardSelected", g.Show);
			g.Run("press Pro");
			Assert.Contains("sprite ProSelected", g.Show);
			Assert.DoesNotContain("sprite StandardSelected", g.Show);
		}
		using (Game g = new Game(prefs))
		{
			// The restart takes its settings from the file: the Pro pick is read back as control
			// mode false, and the saved unlocksRings=3 gives three enemies.
			Assert.False(GameManager.getPtr().getControlMode());
			Assert.Equal(3, GameManager.getPtr().getUnlocksEnemies());
			g.ToMenu();
			g.Run("press Options");
			Assert.Contains("sprite ProSelected", g.Show);
			// Reset writes the first-run values back: one ring, one skin and mode 0. Pro is stored
			// as mode=1 (RuleTests seeds it that way), so mode 0 means Standard again.
			g.Run("press eResetSaveData");
			Assert.Equal(1, PlayerPrefs.GetInt("unlocksRings"));
			Assert.Equal(0, PlayerPrefs.GetInt("mode"));
			Assert.Equal(1, GameManager.getPtr().getUnlocksSkins());
			g.Run("press eBack");
			Assert.Equal(1, Application.loadedLevel);
		}
		File.Delete(prefs);
	}

	[Fact]
	public void QuickGame_PicksWrapAreLockedByPadlockAndReachTheBattle()
	{
		// With two rings and two skins unlocked, the entries of each seven-item list from the
		// third onward carry a padlock.
		using (Game g = new Game(null, "unlocksRings=2\nunlocksSkins=2\n"))
		{
			g.ToMenu();
			g.Run("press QuickGame");
			Assert.Contains("( 1 de 7 )", Game.Label("TopText"));
			// The list wraps: moving left from item 1 gives item 7 of 7, which is locked here.
			g.Run("press eLeft");
			Assert.Contains("( 7 de 7 )", Game.Label("TopText"));
			Assert.Contains("sprite Padlock", g.Show);
			g.Run("press eContinue");
			Assert.Contains("Select Enemy", Game.Label("TopText"));
			g.Run("press eRight", "press eRight", "press eContinue", "press eRight", "press eContinue");
			Assert.DoesNotContain("sprite Padlock", g.Show);
			g.Run("press eRight", "press eBack", "press eContinue", "wait 2");
			Assert.Contains("Select Skin    ( 2 de 7 )", Game.Label("TopText"));
			GameObject skin = GameObject.Find("Player02Skin");
			// The camera sits 1.5 above and 4 along z from the chosen skin, so the skin screen
			// frames the picked boxer.
			Assert.True(Vector3.Distance(Camera.main.transform.position, skin.transform.position + new Vector3(0, 1.5f, 4)) < 0.1f);
			g.Run("press eContinue", "wait 5.3");
			Assert.Equal(5, Application.loadedLevel);
			// Object names join a prefix, a two-digit number and, for enemies, the boxer's name;
			// all three second entries were picked.
			Assert.Equal("EnemyBoxer02Charles Brown", LevelManager.getPTR().getEnemy().name);
			Assert.Equal("Player02Skin", LevelManager.getPTR().getPlayer().name);
			Assert.Equal("Ring02", LevelManager.getPTR().getRing().name);
		}
	}

	[Fact]
	public void Championship_LockedBossIsBlockedAndThePickReachesTheBattleWithItsRing()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			// Championship opens on Johnny Punch; one step right shows Charles Brown, still locked
			// with a single ring, and Continue then stays on Select Boss.
			g.Run("press Championship", "press eRight");
			Assert.Contains("Charles Brown", Game.Label("TopText"));
			Assert.Contains("sprite Padlock", g.Show);
			g.Run("press eContinue");
			Assert.Contains("Select Boss", Game.Label("TopText"));
			g.Run("press eLeft", "press eContinue");
			Assert.Contains("Select Skin", Game.Label("TopText"));
			g.Run("press eContinue", "wait 5.3");
			Assert.Equal("EnemyBoxer01Johnny Punch", LevelManager.getPTR().getEnemy().name);
			Assert.Equal("Ring01", LevelManager.getPTR().getRing().name);
			// A CubeMap-tagged object is present in the championship battle.
			Assert.NotNull(GameObject.FindWithTag("CubeMap"));
		}
		using (Game g = new Game())
		{
			g.ToMenu();
			g.Run("press Championship", "press eContinue");
			// The second run destroys the CubeMap before the fight; ToBattle's check for scene 5
			// shows that the battle still loads without it.
			Object.Destroy(GameObject.FindWithTag("CubeMap"));
			g.ToBattle("eContinue", 1);
		}
	}

	[Fact]
	public void Battle_TheClockRunsTheAiFightsAndThePlayerMovesAndPunches()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			// Three continues from quick game pick the first ring, enemy and skin.
			g.ToBattle("QuickGame", 3);
			Assert.Equal("battle", GameManager.getPtr().audio.clip.name);
			// The round clock starts at 45 and counts down; after 9 s it would read 36 if nothing
			// held it, and only 40 or less is required.
			Assert.Equal("45", Game.Label("TimeLabel"));
			float start = Game.Distance();
			g.Run("wait 9");
			Assert.True(int.Parse(Game.Label("TimeLabel")) <= 40);
			Assert.True(Game.Distance() < start);
			Assert.True(Game.Get<playerStatus>("Player").getLifeRelative() < 1);
			// Exact equality requires the life bar's fill to be the player's relative life itself.
			Assert.Equal(Game.Get<playerStatus>("Player").getLifeRelative(), GameObject.Find("PlayerLifeBar").GetComponent<UISprite>().fillAmount);
			Vector3 before = GameObject.FindWithTag("Player").transform.position;
			g.Run("hold W", "wait 0.5", "release W");
			Assert.NotEqual(before, GameObject.FindWithTag("Player").transform.position);
			Assert.True(Vector3.Distance(Camera.main.transform.position, GameObject.FindWithTag("Player").transform.position) < 4);
			while (Game.Distance() > 2.2f) g.Run("stick 0 1");
			// Stick 0 0 stops the walk before punching at 2.2, the reach Game.KnockOut also uses;
			// R and T are 0.6 s apart and both must land, making two player hits.
			g.Run("stick 0 0", "key R", "wait 0.6", "key T", "wait 0.1");
			Assert.Equal(2, LevelManager.playerTotalHits);
			Assert.True(Game.Get<AiMecanimScript>("Enemy").getLifeRelative() < 1);
		}
	}

	[Fact]
	public void Pause_HoldsTheClockAndItsButtonsContinueRetryShowCombosAndExit()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			g.Run("wait 2", "press Pause");
			string time = Game.Label("TimeLabel");
			// With timeScale at 0, three seconds of waiting leave the clock label unchanged and
			// the standard HUD hidden.
			g.Run("wait 3");
			Assert.Equal(time, Game.Label("TimeLabel"));
			Assert.Equal(0, Time.timeScale);
			Assert.Null(GameObject.Find("HUDStandard"));
			g.Run("press Combos");
			Assert.NotNull(GameObject.Find("CombosPanel"));
			g.Run("press CloseCombos");
			Assert.Null(GameObject.Find("CombosPanel"));
			// After Continue the pause panel and HUD swap back, and two seconds now change the
			// clock.
			g.Run("press eContinue", "wait 2");
			Assert.Null(GameObject.Find("PausePanel"));
			Assert.NotNull(GameObject.Find("HUDStandard"));
			Assert.NotEqual(time, Game.Label("TimeLabel"));
			LevelManager first = LevelManager.getPTR();
			// Retry builds a new LevelManager and puts timeScale back to 1.
			g.Run("press Pause", "press eRetry", "wait 0.1");
			Assert.NotSame(first, LevelManager.getPTR());
			Assert.Equal(1, Time.timeScale);
			// Exit from pause returns to the menu and leaves no Player-tagged object behind.
			g.Run("wait 5", "press Pause", "press eExit");
			Assert.Equal(1, Application.loadedLevel);
			Assert.Null(GameObject.FindWithTag("Player"));
		}
	}

	[Fact]
	public void Results_ChampionshipKnockOutUnlocksTheNextBossAndTheLastMakesWorldChampion()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("Championship", 2);
			// Knocking out the first boss in championship raises unlocksRings from 1 to 2 and
			// offers the next battle.
			g.KnockOut();
			Assert.Equal("You win", Game.Label("Result"));
			Assert.Equal("you have unlocked a new boss battle", Game.Label("ResultInfo"));
			Assert.Equal(2, PlayerPrefs.GetInt("unlocksRings"));
			Assert.NotNull(GameObject.Find("eNextBattle"));
			Assert.True(LevelManager.playerTotalHits > 0);
		}
		using (Game g = new Game(null, "unlocksRings=7\nunlocksSkins=7\n"))
		{
			g.ToMenu();
			// With all seven rings unlocked, eLeft wraps the boss list to its last entry.
			g.Run("press Championship", "press eLeft");
			g.ToBattle("eContinue", 1);
			g.KnockOut();
			// Beating the last boss shows the world champion panel in place of the win panel and
			// offers no next battle.
			Assert.Equal("Congratulations", Game.Label("ResultInfo"));
			Assert.NotNull(GameObject.Find("WorldChampionPanel"));
			Assert.Null(GameObject.Find("WinPanel"));
			Assert.Null(GameObject.Find("eNextBattle"));
		}
	}

	[Fact]
	public void GooglePlay_ConnectsAtStartKeepsResultsAndShowsThem()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.Run("wait 2");
			// The connection is checked only after the menu and two seconds of waiting.
			Assert.True(GooglePlayConnection.CheckState());
			g.ToBattle("QuickGame", 3);
			g.KnockOut();
			GooglePlayManager gp = SA_Singleton<GooglePlayManager>.instance;
			// For a quick game win over Johnny Punch the leaderboard entry holds the player's
			// remaining life, rounded.
			int score = gp.scores["leaderboard_fight_1_johnny_punch"];
			Assert.Equal(Mathf.RoundToInt(Game.Get<playerStatus>("Player").getLife()), score);
			Assert.Contains("achievement_johnny_punch_defeated", gp.achievements);
			// Run returns console output, and these buttons print what GooglePlayManager holds.
			Assert.Contains("leaderboard_fight_1_johnny_punch: " + score, g.Run("press Leaderboard"));
			Assert.Contains("achievement_johnny_punch_defeated", g.Run("press Achievements"));
		}
	}

	[Fact]
	public void Ads_InterstitialsBannerAndLayoutsForTheFreeVersionNoneForThePaidOne()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.Run("wait 1");
			AdManager ads = AdManager.instance;
			int shown = ads.interstitialsShown;
			g.Run("press QuickGame", "press eRight");
			// Opening quick game and moving one pick shows three interstitials counted on
			// AdManager.
			Assert.Equal(shown + 3, ads.interstitialsShown);
			Assert.True(AdmobAd.Instance().bannerShown);
			PubliMngr.instance.ShowInterstitialPubli();
			// PubliMngr's interstitial is counted on AdmobAd, apart from AdManager's count.
			Assert.Equal(1, AdmobAd.Instance().interstitialsShown);
			g.Run("press eLeft");
			g.ToBattle("eContinue", 2);
			// In the free version the battle places Time at y 25 and offsets the joystick by (0,
			// -35).
			Assert.Equal(25f, GameObject.Find("Time").transform.localPosition.y);
			Assert.Equal(new Vector2(0, -35), GameObject.Find("Joystick").GetComponent<EasyJoystick>().JoystickPositionOffset);
			// With PRO_VERSION set, the same path from pause to a pick shows no interstitial.
			ads.PRO_VERSION = true;
			shown = ads.interstitialsShown;
			g.Run("press Pause", "press eExit", "press QuickGame", "press eRight");
			Assert.Equal(shown, ads.interstitialsShown);
		}
	}

	[Fact]
	public void Social_ButtonsSignInThenPostAndShowThePostedPanel()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			// The first press only signs in; the post and its panel come 3.1 s later.
			Assert.Contains("Facebook: signed in", g.Run("press Facebook"));
			Assert.Null(GameObject.Find("PostedPanel"));
			Assert.Contains("Facebook: posted", g.Run("wait 3.1"));
			Assert.NotNull(GameObject.Find("PostedPanel"));
			g.Run("press ClosePosted");
			Assert.Null(GameObject.Find("PostedPanel"));
			Assert.Contains("Twitter: signed in", g.Run("press Twitter"));
			Assert.Contains("Twitter: posted", g.Run("wait 3.1"));
			// Once signed in, a later press posts at once.
			Assert.Contains("Facebook: posted", g.Run("press Facebook"));
		}
	}

	[Fact]
	public void BackKey_GoesBackOnEachScreenPausesTheBattleAndQuitsFromTheMenu()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			// Escape on Options returns to the menu.
			g.Run("press Options", "key Escape");
			Assert.Equal(1, Application.loadedLevel);
			// On the quick game screens Escape steps back one pick, and from the first pick it
			// returns to the menu.
			g.Run("press QuickGame", "press eContinue", "key Escape");
			Assert.Contains("Select Enemy", Game.Label("TopText"));
			g.Run("key Escape");
			Assert.Equal(1, Application.loadedLevel);
			g.ToBattle("QuickGame", 3);
			// In battle Escape opens the pause panel.
			g.Run("key Escape");
			Assert.NotNull(GameObject.Find("PausePanel"));
			g.Run("press eContinue");
			g.KnockOut();
			// On results Escape goes to the menu; on the menu it quits, so Host.Command returns
			// false and Application.isPlaying turns false.
			g.Run("key Escape");
			Assert.Equal(1, Application.loadedLevel);
			Assert.False(Host.Command("key Escape"));
			Assert.False(Application.isPlaying);
		}
	}

	[Fact]
	public void SmallParts_RotateCopyCountAndShowFacesAndSkyboxes()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.Run("press QuickGame");
			// The enemy on the pick screen turns, so its y angle differs after half a second.
			Quaternion turn = GameObject.Find("EnemyBoxer01Johnny Punch").transform.rotation;
			g.Run("press eContinue", "press eRight", "wait 0.5");
			Assert.NotEqual(turn.eulerAngles.y, GameObject.Find("EnemyBoxer01Johnny Punch").transform.rotation.eulerAngles.y);
			// Picking the second enemy shows skybox Sky2; returning to the first gives Sky1 in its
			// battle.
			Assert.Equal("Sky2", Camera.main.GetComponent<Skybox>().material.name);
			g.Run("press eLeft", "press eContinue", "press eContinue", "wait 5.3");
			// The flashes follow the battle camera within 0.2.
			Assert.True(Vector3.Distance(Camera.main.transform.position, GameObject.Find("CameraFlashes").transform.position) < 0.2f);
			Assert.EndsWith(" FPS", Game.Label("FPS"));
			// The face sprites take the picked skin and enemy numbers, both 01 here.
			Assert.Equal("face_player01", GameObject.Find("PlayerFace").GetComponent<UISprite>().spriteName);
			Assert.Equal("face_enemy01", GameObject.Find("EnemyFace").GetComponent<UISprite>().spriteName);
			Assert.Equal("Sky1", Camera.main.GetComponent<Skybox>().material.name);
		}
	}
}
