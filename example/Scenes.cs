// The host's build list: each scene is built in code with the objects, components and inspector values
// that the game's scripts look up or are given. Art (materials, clips, sprites, animations) is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The position in this array is the scene's build index, so Host's LoadLevel(0) builds
	/// "0.Loading", and "0.LoadingAssests" is index 7 although its name starts with 0. Each Action
	/// builds that scene's objects when the scene is loaded.
	/// </summary>
	public static readonly KeyValuePair<string, Action>[] BuildList =
	{
		new KeyValuePair<string, Action>("0.Loading", Loading),
		new KeyValuePair<string, Action>("1.MainMenu", MainMenu),
		new KeyValuePair<string, Action>("2.QuickGame", QuickGame),
		new KeyValuePair<string, Action>("3.Championship", Championship),
		new KeyValuePair<string, Action>("4.Options", Options),
		new KeyValuePair<string, Action>("5.Battle", Battle),
		new KeyValuePair<string, Action>("6.Results", Results),
		new KeyValuePair<string, Action>("0.LoadingAssests", LoadingAssets),
	};

	/// <summary>
	/// Its length (7) sets the enemy count everywhere in this class: GameManager._numEnemies, the
	/// objects Enemies builds and the enemy faces in Battle. Enemy n takes the name at index n - 1.
	/// </summary>
	static readonly string[] EnemyNames = { "Johnny Punch", "Charles Brown", "Yao Xao", "Frank Rola", "Caiman", "Tom Crazy", "Lucas Bird" };
	/// <summary>
	/// Skins sets the number of player skins, the menu boxers and the player faces. Rings sets the
	/// number of rings, and Championship cycles through them.
	/// </summary>
	const int Skins = 7, Rings = 6;

	/// <summary>
	/// Keeps only components whose own enabled flag is set. Host.Show uses it to list labels and
	/// sprites.
	/// </summary>
	public static IEnumerable<T> Active<T>() where T : Behaviour
	{
		// In Unity, FindObjectsOfType also skips objects that are inactive, such as those inside a
		// hidden panel.
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(c => c.enabled);
	}

	/// <summary>
	/// The parent and the tag are set only when given. Activation is settled here, before any
	/// component is added, so the helpers that follow add their components to an object that is
	/// already active or inactive.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The setter runs after AddComponent has returned. In Unity, Awake has by then already run on
	/// an active object without these values, while Start, which comes on a later frame, sees them.
	/// That is why Host runs one more frame after a load.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	static UISprite Sprite(string name, string spriteName, GameObject parent = null, bool active = true)
	{
		// The object's name (used by GameObject.Find) and the sprite's name are set apart. Button
		// passes the same string for both.
		return Add<UISprite>(Obj(name, parent, null, active), s => s.spriteName = spriteName);
	}

	static UILabel Label(string name, string text, GameObject parent = null)
	{
		return Add<UILabel>(Obj(name, parent), l => l.text = text);
	}

	/// <summary>
	/// The MainCamera tag makes this the object Camera.main returns. Each scene builder creates
	/// exactly one camera, either here or through MenuCamera. Host.Frame relies on this: it spots a
	/// scene load because Camera.main has changed.
	/// </summary>
	static GameObject Camera(float z = -10)
	{
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 1.5f, z);
		Add<Camera>(cam);
		return cam;
	}

	static GameObject Button(string name, BotonMenu.Botones boton, GameManager.Escenas scene = GameManager.Escenas.None, GameObject parent = null)
	{
		// The object and its sprite share the button's name, which is what Host's "press NAME"
		// looks up with GameObject.Find.
		GameObject go = Sprite(name, name, parent).gameObject;
		// Buttons that only act in place, such as Leaderboard or eLeft, keep the default scene
		// None.
		Add<BotonMenu>(go, b => { b._boton = boton; b._indiceDeEscenaAIr = scene; });
		return go;
	}

	static void BackKey(GameManager.Escenas scene, ElementoHUD pause = null)
	{
		// The second argument is needed only in Battle, where the pause HUD element goes along
		// with the target scene.
		Add<AndroidBackButton>(Obj("AndroidBackButton"), b => { b._indiceDeEscenaAIr = scene; b.auxGameObject = pause; });
	}

	static GameObject Panel(string name, GameObject parent, string text, bool active)
	{
		// The panel's label is its child and is named after it, for example "WinPanel" gives
		// "WinPanelText". While the panel is inactive, its label is not listed by Show.
		GameObject panel = Obj(name, parent, null, active);
		Label(name + "Text", text, panel);
		return panel;
	}

	// A posted-message panel with its close button, as both social buttons show it.
	static void Social()
	{
		// The panel starts hidden, and both social buttons hold the same panel reference.
		GameObject posted = Panel("PostedPanel", null, "Posted!", false);
		Add<BotonClosePopup>(Sprite("ClosePosted", "close", posted).gameObject);
		Add<BotonFacebook>(Sprite("Facebook", "facebook").gameObject, b => b.onPostPanel = posted);
		Add<BotonTwitter>(Sprite("Twitter", "twitter").gameObject, b => b.onPostPanel = posted);
	}

	static GameObject BloodSplatter(GameObject fighter)
	{
		// The splatter is an inactive child of the fighter, with a ParticleRenderer whose material
		// is named "Blood".
		GameObject blood = Obj("BloodSplatter", fighter, null, false);
		Add<ParticleRenderer>(blood, r => r.material = new Material { name = "Blood" });
		return blood;
	}

	/// <summary>
	/// The clip is blank and carries only a name.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	// Enemy number n (from 1): its number at characters 10-11 of its name, its name after it.
	static GameObject Enemy(int n, Vector3 position)
	{
		// For example, n = 3 gives "EnemyBoxer03Yao Xao". "EnemyBoxer" is 10 characters, so the
		// two digits sit at indices 10 and 11, as the comment above says.
		GameObject enemy = Obj("EnemyBoxer" + n.ToString("00") + EnemyNames[n - 1], null, "Enemy");
		enemy.transform.position = position;
		Add<Animator>(enemy);
		Add<CharacterController>(enemy);
		Add<AudioSource>(enemy);
		// The two AI scripts are added and then disabled in their setters, so they receive no
		// Update until something enables them.
		Add<AiMecanimScript>(enemy, a => { a.enabled = false; a.attackMissed = Clip("missed"); a.attackLeft = Clip("left"); a.attackRight = Clip("right"); });
		GameObject blood = BloodSplatter(enemy);
		// The splatter is built first so that its reference can be set on the script.
		Add<AiAnimationMecanim>(enemy, a => { a.enabled = false; a.BloodSplatter = blood; });
		Add<AutoRotate>(enemy);
		return enemy;
	}

	/// <summary>
	/// These are the object names of the EasyButtons. Each button raises its events with its own
	/// object name, and Host's "touch NAME" finds the button by that name. The standard set has 4
	/// buttons and the pro set has 7.
	/// </summary>
	static readonly string[] StandardButtons = { "ButtonGuard", "ButtonHook", "ButtonUpperCut", "ButtonJab" };
	static readonly string[] ProButtons = { "ButtonGuard", "ButtonHookI", "ButtonHookD", "ButtonUpperCutI", "ButtonUpperCutD", "ButtonJabI", "ButtonJabD" };

	static void HUD(string name, GameObject player, string[] buttons)
	{
		// Each HUD is an inactive child of its skin, and both control layouts are built for every
		// skin. In Unity, GameObject.Find, and so "touch", cannot reach the HUD's buttons until
		// the HUD is activated.
		GameObject hud = Obj(name, player, null, false);
		Add<HUDAdapterIOS>(hud);
		Add<EasyJoystick>(Obj("Joystick", hud));
		foreach (string b in buttons) Add<EasyButton>(Obj(b, hud));
	}

	// Skin number n (from 1): its number at characters 6-7 of its name.
	static GameObject Skin(int n, Vector3 position, bool active = true)
	{
		// For example, n = 7 gives "Player07Skin", with the digits at indices 6 and 7. Results
		// passes active = false to build the skins hidden.
		GameObject player = Obj("Player" + n.ToString("00") + "Skin", null, "Player", active);
		player.transform.position = position;
		Add<Animator>(player);
		Add<CharacterController>(player);
		GameObject blood = BloodSplatter(player);
		// The player scripts are added disabled, like the enemy's AI scripts.
		Add<playerAnimationMecanim>(player, p => { p.enabled = false; p.BloodSplatter = blood; });
		Add<playerStatus>(player, p => p.enabled = false);
		Add<playerCombat>(player, p => p.enabled = false);
		Add<playerMovement>(player, p => p.enabled = false);
		Add<AutoRotate>(player);
		HUD("HUDStandard", player, StandardButtons);
		HUD("HUDPro", player, ProButtons);
		return player;
	}

	static GameObject Ring(int n, Vector3 position, GameObject parent = null)
	{
		// Ring n is named with two digits ("Ring03") and tagged Scenario. Its skybox and cube-map
		// materials are named by the same n, without padding ("Sky3").
		GameObject ring = Obj("Ring" + n.ToString("00"), parent, "Scenario");
		ring.transform.position = position;
		Add<RingSkybox>(ring, r => { r._skybox = new Material { name = "Sky" + n }; r._cubeMapMaterial = new Material { name = "CubeMap" + n }; });
		return ring;
	}

	static GameObject CubeMapPrefab()
	{
		// This object stays inactive and is given to the managers as _cubeMap. The active object
		// tagged CubeMap is a separate one, built by CubeMap() below.
		GameObject cube = Obj("CubeMapPrefab", null, null, false);
		Add<Renderer>(cube);
		return cube;
	}

	static void CubeMap()
	{
		Add<Renderer>(Obj("CubeMap", null, "CubeMap"));
	}

	/// <summary>
	/// Fighter n stands at x = 3n on the given z, so the seven enemies span x = 3 to 21. SkinList
	/// places the skins in the same way.
	/// </summary>
	static GameObject[] Enemies(int z) { return Enumerable.Range(1, EnemyNames.Length).Select(n => Enemy(n, new Vector3(n * 3, 0, z))).ToArray(); }
	static GameObject[] SkinList(int z, bool active = true) { return Enumerable.Range(1, Skins).Select(n => Skin(n, new Vector3(n * 3, 0, z), active)).ToArray(); }

	/// <summary>
	/// QuickGame and Championship share these buttons. In both, the back key returns to MainMenu.
	/// </summary>
	static void SelectionButtons()
	{
		Button("eLeft", BotonMenu.Botones.eLeft);
		Button("eRight", BotonMenu.Botones.eRight);
		Button("eContinue", BotonMenu.Botones.eContinue);
		Button("eBack", BotonMenu.Botones.eBack);
		BackKey(GameManager.Escenas.MainMenu);
	}

	static void Loading()
	{
		// Scene 0 is the only scene that builds the GameManager, the Google Play connector, the
		// two ad objects and the logo.
		Camera();
		GameObject gm = Obj("GameManager");
		Add<AudioSource>(gm);
		// The AudioSource is on the same object as GameManager and sits beside its two music
		// clips.
		Add<GameManager>(gm, g => { g.menuMusic = Clip("menu"); g.battleMusic = Clip("battle"); g._numEnemies = EnemyNames.Length; });
		Add<ConnectGooglePlay>(Obj("ConnectGooglePlay"));
		Add<PubliMngr>(Obj("PubliMngr"));
		Add<Publicidad>(Obj("Publicidad"));
		Add<Logo>(Sprite("Logo", "logo").gameObject);
	}

	static void LoadingAssets()
	{
		// This is build index 7. Its only button goes to MainMenu.
		MenuCamera();
		Button("MainMenu", BotonMenu.Botones.eIrAEscena, GameManager.Escenas.MainMenu);
	}

	static void MenuCamera()
	{
		GameObject cam = Camera();
		// Boxer n gets the sprite "boxer0n", for example "boxer03" for n = 3. The array is built
		// before the manager so that the manager can be given it.
		GameObject[] boxers = Enumerable.Range(1, Skins).Select(n => Sprite("Boxer" + n, "boxer" + n.ToString("00")).gameObject).ToArray();
		// The loading label is created inside the setter, so it exists only once the manager has
		// been added.
		Add<MainMenuManager>(cam, m => { m.boxers = boxers; m.loadingLbl = Label("LoadingLabel", "Loading..."); });
	}

	static void MainMenu()
	{
		MenuCamera();
		Button("QuickGame", BotonMenu.Botones.eIrAEscena, GameManager.Escenas.QuickGame);
		Button("Championship", BotonMenu.Botones.eIrAEscena, GameManager.Escenas.Championship);
		Button("Options", BotonMenu.Botones.eIrAEscena, GameManager.Escenas.Options);
		// Leaderboard and Achievements change no scene, and pressing the back key here targets
		// None.
		Button("Leaderboard", BotonMenu.Botones.Leaderboard);
		Button("Achievements", BotonMenu.Botones.Achievements);
		Social();
		BackKey(GameManager.Escenas.None);
	}

	static void QuickGame()
	{
		GameObject cam = Camera();
		Add<Skybox>(cam);
		GameObject[] enemies = Enemies(10);
		// Ring n stands at x = 20n, z = 50, in a row beside the enemies (z = 10) and the skins (z
		// = -10).
		GameObject[] rings = Enumerable.Range(1, Rings).Select(n => Ring(n, new Vector3(n * 20, 0, 50))).ToArray();
		GameObject[] skins = SkinList(-10);
		GameObject enemyRing = Obj("EnemyRing"), skinRing = Obj("SkinRing");
		UILabel top = Label("TopText", "");
		// The padlock sprite ("candado") starts hidden.
		UISprite padlock = Sprite("Padlock", "candado", null, false);
		Animation fade = Add<Animation>(Obj("FadeIn"));
		GameObject cube = CubeMapPrefab();
		CubeMap();
		Add<QuickGameManager>(cam, q =>
		{
			q._enemies = enemies; q._scenarios = rings; q._skins = skins;
			// These fixed positions and the skin's 180-degree turn are inspector values handed to
			// the manager.
			q._fixedPositionEnemy = new Vector3(0, 1.5f, -4); q._fixedPositionScenario = new Vector3(0, 5, -20); q._fixedPositionSkin = new Vector3(0, 1.5f, 4);
			q._fixedRotationSkin = new Vector3(0, 180, 0);
			q.enemyRing = enemyRing; q.skinRing = skinRing; q._topText = top; q._candado = padlock; q.FadeIn = fade; q._cubeMap = cube;
		});
		SelectionButtons();
	}

	static void Championship()
	{
		GameObject cam = Camera();
		Add<Skybox>(cam);
		GameObject[] bosses = Enemies(10);
		// Each boss gets its own ring as a child at its position. Ring numbers cycle with i %
		// Rings + 1, so bosses 0 to 5 get rings 1 to 6 and boss 6 gets a second Ring01.
		for (int i = 0; i < bosses.Length; i++) Ring(i % Rings + 1, bosses[i].transform.position, bosses[i]);
		GameObject[] skins = SkinList(-10);
		GameObject skinRing = Obj("SkinRing");
		UILabel top = Label("TopText", "");
		UISprite padlock = Sprite("Padlock", "candado", null, false);
		Animation fade = Add<Animation>(Obj("FadeIn"));
		GameObject cube = CubeMapPrefab();
		CubeMap();
		Add<ChampionshipGameManager>(cam, c =>
		{
			c._enemies = bosses; c._skins = skins;
			c._fixedPositionEnemy = new Vector3(0, 1.5f, -4); c._fixedPositionSkin = new Vector3(0, 1.5f, 4);
			c._fixedRotationSkin = new Vector3(0, 180, 0);
			c.skinRing = skinRing; c._topText = top; c._candado = padlock; c.FadeIn = fade; c._cubeMap = cube;
		});
		SelectionButtons();
	}

	static void Options()
	{
		GameObject cam = Camera();
		Add<OptionManager>(cam, o =>
		{
			// The four background sprites are created inside the setter, during Add, and are
			// assigned straight to the manager.
			o._proControllerBackground1 = Sprite("ProSelected", "pro_selected").gameObject;
			o._proControllerBackground2 = Sprite("ProUnselected", "pro").gameObject;
			o._standardControllerBackground1 = Sprite("StandardSelected", "standard_selected").gameObject;
			o._standardControllerBackground2 = Sprite("StandardUnselected", "standard").gameObject;
		});
		// The two option buttons differ only in _yoSoy.
		Add<BotonOpciones>(Sprite("Standard", "standard_button").gameObject, b => b._yoSoy = BotonOpciones.BotonesOpciones.eControlModeBasic);
		Add<BotonOpciones>(Sprite("Pro", "pro_button").gameObject, b => b._yoSoy = BotonOpciones.BotonesOpciones.eControlModePro);
		Button("eBack", BotonMenu.Botones.eBack);
		Button("eResetSaveData", BotonMenu.Botones.eResetSaveData);
		BackKey(GameManager.Escenas.MainMenu);
	}

	static GameObject Announcement(string name)
	{
		// An announcement is an empty object that holds only an Animation.
		GameObject go = Obj(name);
		Add<Animation>(go);
		return go;
	}

	static ElementoHUD Bar(string name, ElementoHUD.HUDElements me, string spriteName)
	{
		// The ElementoHUD sits on the parent and the sprite on a child named after it. For
		// example, "PlayerLife" gets the child "PlayerLifeBar" with the sprite "life".
		GameObject go = Obj(name);
		Sprite(name + "Bar", spriteName, go);
		return Add<ElementoHUD>(go, e => e._me = me);
	}

	static string[] Faces(string prefix, int count) { return Enumerable.Range(1, count).Select(n => prefix + n.ToString("00")).ToArray(); }

	static void Battle()
	{
		// LevelManager is built first, on an object tagged LevelManager, together with its own
		// AudioSource for the three crowd and bell clips.
		GameObject lm = Obj("LevelManager", null, "LevelManager");
		Add<AudioSource>(lm);
		Add<LevelManager>(lm, l =>
		{
			l.BellAudio = Clip("bell"); l.PeopleAudio = Clip("people"); l.ApplauseAudio = Clip("applause");
			l.fight = Announcement("Fight"); l.knock_out = Announcement("KnockOut"); l.time_out = Announcement("TimeOut");
			l.round_one = Announcement("RoundOne"); l.round_two = Announcement("RoundTwo"); l.round_three = Announcement("RoundThree");
			l.Winner1Player = Sprite("Winner1Player", "win_marker"); l.Winner2Player = Sprite("Winner2Player", "win_marker");
			l.Winner1Enemy = Sprite("Winner1Enemy", "win_marker"); l.Winner2Enemy = Sprite("Winner2Enemy", "win_marker");
			l._cubeMap = CubeMapPrefab();
		});
		GameObject cam = Camera();
		Add<Skybox>(cam);
		// The camera's fight position and rotation, and its position at the end of the fight, are
		// set as inspector values.
		Add<GameCamera>(cam, g => { g._camPosition = new Vector3(0, 1.6f, -2.5f); g._camRotation = new Vector3(10, 0, 0); g.endFightPosition = new Vector3(0, 2, -4); });
		Add<CopyTransform>(Obj("CameraFlashes"));
		GameObject input = Obj("InputManager");
		Add<InputMngr>(input, i =>
		{
			i.readKeyboard = true;
			// The names of the four standard and seven pro button states follow the order of the
			// HUD button lists above, without the "Button" prefix.
			i.buttonState = new[] { "Guard", "Hook", "UpperCut", "Jab" }.Select(n => new InputMngr.ButtonState { name = n }).ToArray();
			i.buttonStatePro = new[] { "Guard", "HookI", "HookD", "UpperCutI", "UpperCutD", "JabI", "JabD" }.Select(n => new InputMngr.ButtonState { name = n }).ToArray();
		});
		// KeyComboMngr shares the InputManager object with InputMngr.
		Add<KeyComboMngr>(input);
		Bar("PlayerLife", ElementoHUD.HUDElements.eLifePlayer, "life");
		Bar("PlayerStamina", ElementoHUD.HUDElements.eStaminaPlayer, "stamina");
		Bar("EnemyLife", ElementoHUD.HUDElements.eLifeEnemy, "life");
		Bar("EnemyStamina", ElementoHUD.HUDElements.eStaminaEnemy, "stamina");
		GameObject time = Obj("Time");
		// As with the bars, the label is a child and the ElementoHUD that drives it is on the
		// parent.
		Label("TimeLabel", "", time);
		Add<ElementoHUD>(time, e => e._me = ElementoHUD.HUDElements.eTime);
		Add<RepositionNGUI>(time, r => { r.proDispl = RepositionNGUI.VertDispl.Full; r.starappDispl = RepositionNGUI.VertDispl.Half; });

		// The pause panel starts hidden. The combos panel inside it is hidden too, and its label's
		// text lists the key combos.
		GameObject pausePanel = Obj("PausePanel", null, null, false);
		GameObject combos = Panel("CombosPanel", pausePanel, "Standard: R E T F / E E R / T E F T - Pro: JabI UpperCutD HookI Guard / UpperCutI UpperCutD JabI JabD Guard / HookI UpperCutI Guard HookD UpperCutD", false);
		Add<BotonClosePopup>(Sprite("CloseCombos", "close", combos).gameObject);
		// Each pause button is named after its enum value, for example "eRetry". All four hold the
		// same combos panel.
		foreach (BotonPopUp.BotonesMenuPause b in new[] { BotonPopUp.BotonesMenuPause.eContinue, BotonPopUp.BotonesMenuPause.eRetry, BotonPopUp.BotonesMenuPause.eExit, BotonPopUp.BotonesMenuPause.Combos })
			Add<BotonPopUp>(Sprite(b.ToString(), b.ToString(), pausePanel).gameObject, p => { p._boton = b; p.CombosPanel = combos; });
		GameObject pause = Sprite("Pause", "pause").gameObject;
		// This element is given the pause panel. The same element is passed to BackKey below, so
		// the back key reaches the pause HUD.
		ElementoHUD pauseHud = Add<ElementoHUD>(pause, e => { e._me = ElementoHUD.HUDElements.ePause; e.panelPause = pausePanel; });
		Add<RepositionNGUI>(pause, r => { r.proDispl = RepositionNGUI.VertDispl.Full; r.starappDispl = RepositionNGUI.VertDispl.Half; });

		// Both face sprites start with no sprite name. Their face lists run from face_player01 to
		// face_player07 and from face_enemy01 to face_enemy07.
		Add<AssignFaceUI>(Sprite("PlayerFace", "").gameObject, a => { a.isPlayer = true; a.facesNames = Faces("face_player", Skins); });
		Add<AssignFaceUI>(Sprite("EnemyFace", "").gameObject, a => { a.isPlayer = false; a.facesNames = Faces("face_enemy", EnemyNames.Length); });
		// The FPS display is a label whose FPSHUDNGUI component is added directly on the label's
		// object.
		Label("FPS", "").gameObject.AddComponent<FPSHUDNGUI>();
		BackKey(GameManager.Escenas.Battle, pauseHud);
	}

	static void Results()
	{
		GameObject cam = Camera();
		// Results places its enemies at z = 20 and its hidden skins at z = -20, further out than
		// the selection scenes.
		GameObject[] enemies = Enemies(20);
		GameObject[] rings = Enumerable.Range(1, Rings).Select(n => Ring(n, new Vector3(n * 20, 0, 50))).ToArray();
		GameObject[] players = SkinList(-20, false);
		// The results panel starts shown and the world-champion panel hidden. Both are handed to
		// ResultManager along with both labels and the continue button.
		GameObject win = Panel("WinPanel", null, "Results", true);
		GameObject champion = Panel("WorldChampionPanel", null, "World Champion", false);
		UILabel text = Label("Result", ""), auxiliar = Label("ResultInfo", "");
		GameObject continueButton = Button("eContinue", BotonMenu.Botones.eContinue);
		Add<ResultManager>(cam, r =>
		{
			r._textLabel = text; r._textLabelAuxiliar = auxiliar; r._continueButton = continueButton;
			r._worldChampionPanel = champion; r._winPanel = win; r._enemies = enemies; r._rings = rings; r._players = players;
		});
		// These buttons are built after ResultManager, and only the continue button is handed to
		// it.
		Button("eNextBattle", BotonMenu.Botones.eNextBattle);
		Button("eLeft", BotonMenu.Botones.eLeft);
		Button("eBack", BotonMenu.Botones.eBack);
		Button("Leaderboard", BotonMenu.Botones.Leaderboard);
		Button("Achievements", BotonMenu.Botones.Achievements);
		Social();
		BackKey(GameManager.Escenas.MainMenu);
	}
}
