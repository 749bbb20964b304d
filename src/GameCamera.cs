/*
 * Third-person camera. It waits LevelManager's timeToWait seconds, then sits at the player, adds
 * _camRotation to the player's Euler angles and moves by _camPosition in its own local axes. It
 * repeats this each LateUpdate. Once isEndFight is set it keeps following the player's position
 * but eases the offset toward endFightPosition.
 */
using UnityEngine;
using System.Collections;

public class GameCamera : MonoBehaviour {
	
	
	Transform	_transform;
	Transform	_playerTransform;
	
	public	float		_speed;
	public	Vector3		_camPosition;
	public	Vector3		_camRotation;
	
	float timeToWaitInternal=0;
	
	float		timeToWait = 3.0f;	
	public	bool		isEndFight = false;	
	public	Vector3		endFightPosition;
	
	IEnumerator Start()
	{
		timeToWait= LevelManager.getPTR().timeToWait;
		// LateUpdate waits for this deadline, which matches the coroutine's delay.
		timeToWaitInternal = Time.time + timeToWait;
		yield return new WaitForSeconds(timeToWait);
		_playerTransform = GameObject.FindWithTag("Player").transform;
		_transform = transform;
		_transform.position = _playerTransform.position;
		_transform.rotation = Quaternion.Euler(_playerTransform.rotation.eulerAngles + _camRotation);
		_transform.Translate(_camPosition);
	}
	
	void LateUpdate () 
	{
		if(!isEndFight){
			if(_playerTransform && Time.time >= timeToWaitInternal)
			{
				_transform.position = _playerTransform.position;
				_transform.rotation = Quaternion.Euler(_playerTransform.rotation.eulerAngles + _camRotation);
				_transform.Translate(_camPosition);
			}
		}else{
			_transform.position = _playerTransform.position;
			// A t of deltaTime closes about that fraction of the remaining gap per frame; at 60
			// fps that is roughly 1.7%.
			_camPosition =  Vector3.Lerp(_camPosition,endFightPosition, 1 * Time.deltaTime);
			_transform.Translate(_camPosition);
		}
	}
}
