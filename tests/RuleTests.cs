/*
 * Checks the rules behind the jobs: how rounds and knockouts pick a winner, when endBattle unlocks
 * rings and skins, where padlocks appear, how keys are recorded and matched as combos, how each
 * button layout maps to punches, how guard lessens damage, and where the results buttons lead.
 * Most tests reach a battle through Game.ToMenu and Game.ToBattle, then set lives, damage or flags
 * on the fighters directly so each outcome depends on values the test chose.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Zeroes every enemy punch so the player's life changes only when a test sets it, letting
	/// EndRound decide rounds by the lives it writes.
	/// </summary>
	static void Harmless()
	{
		AiMecanimScript ai = Game.Get<AiMecanimScript>("Enemy");
		ai.damageJab = ai.damageCross = ai.damageUpperLeft = ai.damageUpperRight = ai.damageCombo1 = ai.damageCombo2 = ai.damageCombo3 = 0;
	}

	/// <summary>
	/// Waits in half-second steps until the clock reads 01, sets both lives, then waits 1.1 s so
	/// time runs out and the round is judged on those lives; 40 against 60 goes to the enemy.
	/// </summary>
	static void EndRound(Game g, float playerLife, float enemyLife)
	{
		while (Game.Label("TimeLabel") != "01") g.Run("wait 0.5");
		Game.Get<playerStatus>("Player").life = playerLife;
		Game.Get<AiMecanimScript>("Enemy").life = enemyLife;
		g.Run("wait 1.1");
	}

	/// <summary>
	/// Winner marks stay in the scene and are shown by enabling their sprite, so Find succeeds
	/// whether a mark is shown or not.
	/// </summary>
	static bool Shown(string sprite) { return GameObject.Find(sprite).GetComponent<UISprite>().enabled; }

	[Fact]
	public void Rounds_GoToTheMoreLifeTiesToThePlayerAndAKnockOutAddsThree()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			Harmless();
			EndRound(g, 50, 50);
			Assert.True(Shown("Winner1Player"));
			Assert.False(Shown("Winner1Enemy"));
			EndRound(g, 40, 60);
			Assert.True(Shown("Winner1Enemy"));
			Assert.False(Shown("Winner2Player"));
			// After one round each, a 30 to 30 tie goes to the player, who wins the fight.
			EndRound(g, 30, 30);
			Assert.Equal("Player", LevelManager.winner);
			Assert.True(Shown("Winner2Player"));
			g.Run("wait 3.5");
			Assert.Equal("You win", Game.Label("Result"));
		}
		// A knockout after losing round one still wins, recorded as PlayerKO; quick game grants no
		// unlock, so the info points to championship.
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			Harmless();
			EndRound(g, 40, 60);
			g.KnockOut();
			Assert.Equal("PlayerKO", LevelManager.winner);
			Assert.Equal("to unlock bosses, fight in \nchampionship mode", Game.Label("ResultInfo"));
		}
	}

	[Fact]
	public void Unlocks_OnlyInChampionshipAndOnlyForTheFurthestBoss()
	{
		using (Game g = new Game())
		{
			GameManager gm = GameManager.getPtr();
			// Mode game true is quick game, where endBattle(1) unlocks nothing.
			gm.setModeGame(true);
			gm.endBattle(1);
			Assert.Equal(1, gm.getUnlocksEnemies());
			gm.setModeGame(false);
			// In championship, beating boss 1 raises enemies and skins to 2.
			gm.endBattle(1);
			Assert.Equal(2, gm.getUnlocksEnemies());
			Assert.Equal(2, PlayerPrefs.GetInt("unlocksSkins"));
			// The new-enemy flag reads true once and false after that.
			Assert.True(gm.getUnlockEnemy());
			Assert.False(gm.getUnlockEnemy());
			// Beating boss 1 again leaves rings at 2; only beating the furthest unlocked boss, 2,
			// raises them to 3.
			gm.endBattle(1);
			Assert.Equal(2, gm.getUnlocksRings());
			gm.endBattle(2);
			Assert.Equal(3, gm.getUnlocksRings());
		}
	}

	[Fact]
	public void Padlocks_FollowTheRingAndSkinCountsInBothScreens()
	{
		// Two rings and one skin: enemies from the third on are locked, and skins from the second
		// on.
		using (Game g = new Game(null, "unlocksRings=2\nunlocksSkins=1\n"))
		{
			g.ToMenu();
			g.Run("press QuickGame", "press eContinue", "press eRight");
			Assert.DoesNotContain("sprite Padlock", g.Show);
			g.Run("press eRight");
			Assert.Contains("sprite Padlock", g.Show);
			// Back and Continue keep the locked third enemy picked.
			g.Run("press eBack", "press eContinue");
			Assert.Contains("sprite Padlock", g.Show);
			g.Run("press eLeft", "press eContinue", "press eRight");
			Assert.Contains("sprite Padlock", g.Show);
			// A locked skin blocks Continue, so the screen stays on skin 2 of 7.
			g.Run("press eContinue");
			Assert.Contains("Select Skin    ( 2 de 7 )", Game.Label("TopText"));
			// Championship applies the same skin lock, and the locked pick is kept after Back and
			// Continue.
			g.Run("press eLeft", "press eBack", "press eBack", "press eBack", "press Championship", "press eContinue", "press eRight");
			Assert.Contains("Select Skin", Game.Label("TopText"));
			Assert.Contains("sprite Padlock", g.Show);
			g.Run("press eBack", "press eContinue");
			Assert.Contains("sprite Padlock", g.Show);
			g.Run("press eContinue");
			Assert.Contains("Select Skin    ( 2 de 7 )", Game.Label("TopText"));
		}
	}

	[Fact]
	public void Combos_MatchTheRecordedKeysAndTimeOut()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.Run("press QuickGame", "press eContinue", "press eContinue", "press eContinue", "wait 2.5");
			GameObject player = GameObject.FindWithTag("Player");
			// Only 2.5 s have passed, short of the 5.3 s ToBattle waits for the bell, and Combo1
			// stays off.
			player.SendMessage("Attack", "Combo1");
			g.Run("wait 0.2");
			Assert.False(player.GetComponent<Animator>().GetBool("Combo1"));
			g.Run("wait 2.8");
			KeyComboMngr combos = Object.FindObjectOfType<KeyComboMngr>();
			// A lone key left for 0.6 s is cleared from the record.
			g.Run("key R", "wait 0.6");
			Assert.Equal("", combos.keyPressed[0]);
			// Keys 0.1 s apart are kept in order: R, E, T and F record Jab, UpperCut, Hook and
			// Guard.
			g.Run("key R", "wait 0.1", "key E", "wait 0.1", "key T", "wait 0.1", "key F");
			Assert.Equal(new[] { "Jab", "UpperCut", "Hook", "Guard" }, combos.keyPressed[0..4]);
			int hits = LevelManager.playerTotalHits;
			// 0.3 s later the record counts one hit and is cleared.
			g.Run("wait 0.3");
			Assert.Equal(hits + 1, LevelManager.playerTotalHits);
			Assert.Equal("", combos.keyPressed[0]);
			// After every slot is filled with A, the Jab button still logs no error and records
			// into slot 0.
			for (int i = 0; i < combos.keyPressed.Length; i++) g.Run("key A");
			Assert.DoesNotContain("Error", g.Run("touch ButtonJab"));
			Assert.Equal("Jab", combos.keyPressed[0]);
		}
	}

	[Fact]
	public void Buttons_MapToPunchesInTheStandardAndProLayouts()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			// In Standard layout each button lands its punch, giving two hits, and the Pro-only
			// ButtonJabD is absent.
			g.Run("touch ButtonJab", "wait 0.6", "touch ButtonUpperCut", "wait 0.1");
			Assert.Equal(2, LevelManager.playerTotalHits);
			Assert.Null(GameObject.Find("ButtonJabD"));
		}
		using (Game g = new Game(null, "mode=1\n"))
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			g.Run("touch ButtonJabD", "wait 0.6", "touch ButtonHookI", "wait 0.6", "key R", "wait 0.1");
			Assert.Equal(2, LevelManager.playerTotalHits);
			Assert.Null(GameObject.Find("ButtonJab"));
		}
	}

	[Fact]
	public void Damage_IsLessenedByTheGuardForBothFighters()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("QuickGame", 3);
			GameObject player = GameObject.FindWithTag("Player"), enemy = GameObject.FindWithTag("Enemy");
			playerStatus status = player.GetComponent<playerStatus>();
			AiMecanimScript ai = enemy.GetComponent<AiMecanimScript>();
			float life = status.getLife();
			// With stamina at 100, an unguarded 10 takes 10 life and leaves half the stamina.
			status.stamina = 100;
			player.SendMessage("Damage", 10f);
			Assert.Equal(life - 10, status.getLife());
			Assert.Equal(0.5f, status.getStaminaRelative());
			Assert.Equal(1, LevelManager.enemySuccessfulHits);
			player.GetComponent<playerAnimationMecanim>().guard = true;
			player.SendMessage("Damage", 10f);
			// Guarded, the same 10 takes only 2 life and brings stamina relative to 0.4.
			Assert.Equal(life - 12, status.getLife());
			Assert.Equal(0.4f, status.getStaminaRelative(), 3);
			// Covered, the enemy loses 2 of 10; uncovered it loses the full 10, and only that
			// counts as a player hit.
			ai.isCovered = true;
			enemy.SendMessage("LoseLife", 10f);
			Assert.Equal(98, ai.getLife());
			ai.isCovered = false;
			enemy.SendMessage("LoseLife", 10f);
			Assert.Equal(88, ai.getLife());
			Assert.Equal(1, LevelManager.playerSuccessfulHits);
			AiAnimationMecanim aiAnimation = enemy.GetComponent<AiAnimationMecanim>();
			aiAnimation.SetAllToFalse();
			// A cover of 0.95 turns the next Jab impact into a guarded hit instead of a plain one.
			enemy.SendMessage("Covered", 0.95f);
			enemy.SendMessage("Impact", "Jab");
			Assert.True(aiAnimation.hitGuarded);
			Assert.False(aiAnimation.hit);
			player.GetComponent<playerAnimationMecanim>().guard = false;
			// An unguarded 100 ends the fight with Enemy as winner.
			player.SendMessage("Damage", 100f);
			Assert.Equal("Enemy", LevelManager.winner);
		}
	}

	[Fact]
	public void Results_ContinueRetryNextBattleAndBack()
	{
		using (Game g = new Game())
		{
			g.ToMenu();
			g.ToBattle("Championship", 2);
			g.KnockOut();
			// Continue after the win refights the same boss with full enemy life.
			g.Run("press eContinue", "wait 5.3");
			Assert.Equal("EnemyBoxer01Johnny Punch", LevelManager.getPTR().getEnemy().name);
			Assert.Equal(1, Game.Get<AiMecanimScript>("Enemy").getLifeRelative());
			g.KnockOut();
			// eLeft on results starts the same fight again.
			g.Run("press eLeft", "wait 5.3");
			Assert.Equal(5, Application.loadedLevel);
			Assert.Equal("EnemyBoxer01Johnny Punch", LevelManager.getPTR().getEnemy().name);
			g.KnockOut();
			// Next battle moves to boss 2 and its ring while keeping skin 1.
			g.Run("press eNextBattle", "wait 5.3");
			Assert.Equal("EnemyBoxer02Charles Brown", LevelManager.getPTR().getEnemy().name);
			Assert.Equal("Ring02", LevelManager.getPTR().getRing().name);
			Assert.Equal("Player01Skin", LevelManager.getPTR().getPlayer().name);
			// At one point of life the player loses, and the loss offers no Continue.
			Game.Get<playerStatus>("Player").life = 1;
			while (Application.loadedLevel == (int)GameManager.Escenas.Battle) g.Run("wait 1");
			Assert.Equal("You lose", Game.Label("Result"));
			Assert.Null(GameObject.Find("eContinue"));
			// Back returns to the menu and clears both fighters.
			g.Run("press eBack");
			Assert.Equal(1, Application.loadedLevel);
			Assert.Null(GameObject.FindWithTag("Player"));
			Assert.Null(GameObject.FindWithTag("Enemy"));
		}
	}
}
