using UnityEngine;
using System.Collections;

// version del ControladorFPSHUD para compatibilidad con NGUI para el hud del juego
[AddComponentMenu ("Utilities/FPSHUDNGUI")]
public class FPSHUDNGUI : MonoBehaviour 
{
    UILabel labelNGUI;
    
    //Actualizar el Color dependiendo del valor FPS
	public bool updateColor = true;
	public float frequency = 0.5f;
	public int nbDecimal = 1;
	Color color = Color.white;
	string sFPS = "";
	float accum   = 0.0f;
	int   frames  = 0;
	
	#region START

	/// <summary>
	/// Every frequency seconds it turns the summed instant FPS into an average.
	/// </summary>
	IEnumerator Start()
	{
        labelNGUI = GetComponent<UILabel>();
        
        if (!labelNGUI)
		{
			Debug.LogError ("El Script FPSHUD no tiene asignado ningun label para mostrar los FPS, el GameObject será desactivado");
			gameObject.SetActive(false);
		}
		
        accum   = 0f;		
		// Starts at 1 so the first division is 0/1 rather than 0/0.
		frames  = 1;
		
		for(;Application.isPlaying;)
		{
			float fps = accum / frames;
			sFPS = fps.ToString ("f"+Mathf.Clamp(nbDecimal,0,10));
			
			if (updateColor){
				// At 30 or more FPS green, 10 or below yellow, between red.
				color = ( fps >= 30 ? Color.green : ( fps > 10 ? Color.red : Color.yellow ) );
			}
			
			accum = 0f;
			frames = 0;
			
			yield return new WaitForSeconds(frequency);
		}	
	  }
	
	#endregion
	
	void Update()
	{
		// Dividing by deltaTime gives instant FPS; times timeScale, so a paused game (scale 0,
		// where deltaTime is 0 too) adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0f;
		++frames;
		
			// Runs even when Start turned the object off for a missing label, in that first frame,
			// where labelNGUI is null.
			labelNGUI.text = sFPS +  " FPS" ;
			labelNGUI.color = color;
	}
}
