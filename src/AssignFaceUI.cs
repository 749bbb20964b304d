/*
 * Sets a UISprite to a face picked by a two-digit number in the name of the Player-tagged or
 * Enemy-tagged object. isPlayer decides which object is read and where the digits are.
 */
using UnityEngine;

public class AssignFaceUI : MonoBehaviour {

public string[] facesNames;
UISprite faceSprite;
public bool isPlayer = true;
	// Use this for initialization
	void Start () {
		faceSprite=GetComponent<UISprite>();
		if (isPlayer)
			AssignFacePlayer();
		else
			AssignFaceEnemy();
		
	}
	
	
	void AssignFacePlayer()
	{
		if(!isPlayer)
			return;
		string s=GameObject.FindWithTag("Player").name;
		Debug.Log("Player: " + s.Substring(6,2));
		// The digits are numbered from 1, so "03" at this spot selects facesNames[2].
		int index=int.Parse(s.Substring(6,2));
		faceSprite.spriteName=facesNames[index-1];
		faceSprite.MarkAsChanged();
		
	}
	
	void AssignFaceEnemy()
	{
		if(isPlayer)
			return;
		string s=GameObject.FindWithTag("Enemy").name;
		Debug.Log(s.Substring(10,2));
		int index=int.Parse(s.Substring(10,2));
		faceSprite.spriteName=facesNames[index-1];
		faceSprite.MarkAsChanged();
	}
	
}
