/*
 * Runs one boxing match inside a scene. Awake finds the tagged player, enemy and ring, places
 * them, resets life and the static hit statistics, then starts the first round coroutine. Each
 * round disables and then re-enables the fighters' control scripts and counts the clock down once
 * a second. Update ends the round when time runs out and awards it to the fighter with more
 * relative life. A knockout through KO, or a timeout in the last round, goes to EndGame, which
 * computes hit effectivity, sets the winner and loser animations, keeps the manager alive and
 * loads the results scene.
 */
using System;
using System.Collections;
using UnityEngine;

using Object = UnityEngine.Object;


public class LevelManager : MonoBehaviour {
    private const int ROUNDS_PER_GAME_DEFAULT = 3;
    private const int SECONDS_PER_ROUND_DEFAULT = 45;

    private const string PLAYER_HUD = "HUDStandard";
    private const string PLAYER_HUD_PRO = "HUDPro";

    private const string PLAYER_TAG = "Player";
    private const string ENEMY_TAG = "Enemy";
    private const string SCENARIO_TAG = "Scenario";
    private const string CUBE_MAP_TAG = "CubeMap";

    /// <summary>
    /// Number of rounds before a timeout ends the match; TimeOutRound compares it against
    /// currentRound after incrementing currentRound.
    /// </summary>
    public int roundsPerGame = ROUNDS_PER_GAME_DEFAULT;
    public int secondsPerRound = SECONDS_PER_ROUND_DEFAULT;
    private int currentRound = 1; // From 1 to N

    private GameObject _player;
    /// <summary>
    /// Fixed starting poses; Awake uses them, and ResetPlayer and ResetEnemy return the fighters to
    /// them between rounds.
    /// </summary>
    private Vector3 playerInitPosition = new Vector3(-3.7f, -0.01f, -3.5f);
    private Vector3 playerInitRotation = new Vector3(0, 45, 0);
    /// <summary>
    /// Life fractions sampled at each round timeout and again in EndGame, then exposed through the
    /// getters at the bottom.
    /// </summary>
    private float _relativePlayerLife;

    private GameObject _enemy;
    private Vector3 enemyInitPosition = new Vector3(3.7f, -0.01f, 3.5f);
    private Vector3 enemyInitRotation = new Vector3(0, -135, 0);
    private float _relativeEnemyLife;

    private GameObject _ring;
    private Vector3 ringInitPosition = Vector3.zero;
    private Vector3 ringInitRotation = Vector3.zero;

    //sounds
    public AudioClip BellAudio;
    public AudioClip PeopleAudio;
    public AudioClip ApplauseAudio;

    public GameObject fight, knock_out, time_out;
    public GameObject round_one, round_two, round_three;

    /// <summary>
    /// Seconds left in the current round. It stays 0 until the first round sets it, so the extra 2
    /// seconds in Update's check keep the timeout from firing before then.
    /// </summary>
    private int _currentSecond;
    /// <summary>
    /// Delay before the first round starts; Awake turns it into the absolute time
    /// timeToWaitInternal.
    /// </summary>
    public float timeToWait = 3.0f;
    private float timeToWaitInternal;

    /// <summary>
    /// These statics outlive this instance and its scene, so Awake zeroes all of them at the start
    /// of each match.
    /// </summary>
    public static int playerTotalHits = 0;
    public static int playerEffectivity = 0;
    public static int enemySuccessfulHits = 0;
    public static int enemyTotalHits = 0;
    public static int enemyEffectivity = 0;

    /// <summary>
    /// Stays empty while the match runs; Clock only counts down while it is empty.
    /// </summary>
    public static string winner = string.Empty;
    public static bool isKnockOut = false;

    public UILabel _debugLabel;

    public UISprite Winner1Player;
    public UISprite Winner2Player;
    public UISprite Winner1Enemy;
    public UISprite Winner2Enemy;
    /// <summary>
    /// Rounds won by each side. A knockout adds 3, and UpdatePlayersWinCount shows at most two
    /// sprites per side.
    /// </summary>
    private int playerWinCount;
    private int enemyWinCount;

    public static int playerSuccessfulHits = 0;
    public GameObject _cubeMap;

    private static LevelManager _instance;

    /// <summary>
    /// Returns the instance set by the most recent Awake, or null before any LevelManager has
    /// woken.
    /// </summary>
    public static LevelManager getPTR()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        timeToWaitInternal = Time.time + timeToWait;
        UpdatePlayersWinCount();
        winner = string.Empty;
        _player = GameObject.FindWithTag( PLAYER_TAG );
        _enemy = GameObject.FindWithTag( ENEMY_TAG );
        _ring = GameObject.FindWithTag( SCENARIO_TAG );
        // The ring, its cube map and the skybox change are set up only when a Scenario-tagged
        // object exists.
        if( _ring ) {

            _ring.transform.position = ringInitPosition;
            _ring.transform.rotation = Quaternion.Euler(ringInitRotation);
            GameObject _cubeMapInScene = GameObject.FindWithTag(CUBE_MAP_TAG);
            // A cube map already tagged in the scene is reused as it is; only a newly created one
            // is parented to the ring.
            if (_cubeMapInScene == null)
            {
                _cubeMapInScene = (GameObject)Object.Instantiate(_cubeMap);
                _cubeMapInScene.transform.parent = _ring.transform;
            }

            // Rings whose name contains "5" get the cube map lower and scaled larger; every other
            // ring gets the smaller placement.
            if (_ring.name.Contains("5"))
            {
                _cubeMapInScene.transform.localPosition = new Vector3(0.0f, -175.0f, 0.0f);
                _cubeMapInScene.transform.localScale = new Vector3(0.37f, 0.37f, 0.37f);
            }
            else
            {
                _cubeMapInScene.transform.localPosition = new Vector3(0.0f, -43.5f, 0.0f);
                _cubeMapInScene.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }

            _ring.GetComponent<RingSkybox>().changeSkyBoxMaterial();
        }

        // Until the first bell the player is driven by RandomFightMecanim with isIA set. The
        // winner and looser flags are cleared so no end pose from an earlier match remains.
        if (_player)
        {
            //Remove AutoRotate if exists
            if (_player.GetComponent<AutoRotate>() != null)
                Destroy(_player.GetComponent<AutoRotate>());

            _player.transform.position = playerInitPosition;
            _player.transform.eulerAngles = playerInitRotation;

			_player.GetComponent<playerStatus>().resetLife();
			if (_player.GetComponent<RandomFightMecanim>() == null)
			{
				_player.AddComponent<RandomFightMecanim>();
			}
			_player.GetComponent<RandomFightMecanim>().enabled = true;

			//enable mecanim
			_player.GetComponent<playerAnimationMecanim>().enabled = true;
			_player.GetComponent<playerAnimationMecanim>().isIA = true;
			_player.GetComponent<playerAnimationMecanim>().SetAllToFalse();
            _player.GetComponent<playerAnimationMecanim>().winner = false;
            _player.GetComponent<playerAnimationMecanim>().looser = false;
        }

        // Same idle setup for the enemy, whose life is reset through AiMecanimScript.
        if (_enemy)
        {
            //Remove AutoRotate if exists
            if(_enemy.GetComponent<AutoRotate>())
                Destroy(_enemy.GetComponent<AutoRotate>());
            _enemy.transform.position = enemyInitPosition;
            _enemy.transform.eulerAngles = enemyInitRotation;

            _enemy.GetComponent<AiMecanimScript>().resetLife();
            if (_enemy.GetComponent<RandomFightMecanim>() == null)
            {
                _enemy.AddComponent<RandomFightMecanim>();
            }
            _enemy.GetComponent<RandomFightMecanim>().enabled = true;
            _enemy.GetComponent<AiAnimationMecanim>().SetAllToFalse();
            _enemy.GetComponent<AiAnimationMecanim>().winner = false;
            _enemy.GetComponent<AiAnimationMecanim>().looser = false;
            _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
        }

        playerSuccessfulHits = 0;
        playerTotalHits = 0;
        enemySuccessfulHits = 0;
        enemyTotalHits = 0;
        playerEffectivity = 0;
        enemyEffectivity = 0;
        winner = string.Empty;
        isKnockOut = false;

        StartCoroutine( StartNewRound() );
    }

    void Update()
    {
        // Fires when the clock reaches zero, but never earlier than timeToWait plus 2 seconds
        // after Awake. TimeOutRound sets _currentSecond back to secondsPerRound at once, so the
        // check fires once per round.
        if ( Time.time >= timeToWaitInternal + 2 && _currentSecond <= 0 ) {
            TimeOutRound();
        }
    }

    /// <summary>
    /// Only round 1 waits timeToWait and resets both fighters' life. Later rounds start immediately
    /// from TimeOutRound and keep the life left from earlier rounds.
    /// </summary>
    private IEnumerator StartNewRound()
    {
        Debug.Log( "Starting Round: " + currentRound );

        if( currentRound == 1 ) {
            yield return new WaitForSeconds( timeToWait );
        }

        if( currentRound == 1 ) {
            round_one.animation.Play();
            Debug.Log( "Player Name: " + _player.name + " -Enemy name: " + _enemy.name );
            if( _enemy.GetComponent<AiMecanimScript>() == null ) {
                 Debug.Log( "Cant find AiMecanimScript." );
            }
            _enemy.GetComponent<AiMecanimScript>().resetLife();
            _player.GetComponent<playerStatus>().resetLife();
        }
            else if( currentRound == 2 ) {
            round_two.animation.Play();
        }
            else if( currentRound == 3 ) {
            // Rounds after the third get no round banner, only the fight animation below.
            round_three.animation.Play();
        }

        fight.animation.Play();

        // Disabling first destroys the RandomFightMecanim and AutoRotate components used during
        // the pre-round idle. Enabling then hands control to the player input scripts and the
        // enemy AI.
        DisablePlayerScripts();
        DisableEnemyScripts();
        audio.PlayOneShot( PeopleAudio );
        _currentSecond = secondsPerRound;

        // With 45 seconds per round, Clock first runs one second after this call and brings
        // _currentSecond to 0 on its 45th call, after which Update triggers the timeout.
        InvokeRepeating( "Clock", 1, 1 );
        audio.PlayOneShot( BellAudio );

        EnablePlayerScripts();
        EnableEnemyScripts();
        yield return 0;
    }

    /// <summary>
    /// Counting stops as soon as a winner is set.
    /// </summary>
    void Clock()
    {
        if( winner == string.Empty ) {
            _currentSecond--;
        }
    }

    /// <summary>
    /// Shows one sprite per round won, up to two per side. Counts of 2 or more, including the +3
    /// from a knockout, show both.
    /// </summary>
    private void UpdatePlayersWinCount()
    {
        if (this.playerWinCount == 0)
        {
            this.Winner1Player.enabled = false;
            this.Winner2Player.enabled = false;
        }
        else if (this.playerWinCount == 1)
        {
            this.Winner1Player.enabled = true;
            this.Winner2Player.enabled = false;
        }
        else if (this.playerWinCount >= 2)
        {
            this.Winner1Player.enabled = true;
            this.Winner2Player.enabled = true;
        }

        if (this.enemyWinCount == 0)
        {
            this.Winner1Enemy.enabled = false;
            this.Winner2Enemy.enabled = false;
        }
        else if (this.enemyWinCount == 1)
        {
            this.Winner1Enemy.enabled = true;
            this.Winner2Enemy.enabled = false;
        }
        else if (this.enemyWinCount >= 2)
        {
            this.Winner1Enemy.enabled = true;
            this.Winner2Enemy.enabled = true;
        }

    }

    /// <summary>
    /// Ends a round on time: it stops the clock, freezes both fighters and awards the round by
    /// comparing life fractions. Ties go to the player, so 0.4 against 0.4 counts as a player win.
    /// A later round resets pose and stamina and starts again.
    /// </summary>
    void TimeOutRound ()
    {
        _currentSecond = secondsPerRound;
        CancelInvoke("Clock");
        audio.PlayOneShot(BellAudio);

        DisablePlayerScripts();
        DisableEnemyScripts();

        // Check who won this round
        currentRound++;
        _relativePlayerLife = _player.GetComponent<playerStatus>().getLifeRelative();
        _relativeEnemyLife = _enemy.GetComponent<AiMecanimScript>().getLifeRelative();
        Debug.Log(_relativePlayerLife + ", " + _relativeEnemyLife);
        if (_relativePlayerLife >= _relativeEnemyLife)
        {
            playerWinCount++;
        }
        else
        {
            enemyWinCount++;
        }

        UpdatePlayersWinCount();
        // currentRound was incremented above, so with 3 rounds the match ends when round 3 times
        // out and currentRound becomes 4.
        if (currentRound > roundsPerGame) {
            EndGame( "timeOut" );
        }
            else {
            ResetPlayer();
            ResetEnemy();
            StartCoroutine(StartNewRound());
        }
    }

    /// <summary>
    /// Ends the match at once and gives the other fighter the win plus 3 to their count. With the
    /// default three rounds, at most two rounds are decided before a knockout, so the +3 puts the
    /// winner ahead in EndGame's comparisons.
    /// </summary>
    public void KO( string loser )
    {
        knock_out.animation.Play();

        CancelInvoke("Clock");
        audio.PlayOneShot(ApplauseAudio);

        // A loser string other than "player" or "enemy" leaves winner and both counts unchanged.
        if(string.Compare(loser, "player") == 0)
        {
            winner = "Enemy";
            this.enemyWinCount += 3;
        }
        else if (string.Compare(loser, "enemy") == 0)
        {
            winner = "Player";
            this.playerWinCount += 3;
        }

        EndGame("knockOut");
    }

    /// <summary>
    /// Effectivity is a truncated integer percentage of successful hits over total hits: 7 of 30
    /// gives 700 / 30 = 23. A side with no recorded hits keeps 0 from Awake.
    /// </summary>
    private void EndGame(string type) 
    {
        // Get all the match statistics
        if (playerTotalHits > 0)
            playerEffectivity = playerSuccessfulHits * 100 / playerTotalHits;

        if (enemyTotalHits > 0)
            enemyEffectivity = enemySuccessfulHits * 100 / enemyTotalHits;

        _relativePlayerLife = _player.GetComponent<playerStatus>().getLifeRelative();
        _relativeEnemyLife = _enemy.GetComponent<AiMecanimScript>().getLifeRelative();

        // Get winner
        if (string.Compare(type, "timeOut") == 0)
        {
            // A timeout decides the match on rounds won, with ties going to Player; a knockout
            // keeps the winner set in KO.
            if(this.playerWinCount >= this.enemyWinCount)
            {
                winner = "Player";
            }
            else
            {
                winner = "Enemy";
            }
        }
        else if (string.Compare(type, "knockOut") == 0)
        {
            isKnockOut = true;
        }

        DisablePlayerScripts();
        DisableEnemyScripts();

        // Both HUD variants are hidden here, whatever the control mode.
        _player.transform.Find(PLAYER_HUD).gameObject.SetActive(false);
        _player.transform.Find(PLAYER_HUD_PRO).gameObject.SetActive(false);
        Camera.main.GetComponent<GameCamera>().isEndFight = true;

        // Both branches pick the animations from win counts. In the timeout branch the loser is
        // moved to a fixed spot and given RandomFightMecanim instead of a looser flag.
        if( isKnockOut ) {
            if (this.playerWinCount >= this.enemyWinCount)
            {
                _player.transform.rotation = Quaternion.Euler(Vector3.up * 220.0f);
                _player.GetComponent<playerAnimationMecanim>().enabled = true;
                _player.GetComponent<playerAnimationMecanim>().isIA = true;
                _player.GetComponent<playerAnimationMecanim>().SetAllToFalse();
                _player.GetComponent<playerAnimationMecanim>().winner = true;
                _enemy.GetComponent<AiAnimationMecanim>().SetAllToFalse();
                _enemy.GetComponent<AiAnimationMecanim>().looser = true;
                _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
            }
            else
            {
                _player.transform.rotation = Quaternion.Euler(Vector3.up * 220.0f);
                _player.GetComponent<playerAnimationMecanim>().enabled = true;
                _player.GetComponent<playerAnimationMecanim>().isIA = true;
                _player.GetComponent<playerAnimationMecanim>().SetAllToFalse();
                _player.GetComponent<playerAnimationMecanim>().looser = true;
                _enemy.GetComponent<AiAnimationMecanim>().SetAllToFalse();
                _enemy.GetComponent<AiAnimationMecanim>().winner = true;
                _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
            }
        }
        else if (this.playerWinCount >= this.enemyWinCount)
        {
            _player.transform.rotation = Quaternion.Euler(Vector3.up * 220.0f);
            _player.GetComponent<playerAnimationMecanim>().enabled = true;
            _player.GetComponent<playerAnimationMecanim>().isIA = true;
            _player.GetComponent<playerAnimationMecanim>().SetAllToFalse();
            _player.GetComponent<playerAnimationMecanim>().winner = true;
            _enemy.transform.position = new Vector3(4.15f, 0.07f, 3.8f);
            _enemy.transform.rotation = Quaternion.Euler(Vector3.up * 220.0f);
            _enemy.AddComponent<RandomFightMecanim>();
            _enemy.GetComponent<RandomFightMecanim>().enabled = true;
            _enemy.GetComponent<AiAnimationMecanim>().SetAllToFalse();
            _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
        }
            else
        {
            _player.transform.position = new Vector3(4.15f, 0.07f, 3.8f);
            _player.transform.rotation = Quaternion.Euler(Vector3.up * 220.0f);
            _player.GetComponent<playerAnimationMecanim>().enabled = true;
            _player.GetComponent<playerAnimationMecanim>().isIA = true;
            _player.GetComponent<playerAnimationMecanim>().SetAllToFalse();
            _player.AddComponent<RandomFightMecanim>();
            _player.GetComponent<RandomFightMecanim>().enabled = true;
            _enemy.GetComponent<AiAnimationMecanim>().SetAllToFalse();
            _enemy.GetComponent<AiAnimationMecanim>().winner = true;
            _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
        }

        // Keeps this manager alive across the results scene load started below.
        DontDestroyOnLoad( getPTR() );

        if( winner == "Player" ) {
            // Only a player win calls endBattle, with the integer parsed from the two characters
            // at index 10 of the enemy's name. The name must have at least 12 characters, with
            // digits at that spot, or Substring or Convert throws.
            GameManager.getPtr().endBattle( Convert.ToInt32( _enemy.name.Substring( 10, 2 ) ) );
            if (isKnockOut)
            {
                // Set only after endBattle, so a player knockout reads "PlayerKO" while an enemy
                // win stays "Enemy" either way.
                winner = "PlayerKO";
            }
        }

        UpdatePlayersWinCount();
        StartCoroutine(LoadResultScene());
    }

    /// <summary>
    /// Leaves the end animations three seconds to play before the results scene loads.
    /// </summary>
    private IEnumerator LoadResultScene()
    {
        yield return new WaitForSeconds( 3.0f );
        Application.LoadLevel( (int)GameManager.Escenas.Results );
    }

    /// <summary>
    /// Destroys the three objects found in Awake; the manager itself is not destroyed here.
    /// </summary>
    public void QuitGame()
    {
        Destroy( _enemy );
        Destroy( _player );
        Destroy( _ring);
    }

    /// <summary>
    /// The HUD follows the control mode: true selects HUDStandard and false selects HUDPro, and
    /// only that one is hidden. Any AutoRotate, RandomFight or RandomFightMecanim on the player is
    /// removed.
    /// </summary>
    void DisablePlayerScripts()
    {
        string hud = GameManager.getPtr().getControlMode() ?  PLAYER_HUD : PLAYER_HUD_PRO;

		//disable mecanim
		_player.GetComponent<playerStatus>().enabled = false;
		_player.GetComponent<playerMovement>().enabled = false;
		_player.GetComponent<playerAnimationMecanim>().enabled = false;
        _player.GetComponent<playerCombat>().enabled = false;
		_player.transform.Find( hud ).gameObject.SetActive( false );

		if (_player.GetComponent<AutoRotate>() != null)
			Destroy(_player.GetComponent<AutoRotate>());
		
        if( _player.GetComponent<RandomFight>() )
            Destroy( _player.GetComponent<RandomFight>() );

        if( _player.GetComponent<RandomFightMecanim>() )
            Destroy( _player.GetComponent<RandomFightMecanim>() );
    }

    /// <summary>
    /// Turns back on the player's movement, combat and animation with isIA false, shows the HUD for
    /// the current control mode and removes the idle fight scripts.
    /// </summary>
    void EnablePlayerScripts()
    {
        string hud = GameManager.getPtr().getControlMode() ? PLAYER_HUD : PLAYER_HUD_PRO;

        _player.transform.Find(hud).gameObject.SetActive(true);
        _player.GetComponent<playerStatus>().enabled = true;
        _player.GetComponent<playerMovement>().enabled = true;
        //enable mecanim
        _player.GetComponent<playerAnimationMecanim>().enabled = true;
        _player.GetComponent<playerAnimationMecanim>().isIA = false;
        _player.GetComponent<playerAnimationMecanim>().winner = false;
        _player.GetComponent<playerAnimationMecanim>().looser = false;
        _player.GetComponent<playerCombat>().enabled = true;

        if( _player.GetComponent<RandomFight>() )
            Destroy( _player.GetComponent<RandomFight>() );

        if( _player.GetComponent<RandomFightMecanim>() )
            Destroy( _player.GetComponent<RandomFightMecanim>() );
    }

    /// <summary>
    /// The enemy helpers do nothing when no Enemy-tagged object was found in Awake.
    /// </summary>
    void DisableEnemyScripts()
    {
        if ( _enemy ) {
            _enemy.GetComponent<AiMecanimScript>().enabled = false;
            _enemy.GetComponent<AiAnimationMecanim>().enabled = false;

            if( _enemy.GetComponent<RandomFight>() )
                Destroy( _enemy.GetComponent<RandomFight>() );

            if( _enemy.GetComponent<RandomFightMecanim>() )
                Destroy( _enemy.GetComponent<RandomFightMecanim>() );
            
            if( _enemy.GetComponent<AutoRotate>()  )
                Destroy( _enemy.GetComponent<AutoRotate>() );

        }
    }

    void EnableEnemyScripts()
    {
        if ( _enemy ) {
            _enemy.GetComponent<AiMecanimScript>().enabled = true;
            _enemy.GetComponent<AiAnimationMecanim>().enabled = true;
            _enemy.GetComponent<AiAnimationMecanim>().winner = false;
            _enemy.GetComponent<AiAnimationMecanim>().looser = false;

            if( _enemy.GetComponent<RandomFight>() )
                Destroy( _enemy.GetComponent<RandomFight>() );

            if( _enemy.GetComponent<RandomFightMecanim>() )
                Destroy( _enemy.GetComponent<RandomFightMecanim>() );

            if( _enemy.GetComponent<AutoRotate>()  )
                Destroy( _enemy.GetComponent<AutoRotate>() );
        }
    }

    /// <summary>
    /// Restores pose and full stamina only; life carries over into the next round.
    /// </summary>
    void ResetPlayer()
    {
        _player.transform.position = playerInitPosition;
        _player.transform.rotation = Quaternion.Euler(playerInitRotation);
        _player.GetComponent<playerStatus>().stamina = 100.0f;
    }

    void ResetEnemy()
    {
        _enemy.transform.position = enemyInitPosition;
        _enemy.transform.rotation = Quaternion.Euler(enemyInitRotation);
        _enemy.GetComponent<AiMecanimScript>().stamina = 100.0f;
    }

    /// <summary>
    /// Feeds the effectivity numbers in EndGame. Any string other than "enemy" or "player" is
    /// ignored, as it is in AddHit.
    /// </summary>
    public void AddSuccessfulHit( string character ) {
        if (character == "enemy")
            enemySuccessfulHits++;
        else if (character == "player")
            playerSuccessfulHits++;
    }

    public void AddHit( string character ) {
        if(character == "enemy")
            enemyTotalHits++;
        else if(character == "player")
            playerTotalHits++;
    }

    /// <summary>
    /// Looks up the label lazily on the Finish-tagged object and returns silently if there is none.
    /// With add the text is appended; otherwise it replaces the label text.
    /// </summary>
    public void debugPanel( string text, bool add = true )
    {
        if( _debugLabel == null ) {
            GameObject g = GameObject.FindWithTag("Finish");

            if( g == null )
                return;

            _debugLabel = g.GetComponent<UILabel>();
        }

        if( !add )
            _debugLabel.text = text;
        else
            _debugLabel.text += text;
    }

    public GameObject getPlayer()
    {
        return _player;
    }
    
    public GameObject getEnemy()
    {
        return _enemy;
    }

    public GameObject getRing()
    {
        return _ring;
    }

	/// <summary>
	/// Seconds left in the running round; it reads secondsPerRound again right after a timeout.
	/// </summary>
	public int getCurrentTime()
	{
		return _currentSecond;
	}

	public float getRelativePlayerLife()
	{
		return _relativePlayerLife;
	}
	public float getRelativeEnemyLife()
	{
		return _relativeEnemyLife;
	}
}
