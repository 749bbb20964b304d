using UnityEngine;

/// <summary>
/// Script que fija la posición del objeto que tenga este Script
/// a la misma posición de la MainCamera.
/// </summary>
public class CopyTransform : MonoBehaviour 
{
	/// <summary>
	/// Cached again after each level load since Camera.main changes per scene.
	/// </summary>
	Camera MainCamera;
	
	void Start()
	{
		MainCamera = Camera.main;
	}
	
	// This Callback is called when a new level was loaded.
	void OnLevelWasLoaded()
	{ MainCamera = Camera.main; }
	
	void Update () {
	
		
		if(MainCamera!=null)
		{
			// Uses Camera.main for the position, so the cached field only serves as a null check.
			if(transform.position!=Camera.main.transform.position)
			{
				transform.position = Camera.main.transform.position;
			}
		}
		else {MainCamera = Camera.main;}
		
		
	
	}
}
