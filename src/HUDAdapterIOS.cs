using UnityEngine;

public class HUDAdapterIOS : MonoBehaviour {
	[Range(-10,0)]
	public int offset = -5;
	
	private int startAppOfsset = -35;
	
	void Start () {
		
	}
	
	/// <summary>
	/// Done once only, so repeated enabling does not shift the controls again.
	/// </summary>
	void OnEnable(){
		if (!first_time)
			return;
		first_time = false;
		
		// When banners do not auto-load, every control under this object is moved by
		// startAppOfsset (-35) on Y; offset is not used.
		if ( ! Singletone<AdManager>.instance.agent.autoLoadBannerAd ){			
			foreach(Transform t in transform){
				subir_boton(t, startAppOfsset);
			}
		}
	}
	
	bool first_time = true;
	
    /// <summary>
    /// Stops at the first joystick or button found on a branch and does not look at its children.
    /// </summary>
    void subir_boton(Transform t, int _offset){
		//comprobamos si es un joystick para sacar la información
		EasyJoystick j = t.gameObject.GetComponent<EasyJoystick>();
		if (j != null){
            j.JoystickPositionOffset = j.JoystickPositionOffset + new Vector2(0, _offset);
			return;
		}
		
		//comprobamos si es un botón para sacar la información
		EasyButton b = t.gameObject.GetComponent<EasyButton>();
		if (b != null){
            b.Offset = b.Offset + new Vector2(0, _offset);
			return;
		}
		
		
		//comprobamos todos los hijos
		foreach(Transform hijo in t){
			subir_boton(hijo, _offset);
		}
	}
}
