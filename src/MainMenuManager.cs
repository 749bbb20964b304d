/*
 * On start, hides the loading label and every boxer, then shows one boxer picked at random from
 * the array; ShowLoadingMsg reveals the label.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {
    
    public GameObject[] boxers;
    public UILabel loadingLbl;

	void Start () 
    {
        loadingLbl.gameObject.SetActive(false);

        for (int i = 0; i < boxers.Length; i++)
        {
            boxers[i].SetActive(false);
        }

        int randomIndex = Random.Range(0, boxers.Length);
        boxers[randomIndex].SetActive(true);
	}


    void ShowLoadingMsg()
    {
        loadingLbl.gameObject.SetActive(true);
    }

}
