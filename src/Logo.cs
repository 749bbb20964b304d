/*
 * Counts _timeStamp down and loads build index 7 once, when the value drops below zero.
 */
using UnityEngine;

public class Logo : MonoBehaviour 
{
	public	float	_timeStamp = 1.0f;
	
	void Update()
	{
		if(_timeStamp > 0)
		{
			_timeStamp -= Time.deltaTime;
			if(_timeStamp < 0)
			{
					Application.LoadLevel(7);		
			}
		}
	}
}
