/*
 * Runs a three-screen fight setup: pick an enemy, then a scenario, then a skin. Left and right
 * step the current screen's index with wraparound and move the target that Update eases this
 * object toward. Continue and back move between screens, switch the rings and the skybox, and
 * re-run checkUnlocked, which blocks continue against GameManager's unlock counts. The final
 * continue unparents the three chosen objects, keeps them through the scene load, plays a fade and
 * loads the battle level.
 */
using UnityEngine;
using System.Collections;

public class QuickGameManager : MonoBehaviour , IManager {
	
	/// <summary>
	/// pressedContinue and pressedBack do +1/-1 arithmetic on this enum, so the member order is the
	/// screen order; eBack loads the main menu and eFinish starts the fight.
	/// </summary>
	private enum Scene {
		eBack,
		eEnemy,
		eScenario,
		eSkin,
		eFinish
	}
	
	public float _speedTransition = 5f;
	/// <summary>
	/// This starts true, and Start does not call checkUnlocked, so it first follows the unlock
	/// counts after the first left, right, continue or back press.
	/// </summary>
	public bool _canPressContinue = true;
	
	public GameObject[] _enemies;
	/// <summary>
	/// Each index stays within 0..Length-1 through wraparound. Indices are kept across screens, so
	/// going back shows the earlier choice again.
	/// </summary>
	private int _indexEnemySelected = 0;
	/// <summary>
	/// This offset is added to the selected object's position to get the movement target, and the
	/// matching rotation is applied when the screen is entered.
	/// </summary>
	public Vector3 _fixedPositionEnemy;
	public Vector3 _fixedRotationEnemy;
	/// <summary>
	/// This is captured when continue leaves the enemy screen and is used at eFinish.
	/// </summary>
	private GameObject _enemySelected;
	
	public GameObject[] _scenarios;
	private int _indexScenarioSelected = 0;
	public Vector3 _fixedPositionScenario;
	public Vector3 _fixedRotationScenario;
	private GameObject _scenarioSelected;
	
	public GameObject[] _skins;
	private int _indexSkinSelected = 0;
	public Vector3 _fixedPositionSkin;
	public Vector3 _fixedRotationSkin;
	private GameObject _skinSelected;
	
	private Transform _transform;
	private Vector3 _moveToPosition;
	public UILabel _topText;
	public UISprite _candado;
	
	/// <summary>
	/// The picker starts on the enemy screen; eBack is reached only by pressing back.
	/// </summary>
	private Scene _currentScene = Scene.eEnemy;
	
	private Skybox _skybox;
	public GameObject _cubeMap;
	
	public GameObject enemyRing;
	public GameObject skinRing;
	
	public Animation FadeIn;
	
	void Start(){
		//Set the game cube in the middle and create the cube map for the fighting for the chosen fighter
		if (GameManager.getPtr().getWithCubeMap()) {
			// The instance is parented under this object, so it follows the eased movement done in
			// Update.
			GameObject _go = (GameObject) Instantiate(_cubeMap,new Vector3(4.0f,-50.0f,-6.5f),Quaternion.Euler(new Vector3(270f,0,0)));
			_go.transform.parent = gameObject.transform;
			_go.transform.localScale = new Vector3(0.11f,0.11f,0.11f);
		}		 
		//Change Ring & SkyBox and show the correct ring
		enemyRing.SetActive(true);
		skinRing.SetActive(false);
		// The enemy screen uses the skybox of _scenarios[1], here and in pressedBack. The skin
		// screen and each scenario step use the skybox of _scenarios[0].
		_scenarios[1].GetComponent<RingSkybox>().changeSkyBoxMaterial();
		_transform = transform;
		// The index starts at 0, so the first target is enemy 0 plus the enemy offset.
		_moveToPosition = _enemies[0].transform.position + _fixedPositionEnemy;
		_transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
		_topText.text = textTitle(_currentScene);
	}

	void Update(){
		// Each frame covers _speedTransition*deltaTime of the remaining distance (about 8% at 60 fps
		// with the default 5), giving an ease-out that approaches the target without a fixed end time.
		_transform.position = Vector3.Lerp(_transform.position, _moveToPosition, _speedTransition * Time.deltaTime);
	}
	
	/// <summary>
	/// Wraps 0 to the last index; with 5 enemies, index 0 becomes 4. Each branch updates the target
	/// and the title, and checkUnlocked then refreshes the padlock.
	/// </summary>
	public void pressedLeft(int value = 0){
		switch (_currentScene){
			case Scene.eEnemy:
				_indexEnemySelected--;
				if (_indexEnemySelected < 0){
					_indexEnemySelected = _enemies.Length - 1;
				}
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_topText.text = textTitle(_currentScene);
				break;
			case Scene.eScenario:
				_indexScenarioSelected--;
				if (_indexScenarioSelected < 0){
					_indexScenarioSelected = _scenarios.Length - 1;
				}
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_topText.text = textTitle(_currentScene);
				// The skybox switches to _scenarios[0]'s material at once. About 0.4 s later,
				// changeSkyBox applies the material of the newly selected scenario.
				StartCoroutine(changeSkyBox());
				_scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();
				break;
			case Scene.eSkin:
				_indexSkinSelected--;
				if (_indexSkinSelected < 0){
					_indexSkinSelected = _skins.Length - 1;
				}
				_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
				_topText.text = textTitle(_currentScene);
				break;
		}
		checkUnlocked();
	}
	
	IEnumerator changeSkyBox(){
		yield return new WaitForSeconds(0.4f);
		// The index is read when the wait ends, so quick repeated presses each end on the latest
		// selection.
		_scenarios[_indexScenarioSelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
	}
		
	/// <summary>
	/// Wraps Length to 0; with 5 skins, index 4 becomes 0.
	/// </summary>
	public void pressedRight(int value = 0){
		switch (_currentScene){
			case Scene.eEnemy:
				_indexEnemySelected++;
				if (_indexEnemySelected == _enemies.Length){
					_indexEnemySelected = 0;
				}
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_topText.text = textTitle(_currentScene);
				break;
			case Scene.eScenario:
				_indexScenarioSelected++;
				if (_indexScenarioSelected == _scenarios.Length){
					_indexScenarioSelected = 0;
				}
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_topText.text = textTitle(_currentScene);
				StartCoroutine(changeSkyBox());	
				_scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();
				break;
			case Scene.eSkin:
				_indexSkinSelected++;
				if (_indexSkinSelected == _skins.Length){
					_indexSkinSelected = 0;
				}
				_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
				_topText.text = textTitle(_currentScene);
				break;
		}
		checkUnlocked();
	}
	
	public void pressedContinue(){
		// checkUnlocked sets this after each left, right or back press and on entering a screen.
		if (_canPressContinue == false){
			return;
		}
		// The screens follow the enum order, so eEnemy moves to eScenario, eScenario to eSkin, and
		// eSkin to eFinish.
		_currentScene+= 1; 
		switch(_currentScene){
		case Scene.eScenario:
			enemyRing.SetActive(false);
			skinRing.SetActive(false);
			_scenarios[_indexScenarioSelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();				
			// The enemy is fixed only here. Changing it means going back, picking again and
			// pressing continue again.
			_enemySelected = _enemies[_indexEnemySelected];
			_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
			_topText.text = textTitle(_currentScene);
			_transform.rotation = Quaternion.Euler(_fixedRotationScenario);
			checkUnlocked();
			break;
		case Scene.eSkin:
			enemyRing.SetActive(false);
			skinRing.SetActive(true);
			_scenarios[0].GetComponent<RingSkybox>().changeSkyBoxMaterial();
			// The scenario is fixed here on the way into the skin screen.
			_scenarioSelected = _scenarios[_indexScenarioSelected];
			_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
			_transform.rotation = Quaternion.Euler(_fixedRotationSkin);
			_topText.text = textTitle(_currentScene);
			checkUnlocked();
			break;
		case Scene.eFinish:
			_skinSelected = _skins[_indexSkinSelected];
			
			// DontDestroyOnLoad applies only to root objects, so each chosen object is detached
			// from its parent first.
			_enemySelected.transform.parent = null;
			_scenarioSelected.transform.parent = null;
			_skinSelected.transform.parent = null;
			
			// An object tagged CubeMap, where there is one, is parented under the scenario and moves
			// to the next level with it; without one the battle makes its own.
			GameObject cubeMap = GameObject.FindWithTag("CubeMap");
			if (cubeMap != null) cubeMap.transform.parent = _scenarioSelected.transform;
			
			DontDestroyOnLoad(_enemySelected);
			DontDestroyOnLoad(_scenarioSelected);
			DontDestroyOnLoad(_skinSelected);
			
			FadeIn.Play();
			// The 2.1 s delay lets the fade play before the battle level loads.
			Invoke("LoadBattleLevel",2.1f); 
			
			break;
		}
	}
	
	void LoadBattleLevel(){
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}
	
	public void pressedBack(){
		// Back from eEnemy reaches eBack and leaves to the main menu.
		_currentScene-= 1;  
		switch(_currentScene){
			case Scene.eBack:
				// Leaving from the enemy screen loads the main menu, and nothing is kept across
				// the load.
				Application.LoadLevel((int)GameManager.Escenas.MainMenu);
				break;
			case Scene.eEnemy:
				skinRing.SetActive(false);
				enemyRing.SetActive(true);
				_scenarios[1].GetComponent<RingSkybox>().changeSkyBoxMaterial();				
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
				_topText.text = textTitle(_currentScene);
				break;
			case Scene.eScenario:
				enemyRing.SetActive(false);
				skinRing.SetActive(false);
				_scenarios[_indexScenarioSelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();				
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_transform.rotation = Quaternion.Euler(_fixedRotationScenario);
				_topText.text = textTitle(_currentScene);
				break;
		}
		checkUnlocked();
	}
	
	private string textTitle(Scene _scene){
		string name = string.Empty;
		switch (_scene){
			case Scene.eEnemy:
			name = _enemies[_indexEnemySelected].name;
				// Shows the position as "( 2 de 5 )" for index 1 of 5. It then drops the first 12
				// characters of the enemy's object name and wraps the rest in NGUI colour markup,
				// where [-] ends the colour. A name shorter than 12 characters would make
				// Substring throw.
				return "Select Enemy    ( " + (_indexEnemySelected + 1) + " de " + _enemies.Length + " )\n" + "[FF0000]" + name.Substring(12,name.Length - 12) + "[-]";
			case Scene.eScenario:
				return "Select Scenario  ( " + (_indexScenarioSelected + 1) + " de " + _scenarios.Length + " )\n";
			case Scene.eSkin:
				name = _enemies[_indexEnemySelected].name;
				return "Select Skin    ( " + (_indexSkinSelected + 1) + " de " + _skins.Length + " )\n";
			default:
				return name;
		}
	}
	
	/// <summary>
	/// Shows the padlock and blocks Continue when the selected item is not unlocked yet.
	/// </summary>
	void checkUnlocked(){
		// On any other screen, unlocks and index both stay 0, so the padlock shows and continue is
		// blocked.
		int unlocks = 0;
		int index = 0;
		
		switch (_currentScene){
			case Scene.eEnemy:
				unlocks = GameManager.getPtr().getUnlocksEnemies();
				index = _indexEnemySelected;
				break;
			case Scene.eScenario:
				unlocks = GameManager.getPtr().getUnlocksRings();
				index = _indexScenarioSelected;
				break;
			case Scene.eSkin:
				unlocks = GameManager.getPtr().getUnlocksSkins();
				index = _indexSkinSelected;
				break;
		}
		
		// With unlocks 3, indices 0–2 are open and index 3 or above shows the padlock.
		_candado.gameObject.SetActive(index >= unlocks);
		_canPressContinue = index < unlocks;
	}
}
