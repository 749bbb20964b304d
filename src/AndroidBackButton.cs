/*
 * Handles the Escape key, which Unity reports for the Android back button, by acting on the
 * configured scene value: quit, pause the battle through the linked HUD element, pass the press to
 * the main camera's IManager, or load that scene by build index.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour 
{
	public GameManager.Escenas  _indiceDeEscenaAIr;
	private 	IManager 		_actionManager;
	
	public ElementoHUD 			auxGameObject;
	void Start()
	{
		// Fetched once from the main camera, and it may be null, so the MainMenu branch checks it
		// before use.
		_actionManager = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
	}
	void Update()
	{		
		const KeyCode OSX_ANDROID_BACK_CODE = KeyCode.Escape;
		if ( Input.GetKeyDown(OSX_ANDROID_BACK_CODE) ) 
		{
			switch( _indiceDeEscenaAIr)
			{
				case GameManager.Escenas.None:
					Application.Quit();
					break;
				case GameManager.Escenas.Battle:
					auxGameObject.pause();
					break;
				case GameManager.Escenas.MainMenu:
				if(_actionManager!=null)
				{
					_actionManager.pressedBack();
				}
					break;
				default:
					if(_indiceDeEscenaAIr == GameManager.Escenas.None)
					{
						Application.Quit();
					}
					else
					{
						Application.LoadLevel ((int)_indiceDeEscenaAIr);
					}
					break;
			}			
		}
	}	
}
