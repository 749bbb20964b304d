// Stand-in for the Facebook, Twitter and iOS social plug-ins: signing in succeeds at once, and a post is
// logged and announced by showing onPostPanel. Nothing reaches the networks.
using UnityEngine;

public class FacebookMngrv2 : Singletone<FacebookMngrv2> {
	bool signedIn;
	public GameObject onPostPanel;
	public static bool IsAuntifivated { get { return !IsDestroyed && instance.signedIn; } }

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void Connect() { signedIn = true; Debug.Log("Facebook: signed in"); }
	public void PostMessage(string text) { Post(text, null); }
	public void PostSCreenshoot(string text, Texture2D image) { Post(text, image); }

	void Post(string text, Texture2D image) {
		Debug.Log("Facebook: posted \"" + text + "\"" + (image != null ? " with an image" : ""));
		if (onPostPanel != null) onPostPanel.SetActive(true);
	}
}

public class TwitterMngrv2 : Singletone<TwitterMngrv2> {
	bool signedIn;
	public GameObject onPostPanel;
	public static bool IsAuntifivated { get { return !IsDestroyed && instance.signedIn; } }

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void Login() { signedIn = true; Debug.Log("Twitter: signed in"); }
	public void PostMgs(string text) { Post(text, null); }
	public void PostScreenShoot(string text, Texture2D image) { Post(text, image); }

	void Post(string text, Texture2D image) {
		Debug.Log("Twitter: posted \"" + text + "\"" + (image != null ? " with an image" : ""));
		if (onPostPanel != null) onPostPanel.SetActive(true);
	}
}

public class IOSSocialManager : Singletone<IOSSocialManager> {
	public void FacebookPost(string text, Texture2D image) { Debug.Log("iOS social: Facebook post \"" + text + "\""); }
}
