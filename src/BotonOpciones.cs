/*
 * Options button that, on release, sends pressedRight to the main camera's IManager for the basic
 * control choice and pressedLeft for the pro choice. The other values do nothing here.
 */
using UnityEngine;

public class BotonOpciones : MonoBehaviour 
{			
	public 	enum BotonesOpciones
	{ 	
		eNone = 0,
		eDifficultBasic,
		eDifficultPro,
		eControlModeBasic,
		eControlModePro
	}
	
	public 	BotonOpciones.BotonesOpciones  _yoSoy;
	
	IManager _cam;
	
	void Start()
	{
		_cam = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
	}
	
	void OnPress(bool isDown)
	{		
		if (!isDown) 
		{ 
			switch(_yoSoy)
			{	
				case BotonOpciones.BotonesOpciones.eControlModeBasic:
					_cam.pressedRight(0);
					break;
					
				case BotonOpciones.BotonesOpciones.eControlModePro:
					_cam.pressedLeft(0);
					break;
			}
		}
	}	
}
