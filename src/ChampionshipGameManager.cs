/*
 * Drives a two-step pre-battle selection screen: the player picks a boss, then a skin, with left
 * and right presses, and each press moves this object toward the chosen model and refreshes the
 * title and lock icon. The current scene value is the shared state that pressedLeft, pressedRight,
 * pressedContinue and pressedBack all branch on. checkUnlocked compares the selected index with
 * GameManager's unlock counts to allow or block Continue. On the last Continue the chosen boss,
 * skin and its ring scenario are detached and kept across scene loads, and the battle scene loads
 * after a fade.
 */
using UnityEngine;
using System.Collections;

public class ChampionshipGameManager : MonoBehaviour, IManager {
	
	public GameObject[] _enemies;
	int _indexEnemySelected;
	public Vector3 _fixedPositionEnemy;
	public Vector3 _fixedRotationEnemy;
	GameObject _enemySelected;

    GameObject[] _scenarios;

	public GameObject[] _skins;
	int _indexSkinSelected;
	public Vector3 _fixedPositionSkin;
	public Vector3 _fixedRotationSkin;
	GameObject _skinSelected;

	Transform _transform;
	Vector3 _moveToPosition;

	public UILabel _topText;

	/// <summary>
	/// Order matters: pressedContinue and pressedBack step through this with ++ and --, so eBack
	/// must sit before eEnemy and eFinish after eSkin.
	/// </summary>
	enum Scene{
		eBack,
		eEnemy,
		eSkin,
		eFinish
	};
	Scene _currentScene=Scene.eEnemy;
	public float _speedTransition=5f;
	public UISprite _candado;

	Skybox _skybox;
	public GameObject _cubeMap;

	#region MonoBehaviour

	void Start () {
        _transform = transform;
        // Both indices start at 0, so the view begins on the first enemy; Update eases toward
        // _moveToPosition rather than jumping.
        _moveToPosition = _enemies[0].transform.position + _fixedPositionEnemy;
        transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
        _topText.text = textTitle(_currentScene);
        skinRing.SetActive(false);

        // Each enemy must hold a RingSkybox among its children; that child's GameObject is the
        // scenario for the enemy, indexed in step with _enemies.
        _scenarios = new GameObject[_enemies.Length];
        for (int i = 0; i < _enemies.Length; i++) {
            _scenarios[i] = _enemies[i].GetComponentInChildren<RingSkybox>().gameObject;
        }

        if (GameManager.getPtr().getWithCubeMap())
        {
            //CubeMap
            GameObject cm = Instantiate(_cubeMap, new Vector3(4, -50, -6.5f), Quaternion.Euler(new Vector3(270f, 0, 0))) as GameObject;
            cm.transform.parent = transform;
        }
        
        _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();

        Singletone<AdManager>.instance.mostrar_interstitial();
	}

	void Update(){
		// Exponential easing: with speed 5 at 60 fps each frame covers about 5/60, roughly 8%, of
		// the remaining distance, so motion slows near the target and never quite lands on it.
		_transform.position=Vector3.Lerp(_transform.position,_moveToPosition,_speedTransition*Time.deltaTime);
	}

    /// <summary>
    /// Applies the selected scenario's skybox 0.4 seconds after a selection change; the callers set
    /// scenario 0's skybox immediately, before this runs.
    /// </summary>
    IEnumerator changeSkyBox() {
        yield return new WaitForSeconds(0.4f);
        _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
    }
	#endregion

	#region Callbacks
	public void pressedLeft(int value=0){
		switch(_currentScene){
		case Scene.eEnemy:
			_indexEnemySelected--;
			// Wraps around: stepping left from index 0 with seven enemies lands on index 6.
			if(_indexEnemySelected<0){
				_indexEnemySelected=_enemies.Length-1;
			}
			_moveToPosition=_enemies[_indexEnemySelected].transform.position+_fixedPositionEnemy;
			_topText.text=textTitle(_currentScene);
            StartCoroutine(changeSkyBox());
            _scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();
			break;
		case Scene.eSkin:
			_indexSkinSelected--;
			if(_indexSkinSelected<0){
				_indexSkinSelected=_skins.Length-1;
			}
			_moveToPosition=_skins[_indexSkinSelected].transform.position+_fixedPositionSkin;
			_topText.text=textTitle(_currentScene);
			break;
		}
		checkUnlocked();
	}


	public GameObject skinRing;

	public void pressedRight(int value=0){
		switch(_currentScene){
		case Scene.eEnemy:
			_indexEnemySelected++;
			// Wraps the other way: with seven enemies, index 6 steps to 0.
			if(_indexEnemySelected==_enemies.Length){
				_indexEnemySelected=0;
			}
			_moveToPosition=_enemies[_indexEnemySelected].transform.position+_fixedPositionEnemy;
            _topText.text = textTitle(_currentScene);
            StartCoroutine(changeSkyBox());
            _scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();
			break;
		case Scene.eSkin:
			_indexSkinSelected++;
			if(_indexSkinSelected==_skins.Length){
				_indexSkinSelected=0;
			}
			_moveToPosition=_skins[_indexSkinSelected].transform.position+_fixedPositionSkin;
			_topText.text=textTitle(_currentScene);
			break;
		}
		checkUnlocked();
	}

	public bool _canPressContinue=true;
	public void pressedContinue(){
		// checkUnlocked sets this false while the selection is locked, so a locked boss or skin
		// cannot be confirmed.
		if(!_canPressContinue){
			return;
		}
		_currentScene++;


		switch(_currentScene){
		case Scene.eSkin:
            skinRing.SetActive(true);
            _scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();

			// The boss is fixed here, before the skin step, so later left and right presses only
			// change the skin index.
			_enemySelected=_enemies[_indexEnemySelected];
			_moveToPosition=_skins[_indexSkinSelected].transform.position+_fixedPositionSkin;
			_transform.rotation=Quaternion.Euler(_fixedRotationSkin);
			_topText.text=textTitle(_currentScene);
			checkUnlocked();
			break;
		case Scene.eFinish:
			_skinSelected=_skins[_indexSkinSelected];

			// Unity keeps only root objects across a load, so each chosen object is detached from
			// its parent before DontDestroyOnLoad.
			_enemySelected.transform.parent=null;
			_skinSelected.transform.parent=null;
            GameObject scenario = _scenarios[_indexEnemySelected];
            scenario.transform.parent = null;
            // An object tagged CubeMap, where there is one, is parented to the scenario so it
            // survives the load with it; without one the battle makes its own.
            GameObject cubeMap = GameObject.FindWithTag("CubeMap");
            if (cubeMap != null) cubeMap.transform.parent = scenario.transform;

			DontDestroyOnLoad(_enemySelected);
			DontDestroyOnLoad(_skinSelected);
			DontDestroyOnLoad(scenario);
        
			FadeIn.Play();
			// Called by name after 2.1 seconds so the fade plays first; renaming LoadBattleLevel
			// would break this call without a compile error.
			Invoke("LoadBattleLevel",2.1f);
			break;
		}

	}
	
	public Animation FadeIn;

	void LoadBattleLevel(){
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}

	public void pressedBack(){
		// Back from the boss step gives eBack and returns to the main menu; back from the skin
		// step restores the boss view, rotation and skybox.
		_currentScene--;
		switch(_currentScene){
		case Scene.eBack:
			//LoadMainMenu
			Application.LoadLevel((int)GameManager.Escenas.MainMenu);
			break;
		case Scene.eEnemy:
			skinRing.SetActive(false);
            _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();

			_moveToPosition=_enemies[_indexEnemySelected].transform.position+_fixedPositionEnemy;
			_transform.rotation=Quaternion.Euler(_fixedRotationEnemy);

			_topText.text=textTitle(_currentScene);
			break;
		}
		checkUnlocked();
	}
	#endregion
	#region Aux
	/// <summary>
	/// The boss title shows a 1-based position, so index 2 of 7 gives "( 3 de 7 )", then the
	/// enemy's name without its first 12 characters, wrapped in label color tags; the name must be
	/// at least 12 characters long. The skin title shows only its counter.
	/// </summary>
	string textTitle(Scene _scene){
		string _text=string.Empty;
		switch(_scene){
		case Scene.eEnemy:
			_text=_enemies[_indexEnemySelected].name;
			return "Select Boss    ( "+(_indexEnemySelected+1)+" de "+_enemies.Length+" )"
				+"\n[FF0000]"+_text.Substring(12,_text.Length-12)+"[-]";
		case Scene.eSkin:
			_text=_enemies[_indexEnemySelected].name;
			return "Select Skin    ( "+(_indexSkinSelected+1)+" de "+_skins.Length+" )"
				+"\n";
		}
		return _text;
	}

	/// <summary>
	/// An unlock count N makes indices 0 to N-1 selectable: with 2 enemies unlocked, index 1 is
	/// open and index 2 shows the lock and blocks Continue. In any other scene both values stay 0,
	/// so the lock shows.
	/// </summary>
	void checkUnlocked(){
		int _numRes=0;
		int _indexObject=0;
		switch(_currentScene){
		case Scene.eEnemy:
			_numRes=GameManager.getPtr().getUnlocksEnemies();
			_indexObject=_indexEnemySelected;
			break;
		case Scene.eSkin:
			_numRes=GameManager.getPtr().getUnlocksSkins();
			_indexObject=_indexSkinSelected;
			break;
		}
		if(_indexObject>=_numRes){
			_candado.gameObject.SetActive(true);
			_canPressContinue=false;
		}else{
			_candado.gameObject.SetActive(false);
			_canPressContinue=true;
		}
	}
	#endregion
}
