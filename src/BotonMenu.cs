/*
 * Menu button that acts on release, according to _boton. It can load a scene by build index and
 * set the game mode, pass left, right, continue or back to the IManager on the main camera, reset
 * save data, or open the Google Play leaderboards or achievements. Most actions first ask
 * AdManager for an interstitial. A next-battle button hides itself at Start when there is no
 * further enemy it may lead to.
 */
using UnityEngine;

public class BotonMenu : MonoBehaviour 
{			
	public 	enum Botones
	{ 	
		eQuickBattle,
		eChampionship,
		eOpciones,
		eIrAEscena,
		eLeft,
		eRight,
		eContinue,
		eBack,
		eResetSaveData,
		eNextBattle,
		Leaderboard,
		Achievements,
	}
	
	public 	Botones  			_boton;
	public 	GameManager.Escenas _indiceDeEscenaAIr;
			IManager 			_cam;		
	
	void Start()
	{
		_cam = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
		switch(_boton)
		{
			case Botones.eNextBattle:
				// The two characters starting at index 10 of the current enemy's name are parsed
				// as an integer. A name shorter than twelve characters, or non-digits there, makes
				// Substring or ToInt32 throw.
				int index = System.Convert.ToInt32(LevelManager.getPTR().getEnemy().name.Substring(10,2));
				// getModeGame is true in quick-game mode, because OnPress below sets it true for
				// QuickGame. The button is therefore hidden in that mode, when index reaches the
				// unlocked count, or when it equals the enemy count.
				if(GameManager.getPtr().getModeGame() || GameManager.getPtr().getUnlocksEnemies() <= index || GameManager.getPtr().getNumEnemies() == index){
					gameObject.SetActive(false);
				}	
				break;
		}
	}
	
	void OnPress(bool isDown)
	{		
		// Only the release (isDown false) triggers an action.
		if (!isDown) 
		{ 
			switch(_boton)
			{					
				case Botones.eIrAEscena:
					Singletone<AdManager>.instance.mostrar_interstitial();
					if(_indiceDeEscenaAIr == GameManager.Escenas.Championship) 
					{
						GameManager.getPtr().setModeGame(false);
					}
					if(_indiceDeEscenaAIr == GameManager.Escenas.QuickGame) 
					{
						GameManager.getPtr().setModeGame(true);
					}
					Camera.main.gameObject.SendMessage("ShowLoadingMsg");
					Application.LoadLevel((int)_indiceDeEscenaAIr);
					break;	

				case Botones.eLeft:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					_cam.pressedLeft(0);
					break;
				
				case Botones.eRight:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					_cam.pressedRight(0);
					break;
				
				case Botones.eContinue:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					_cam.pressedContinue();
					break;
				
				case Botones.eBack:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					_cam.pressedBack();
					break;
				
				case Botones.eResetSaveData:	
					GameManager.getPtr().resetSaveData();
					break;
					
				case Botones.eNextBattle:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					// Next battle reuses the camera manager's right action.
					_cam.pressedRight(0);
					break;
					
				case Botones.Leaderboard:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					Singletone<ConnectGooglePlay>.instance.ShowLeaderBoardsUI();
					break;
					
				case Botones.Achievements:	
					Singletone<AdManager>.instance.mostrar_interstitial();
					Singletone<ConnectGooglePlay>.instance.ShowAchivmentsUI();
					break;
			}
		}
	}
		
}
