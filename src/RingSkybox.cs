/*
 * Holds two materials and applies one: to the CubeMap-tagged object when GameManager enables the
 * cube map, otherwise to the main camera's Skybox.
 */
using UnityEngine;


public class RingSkybox : MonoBehaviour {
	
	public Material _skybox;
	public Material _cubeMapMaterial;

	void OnLevelWasLoaded(int level) {
	}

	public Material getSkyboxMaterial() {
		return _skybox;
	}

	public void changeSkyBoxMaterial() {
		if (GameManager.getPtr ().getWithCubeMap ()) {
            GameObject.FindWithTag("CubeMap").renderer.material = _cubeMapMaterial;
		} else {
            Camera.main.GetComponent<Skybox>().material = _skybox;
		}
	}
}
