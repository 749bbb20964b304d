/*
 * Posts this button's text through FacebookMngrv2 when the button is released, connecting first
 * and retrying three seconds later if not authenticated; a coroutine can instead capture the
 * screen and share it through IOSSocialManager.
 */
using UnityEngine;

public class BotonFacebook : MonoBehaviour {

    public string text      = "Playing Kartoon Racing";
    private bool postScreenshoot = false;
    private Texture2D image = null;
    public GameObject onPostPanel;

    /// <summary>
    /// Posts the message.
    /// </summary>
    void PostMessage() {
        Debug.Log("Facebook - PostMessage: IsAuntifivated?");
        // Checked again here because the delayed call runs whether or not Connect succeeded; if
        // still unauthenticated, nothing is posted.
        if (FacebookMngrv2.IsAuntifivated) {
            Debug.Log("Facebook - PostMessage: posting screenshoot");
            FacebookMngrv2.instance.onPostPanel = onPostPanel;
            if (postScreenshoot) {
                FacebookMngrv2.instance.PostSCreenshoot(text, image);
            } else {
                FacebookMngrv2.instance.PostMessage(text);
            }
        }
    }

    void OnPress(bool isPressed) {
        // Acts only on release (isPressed false) of an enabled component.
        if (enabled && !isPressed) {
            if (!FacebookMngrv2.IsAuntifivated) {
                FacebookMngrv2.instance.Connect();
                Invoke("PostMessage", 3F);
            } else {
                PostMessage();
            }
        }
    }      
    
    System.Collections.IEnumerator screenshot() {
        // Waits for the end of frame so ReadPixels copies the finished frame.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        IOSSocialManager.instance.FacebookPost("Boxing Street Fighter 2015! https://itunes.apple.com/es/app/kartoon-racing/id868039146?mt=8", tex);
        Destroy( tex );
    }

}
