/*
 * Hides the parent object when a press on this object is released.
 */
using UnityEngine;

public class BotonClosePopup : MonoBehaviour {
	void OnPress (bool isPressed)
	{
		if (enabled && !isPressed)
		{
			transform.parent.gameObject.SetActive (false);
				
		}
	}
}
