/*
 * Same flow as the Facebook button but through TwitterMngrv2: release logs in if needed, then
 * posts after three seconds or at once.
 */
using UnityEngine;

public class BotonTwitter : MonoBehaviour {
    
	public  string text = "Playing Kartoon Racing";
    private bool postScreenshoot   = true;
	private Texture2D image = null;
    public GameObject onPostPanel;

    void PostMessage() {
        Debug.Log("Twitter - PostMessage: IsAuntificated?");
        if (TwitterMngrv2.IsAuntifivated) {
            Debug.Log("Twitter: posting screenshoot.");
            TwitterMngrv2.instance.onPostPanel = onPostPanel;
            // postScreenshoot is initialised true and never changed here, so PostScreenShoot runs
            // with the text and the image field, which stays null.
            if (postScreenshoot) {
                TwitterMngrv2.instance.PostScreenShoot(text, image);
            } else {
                TwitterMngrv2.instance.PostMgs("Hi there, testing Bubase Hero...");
            }
        }
    }


    void OnPress(bool isPressed) {
        if (enabled && !isPressed) {
            if (!TwitterMngrv2.IsAuntifivated) {
                TwitterMngrv2.instance.Login();
                Invoke("PostMessage", 3F);
            } else {
                PostMessage();
            }
        }
    }

}	
