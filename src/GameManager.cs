/*
 * Keeps one game-wide object that survives scene loads and that other scripts reach through
 * getPtr. It holds how many enemies, rings and skins are unlocked, the control and game modes, and
 * the background music. Awake loads the counts from PlayerPrefs, raises any zero to 1, and applies
 * the inspector flags for wiping or unlocking everything, while endBattle raises the counts after
 * a win and saves them. On each scene load it may show an interstitial ad and switches between
 * menu and battle music.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake and returned by getPtr; it stays null until that Awake has run.
	/// </summary>
	private static GameManager _instance;
	public bool _withCubeMap;
  

    bool _unlockNewEnemy=false;
	int _unlocksEnemies=1;
	int _unlocksRings=1;
	int _unlocksSkins=1;

	public bool _deleteData;
    public bool _unlockAll;

	public int _numEnemies=7;
    public int _numRings = 7;
    public int _numSkins = 7;
	bool _standardMode=true;

	bool _isQuickMode = true;

	public AudioClip menuMusic;
	public AudioClip battleMusic;

	void Awake () {
		_instance=this;
		
		DontDestroyOnLoad(gameObject);
		Application.targetFrameRate=60;

		loadData();
		// A missing PlayerPrefs key reads as 0, so on a first launch one of each is unlocked and
		// saved.
		if(_unlocksEnemies==0||_unlocksRings==0||_unlocksSkins==0){
			if(_unlocksEnemies==0){
				_unlocksEnemies=1;
			}
			if(_unlocksRings==0){
				_unlocksRings=1;
			}
			if(_unlocksSkins==0){
				_unlocksSkins=1;
			}
			saveData();
		}
		if(_deleteData){
			resetSaveData();
		}
        // This raises the counts only in memory; they are written only when saveData runs later,
        // for example through endBattle or setControlMode.
        if (_unlockAll) {
            _unlocksRings = _numRings;
            _unlocksEnemies = _numEnemies;
            _unlocksSkins = _numSkins;

        }
	}
	public bool getWithCubeMap(){
		return _withCubeMap;
	}

	public void setModeGame(bool mode){
		_isQuickMode=mode;
	}

	public bool getModeGame(){
		return _isQuickMode;
	}

	public int getUnlocksEnemies(){
		return _unlocksEnemies;
	}
	public int getUnlocksRings(){
		return _unlocksRings;
	}
	public int getUnlocksSkins(){
		return _unlocksSkins;
	}
	public bool getControlMode(){
		return _standardMode;
	}
	public void setControlMode(bool standardMode){
		_standardMode=standardMode;
		saveData();
	}

	public bool getUnlockEnemy(){
		// One-shot flag: the first call after endBattle unlocks something returns true and clears
		// it, and later calls return false.
		if(_unlockNewEnemy){
			_unlockNewEnemy=false;
			return true;
		}
		return false;
	}

	public int getNumEnemies(){
		return _numEnemies;
	}

	//Te llama cuando has ganado
	public void endBattle(int indexEnemy){
        // Only outside quick mode and only for the furthest unlocked enemy: indexEnemy is the
        // enemy's number from 1 (from its name), so with 3 unlocked, beating number 3 raises every
        // count to 4.
        if (!_isQuickMode && indexEnemy >= _unlocksEnemies) {
            _unlocksEnemies++;
            _unlocksRings++;
            _unlocksSkins++;
            _unlockNewEnemy = true;
            saveData();
        }
	}


    /*
     * Save and Load
     */ 
	public void loadData(){
		_unlocksEnemies= PlayerPrefs.GetInt("unlocksRings");
		_unlocksRings=PlayerPrefs.GetInt("unlocksRings");
		_unlocksSkins=PlayerPrefs.GetInt("unlocksSkins");
		if(PlayerPrefs.GetInt("mode")>0){
			_standardMode=false;
		}else{
			_standardMode=true;
		}
	}
	public void saveData(){
		PlayerPrefs.SetInt("unlocksRings",_unlocksEnemies);
		PlayerPrefs.SetInt("unlocksRings",_unlocksRings);
		PlayerPrefs.SetInt("unlocksSkins",_unlocksSkins);
		// Standard control is stored as 0 and the other mode as 1, matching the greater-than-zero
		// test in loadData.
		PlayerPrefs.SetInt("mode",_standardMode?0:1);
	}
	
	public void resetSaveData(){
		
		PlayerPrefs.SetInt("unlocksRings",1);
		PlayerPrefs.SetInt("unlocksRings",1);
		PlayerPrefs.SetInt("unlocksSkins",1);
		PlayerPrefs.SetInt("mode",0);
		_unlocksEnemies=1;
		_unlocksRings=1;
		_unlocksSkins=1;
		_standardMode=true;
		saveData();
	}

	private void OnLevelWasLoaded(int level)
	{
		// An interstitial shows on each loaded scene whose name is none of these three.
		if(Application.loadedLevelName!="1.MainMenu"&&Application.loadedLevelName!="0.Loading" && Application.loadedLevelName != "0.LoadingAssests"){

            Debug.Log("Publicidad");
            Singletone<AdManager>.instance.mostrar_interstitial();
		}
		// The build index is cast straight to Escenas, so the enum order must match the build
		// scene order.
		Escenas _escena = (Escenas)level;
		switch(_escena){
		case Escenas.Battle:
			// The clip is swapped only when it differs, so music plays on unbroken between menu
			// scenes, and it is restarted if it had stopped.
			if(audio.clip!=battleMusic){
                audio.clip = battleMusic;
                audio.Play();
			}
			if(!audio.isPlaying){
                audio.Play();

			}
			
			break;
		default:
			if(audio.clip!=menuMusic){
				audio.clip=menuMusic;
				audio.Play();
			}

			if(!audio.isPlaying){
				audio.Play();
			}

			break;
		}
	}

	#region Callbacks

	public static GameManager getPtr(){
		return _instance;
	}

	#endregion

	/// <summary>
	/// These values are used as build indices for LoadLevel: MainMenu is 1 and Battle is 5.
	/// </summary>
	public enum Escenas{
		None,
		MainMenu,	
		QuickGame,
		Championship,
		Options,
		Battle,
		Results
	}

}
