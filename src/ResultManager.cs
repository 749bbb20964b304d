/*
 * Runs the screen shown after a fight. Start reads the fought enemy's number from its name and
 * rounds the player's remaining life into a score. It submits that score to the leaderboard for
 * that enemy and picks texts and panels from LevelManager.winner and the game mode. It then
 * reports achievements and shows an interstitial ad one second later. The IManager buttons retry,
 * go on to the next enemy or return to the main menu, each destroying some of LevelManager's
 * objects before loading a level.
 */
using UnityEngine;
using System.Collections;

public class ResultManager : MonoBehaviour , IManager {
	
	public UILabel _textLabel;
	public UILabel _textLabelAuxiliar;
	public GameObject _continueButton;
	public GameObject _worldChampionPanel;
	public GameObject _winPanel;
	
	float currentSecond;
	
	/// <summary>
	/// These are candidates for the next battle. Start deactivates every one, and pressedRight
	/// activates one enemy and one ring.
	/// </summary>
	public GameObject[] _enemies;
	GameObject _enemy;
	
	public GameObject[] _rings;
	GameObject _ring;
	
	public GameObject[] _players;
	GameObject _player;
	
	/// <summary>
	/// This is the fought enemy's number, counted from 1. Both the leaderboard and the achievement
	/// switches key on it, and values outside 1–18 match no case.
	/// </summary>
	int level = 0;
	
	void Start(){
		// Deactive all enemies and rings
		for (int i = 0; i < _enemies.Length; ++i){
			_enemies[i].SetActive(false);
		}
		for (int i = 0; i < _rings.Length; ++i){
			_rings[i].SetActive(false);
		}
		
		// Empty _textLabelAuxiliar
		_textLabelAuxiliar.text = "";
		
		// Get Enemy Level from name: Fighter_01... 
		string enemyName = LevelManager.getPTR().getEnemy().name;
		// Reads the two characters at positions 10–11 of the name; "07" gives 7. Convert.ToInt32
		// throws on text that is not a number.
		level = System.Convert.ToInt32(enemyName.Substring(10,2));
		
		// Obtener Score del Player round a Int
		float _life = LevelManager.getPTR().getPlayer().GetComponent<playerStatus>().getLife();
		// Rounds to the nearest whole number, so a life of 72.6 gives a score of 73.
		int score = Mathf.RoundToInt(_life);
		
		Debug.Log("ResultManager - Enemy :" + level + ", score: " + score);
		
		
		// The score is submitted after every fight, whether the player won or lost.
		SubmitScoreGooglePlayAndroid(score);
	
		
		// Texto mostrado en funcion al resultado
		if (LevelManager.winner == "Player"){
			_textLabel.text = "You win";
			if (!(GameManager.getPtr().getModeGame())){
				_textLabelAuxiliar.text = "win with k.o. to unlock a new boss";
				
			}else{
				_textLabelAuxiliar.text = "to unlock new bosses, fight in \nchampionship mode";
				
			}
			ReportAchievement();
		}else if (LevelManager.winner == "PlayerKO"){
			_textLabel.text = "You win";
			if (!(GameManager.getPtr().getModeGame())){
				// Comprobamos si se acaba de calificar al reto mundial
				if (level >= GameManager.getPtr().getNumEnemies()){
					_worldChampionPanel.SetActive(true);
					_winPanel.SetActive(false);
					
					_textLabelAuxiliar.text = "Congratulations";
					ReportAchievement(true);
				}else{
					// The value returned by getUnlockEnemy() chooses between the "new boss"
					// message and the "win again" message.
					if (GameManager.getPtr().getUnlockEnemy()){
						_textLabelAuxiliar.text = "you have unlocked a new boss battle";
					}else{
						_textLabelAuxiliar.text = "congratulations, you win again";
					}
					
					ReportAchievement();
				}
				
			}else{
				_textLabelAuxiliar.text = "to unlock bosses, fight in \nchampionship mode";
				
				ReportAchievement();
			}
		}else{
			_textLabel.text = "You lose";
			_textLabelAuxiliar.text = "try again to unlock a new boss";
			
			//Ocultamos el boton de continue
			_continueButton.SetActive(false);
		}
		// Starts the coroutine by name with a delay of 1 second, so the ad appears shortly after
		// the screen opens.
		StartCoroutine("ShowPubli", 1f);
		
	}
	
	private IEnumerator ShowPubli(float _time){
		yield return new WaitForSeconds(_time);
		Singletone<AdManager>.instance.mostrar_interstitial();
	}
	
	/* IManager Implementation */
	public void pressedLeft(int value = 0){
		// Click en boton RETRY
		pressedContinue();
	}
	
	public void pressedRight(int value = 0){
		Debug.Log ("Pressed Right");
		
		string enemyName = LevelManager.getPTR().getEnemy().name;
		// Used directly as an array index with no +1, so it picks the enemy after the one just
		// fought, which is numbered from 1; with the last enemy this would run past _enemies, so
		// BotonMenu hides eNextBattle then.
		int posEnemy = System.Convert.ToInt32(enemyName.Substring(10,2));
		
		string playerName = LevelManager.getPTR().getPlayer().name;
		
		Debug.Log(playerName.Substring(6,2));
		
		//Desactivar el Ring y el enemigo FINAL
		Destroy(LevelManager.getPTR().getRing());
		// The ring, the enemy and LevelManager's own object are destroyed here; unlike in
		// pressedBack, the player object is not.
		Destroy(LevelManager.getPTR().getEnemy());
		Destroy(LevelManager.getPTR().gameObject);
		
		// asignar los valor por posicion a los nuevos
		_enemy = _enemies[posEnemy];
		Debug.Log("NumFighter: " + posEnemy + ", Ring: " + (posEnemy % 6));
		// Rings cycle every 6 enemies whatever the length of _rings; posEnemy 7 gives ring 1, and
		// posEnemy 12 gives ring 0.
		_ring = _rings[posEnemy % 6];
		
		// Desliga de objeto LevelMnager.. se carga por el nuevo nivel
		_enemy.transform.parent = null;
		_ring.transform.parent = null;
		
		// Activamos enemigo y ring
		_enemy.SetActive(true);
		_ring.SetActive(true);
		
		DontDestroyOnLoad(_enemy);
		DontDestroyOnLoad(_ring);
		
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}
	
	/// <summary>
	/// Re-enables the enemy that was just fought and reloads the battle level. The ring and player
	/// from LevelManager are not destroyed here.
	/// </summary>
	public void pressedContinue(){
		// Click en boton CONTINUE en caso de ganar
		LevelManager.getPTR().getEnemy().SetActive(true);
		// The LevelManager object is destroyed before the reload, so the battle scene creates a new
		// one.
		Destroy(LevelManager.getPTR().gameObject);
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}
	
	/// <summary>
	/// Destroys the ring, player, enemy and LevelManager before loading the main menu, so nothing
	/// from the battle carries over.
	/// </summary>
	public void pressedBack(){
		Destroy(LevelManager.getPTR().getRing());
		Destroy(LevelManager.getPTR().getPlayer());
		Destroy(LevelManager.getPTR().getEnemy());
		Destroy(LevelManager.getPTR().gameObject);
		Application.LoadLevel((int)GameManager.Escenas.MainMenu);	
	}
	
	private void SubmitScoreGooglePlayAndroid(int _score) {
		
		Debug.Log("Submitting Score: " + _score + " Level: " + level);
		       
        // Scores are sent only while a Google Play connection is active. Each level from 1 to 18
        // has its own leaderboard id, and any other level sends nothing.
        if(GooglePlayConnection.CheckState()) {
			
			switch (level)
			{
			case 1:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_1_johnny_punch", _score);
				break;
			case 2:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_2_charles_brown", _score);
				break;
			case 3:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_3_yao_xao", _score);
				break;
			case 4:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_4_frank_rola", _score);
				break;
			case 5:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_5_caiman", _score);
				break;
			case 6:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_6_tom_crazy", _score);
				break;
			case 7:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_7_lucas_bird", _score);
				break;
			case 8:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_8_kamikace_joe", _score);
				break;
			case 9:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_9_george_milk", _score);
				break;
			case 10:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_10_mad_frank", _score);
				break;
			case 11:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_11_joe_loans", _score);
				break;
			case 12:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_12_rules", _score);
				break;
			case 13:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_13_paul_shark", _score);
				break;
			case 14:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_14_omar", _score);
				break;
			case 15:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_15_anthony", _score);
				break;
			case 16:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_16_fury_jam", _score);
				break;
			case 17:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_17_beenie", _score);
				break;
			case 18:
				SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_fight_18_chan", _score);
				break;
			default:
				break;
			}
        }
    }
	
	private void SubmitScoreGooglePlayIOS(int _score) {
	}
	
	/// <summary>
	/// The championship achievement is reported in addition to the per-level one below it, not in
	/// place of it.
	/// </summary>
	private void ReportAchievement(bool isWoldChampionShip = false) {
		
		// Preguntamos si es el logro del campeon del mundo
		if (isWoldChampionShip)
		{
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_world_championship");  
		}
		
		Debug.Log("Reportando logro a GooglePlay. Level: " + level);
		// Each level from 1 to 18 maps to one "defeated" achievement, and any other level reports
		// none.
		switch (level)
		{
		case 1:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_johnny_punch_defeated");
			break;
		case 2:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_charles_brown_defeated");
			break;
		case 3:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_yao_xao_defeated");
			break;
		case 4:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_frank_rola_defeated");
			break;
		case 5:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_caiman_defeated");
			break;
		case 6:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_tom_crazy_defeated");
			break;
		case 7:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_lucas_bird_defeated");
			break;
		case 8:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_kamikace_joe_defeated");
			break;
		case 9:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_george_milk_defeated");
			break;
		case 10:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_mad_frank_defeated");
			break;
		case 11:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_joe_loans_defeated");
			break;
		case 12:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_rules_defeated");
			break;
		case 13:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_paul_shark_defeated");
			break;
		case 14:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_omar_defeated");
			break;
		case 15:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_anthony_defeated");
			break;
		case 16:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_fury_jam_defeated");
			break;
		case 17:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_beenie_defeated");
			break;
		case 18:
			SA_Singleton<GooglePlayManager>.instance.reportAchievement ("achievement_chan_defeated");
			break;
		default:
			break;
		}
        
    }
	
}
