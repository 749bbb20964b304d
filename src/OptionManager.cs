/*
 * Shows and stores the control mode picked on the options screen. Start copies GameManager's
 * current mode onto two pairs of background objects. pressedLeft and pressedRight swap the pairs
 * and write false or true back to GameManager, and pressedBack loads the main menu scene.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour , IManager {
	
    //INTERFACE
    public UIButton _proController;
    public UIButton _standardController;

    public GameObject _proControllerBackground1;
    public GameObject _standardControllerBackground1;

    public GameObject _proControllerBackground2;
    public GameObject _standardControllerBackground2;

    // Use this for initialization
    void Start() 
    {
        // A true mode shows the standard controller's first background and the pro controller's
        // second; false shows the opposite pair, the same layouts pressedRight and pressedLeft
        // set.
        if (GameManager.getPtr().getControlMode())
        {
            _proControllerBackground1.SetActive(false);
            _proControllerBackground2.SetActive(true);
            _standardControllerBackground1.SetActive(true);
            _standardControllerBackground2.SetActive(false);
        }
        else
        {
            _proControllerBackground1.SetActive(true);
            _proControllerBackground2.SetActive(false);
            _standardControllerBackground1.SetActive(false);
            _standardControllerBackground2.SetActive(true);
        }
	}
	
	public void pressedLeft( int value = 0 )
    {
        _proControllerBackground1.SetActive(true);
        _proControllerBackground2.SetActive(false);
        _standardControllerBackground1.SetActive(false);
        _standardControllerBackground2.SetActive(true);

        // False makes LevelManager use the HUDPro object during fights; true, from pressedRight,
        // makes it use HUDStandard.
        GameManager.getPtr().setControlMode( false );
        
    }

    public void pressedRight(int value = 0)
    {
        _proControllerBackground1.SetActive(false);
        _proControllerBackground2.SetActive(true);
        _standardControllerBackground1.SetActive(true);
        _standardControllerBackground2.SetActive(false);

        GameManager.getPtr().setControlMode(true);
        
    }

    public void pressedContinue()
    {
    }

    public void pressedBack()
    {
        Application.LoadLevel((int)GameManager.Escenas.MainMenu);
    }
}
