using UnityEngine;

public class Publicidad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads.
		Object.DontDestroyOnLoad(gameObject);
	}
}
