/*
 * Pause-menu button. Enabling it stops GameManager's audio. Releasing it restores normal time for
 * most choices, then either shows again the HUD for the current control mode, hides the parent
 * panel and resumes audio, or reloads the battle scene, or quits through LevelManager and returns
 * to the main menu, or opens or closes the combos panel.
 */
using UnityEngine;

public class BotonPopUp : MonoBehaviour 
{		
	public 	enum BotonesMenuPause
	{ 	
		eContinue,
		eRetry,
		eExit,
		Combos,
		Close
	};
	
	public 	BotonesMenuPause _boton;
	public	LevelManager _levelManager;
	public	GameManager _gameManager;
	
	public 	UnityEngine.GameObject	CombosPanel;
	
	
	void Start()
	{
		if(_levelManager == null)
		{
			// If the inspector fields are empty, the objects are found by tag and by name instead.
			_levelManager = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>();
		}
		
		if(_gameManager == null)
		{
			_gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}	
	}
	/// <summary>
	/// OnEnable runs before Start, so GameManager may still be unset here and is looked up again.
	/// </summary>
	void OnEnable(){//Si sale el menu se pausa el sonido
		if(_gameManager==null){
			_gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		if(_gameManager!=null){
			_gameManager.audio.Stop();
		}
	}
	
	void OnPress(bool isDown)
	{		
		if (!isDown) 
		{ 	if (_boton != BotonesMenuPause.Combos && _boton != BotonesMenuPause.Close)
			 Time.timeScale = 1;
			switch(_boton)
			{	
				case BotonesMenuPause.eContinue:
					
					Transform player = GameObject.FindWithTag("Player").transform;
					
					// The HUD chosen here matches the one ElementoHUD.pause hid: HUDStandard when
					// getControlMode is true.
					if(GameManager.getPtr().getControlMode())
					{	
						player.Find("HUDStandard").gameObject.SetActive(true);	
					}
					else
					{
						player.Find("HUDPro").gameObject.SetActive(true);
					}
					this.gameObject.transform.parent.gameObject.SetActive(false);
					//Al continuar se activa el sonido
					if(_gameManager!=null){
						_gameManager.audio.Play();
					}
					break;
					
				case BotonesMenuPause.eRetry:
					// Escenas values are build indices, so retry and exit depend on the order of
					// scenes in the build settings.
					Application.LoadLevel((int)GameManager.Escenas.Battle);						 	
					break;
				
				case BotonesMenuPause.eExit:
					_levelManager.QuitGame();
					// Destroy on a component removes only the LevelManager component, not its
					// GameObject.
					Destroy(_levelManager);
					Application.LoadLevel((int)GameManager.Escenas.MainMenu);
					break;
					
				case BotonesMenuPause.Combos:
					CombosPanel.SetActive(true);
					break;
				
				case BotonesMenuPause.Close:
					transform.parent.gameObject.SetActive(false);
					break;
			}
		}
	}
}
