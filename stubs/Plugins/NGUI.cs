// Stand-in for NGUI: the widgets keep the text, colour, sprite and fill that the scripts set. Nothing is
// drawn; NGUI's tap (OnPress(true), then OnPress(false), sent to the tapped object) is sent by the host.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public float fillAmount = 1f;
	public void MarkAsChanged() { }
}

public class UIButton : MonoBehaviour {
}
