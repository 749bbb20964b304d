/*
 * Drives one HUD widget chosen by _me. At Start a bar finds the player or enemy status by tag and
 * fills its child sprite, while the timer finds its child label. Each frame Update copies relative
 * life or stamina into fillAmount, or writes LevelManager's current time to the label. A released
 * pause element calls pause(), which freezes time, hides the active HUD and shows panelPause;
 * BotonPopUp's continue reverses this.
 */
using UnityEngine;

public class ElementoHUD : MonoBehaviour 
{		
	public	enum	HUDElements
	{		
		eNone,
		ePause,
		eLifePlayer,
		eLifeEnemy,
		eStaminaPlayer,
		eStaminaEnemy,
		eTime
	}
	
	public	ElementoHUD.HUDElements	_me;
	
			UILabel 		_label;
			UISprite		_bar;
			playerStatus	_playerStatus;
			AiMecanimScript	_enemyStatus;
	
	public	UnityEngine.GameObject	panelPause;

	void Start()
	{		
		switch(_me)
		{
			case HUDElements.eLifePlayer:
			case HUDElements.eStaminaPlayer:
				_playerStatus = GameObject.FindWithTag("Player").GetComponent<playerStatus>();				
				_bar = gameObject.GetComponentInChildren<UISprite>();
				// The bar starts full until the first Update reads the real value.
				_bar.fillAmount = 1;
				break;
				
			case HUDElements.eLifeEnemy:
			case HUDElements.eStaminaEnemy:
				_enemyStatus = GameObject.FindWithTag("Enemy").GetComponent<AiMecanimScript>();								
				_bar = gameObject.GetComponentInChildren<UISprite>();
				_bar.fillAmount = 1;
				break;
				
			case HUDElements.eTime:
				_label = gameObject.GetComponentInChildren<UILabel>();				
				break;
			
			default:
				break;
		}		
	}
	
	void Update()
	{			
		switch(_me)
		{						
			case HUDElements.eLifePlayer:
				// If the status component is missing, the bar keeps its last value.
				if( _playerStatus != null )
				{
					_bar.fillAmount = _playerStatus.getLifeRelative();
				}
				break;
				
			case HUDElements.eStaminaPlayer:
				if( _playerStatus != null )
				{
					_bar.fillAmount = _playerStatus.getStaminaRelative();
				}
				break;
			
			case HUDElements.eLifeEnemy:
				if( _enemyStatus != null )
				{
					_bar.fillAmount = _enemyStatus.getLifeRelative();
				}
				break;
				
			case HUDElements.eStaminaEnemy:
				if( _enemyStatus != null )
				{
				_bar.fillAmount = _enemyStatus.getStaminaRelative();
				}
				
				break;
				
			case HUDElements.eTime:
				
				_label.text = LevelManager.getPTR().getCurrentTime().ToString();
				// Single-digit times get a leading zero, so 7 becomes "07" and 12 stays "12".
				_label.text = (_label.text.Length<2)? 0 + _label.text: _label.text;
				break;
		}
	}
	
	void OnPress(bool isDown)
	{		
		if (!isDown) 
		{ 
			switch(_me)
			{					
				case HUDElements.ePause: 
					pause();
					break;		
			}
		}
	}
	
	public void pause()
	{
		// A timeScale of 0 stops scaled time, and BotonPopUp sets it back to 1.
		Time.timeScale = 0;
				
		Transform player = GameObject.FindWithTag("Player").transform;
		
		if(GameManager.getPtr().getControlMode())
		{	
			player.Find("HUDStandard").gameObject.SetActive(false);	
		}
		else
		{
			player.Find("HUDPro").gameObject.SetActive(false);
		}
		
		panelPause.SetActive(true);	
	}
}
