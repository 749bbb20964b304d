/*
 * Shifts this object's local Y once, on the first Update, by an amount that depends on whether
 * AdManager reports the pro version and whether its banner auto-loads.
 */
using UnityEngine;

public class RepositionNGUI : MonoBehaviour {
    /// <summary>
    /// How much of the base offset to apply: all, half, a quarter or none.
    /// </summary>
    public enum VertDispl
    {
        Full       = 0,
        Half       = 1,
        Quarter    = 2,
        None       = 3
    }
    public VertDispl proDispl;
    public VertDispl starappDispl;
    private bool isInicialized = false;
    private int proYCoord = -50;
    private int StartAppYCoord = 50;

    void Update() {
        // The flag stops all later moves, so the shift is applied once.
        if (isInicialized)
            return;
        Vector3 pos = gameObject.transform.localPosition;
        if (AdManager.instance.PRO_VERSION) {
            switch (proDispl) {
                case VertDispl.Full:
                    pos.y += proYCoord;
                    break;
                case VertDispl.Half:
                    // Example: Half in the pro version moves by -50 * 0.5 = -25 units.
                    pos.y += proYCoord * 0.5f;
                    break;
                case VertDispl.Quarter:
                    pos.y += proYCoord * 0.25f;
                    break;
                case VertDispl.None:
                    break;
            }
        } else {
            // Outside the pro version the object moves only when the banner does not auto-load;
            // with starappDispl Quarter it rises by 50 * 0.25 = 12.5.
            if (!AdManager.instance.agent.autoLoadBannerAd) {
                switch (starappDispl) {
                    case VertDispl.Full:
                        pos.y += StartAppYCoord;
                        break;
                    case VertDispl.Half:
                        pos.y += StartAppYCoord * 0.5f;
                        break;
                    case VertDispl.Quarter:
                        pos.y += StartAppYCoord * 0.25f;
                        break;
                    case VertDispl.None:
                        break;
                }
            }
        }

        gameObject.transform.localPosition = pos;
        isInicialized = true;
    }
}
