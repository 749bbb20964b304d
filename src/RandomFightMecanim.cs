/*
 * Random fighting for an opponent with different attack names. The guard case halves the next wait
 * and passes that wait as the argument to Covered.
 */
using UnityEngine;

public class RandomFightMecanim : MonoBehaviour {
	
	private float _delayTimeStamp;
	public float _delay = 0.8f;
	
	void Start () {
		_delayTimeStamp = _delay;
	}
	
	void Update () 
	{
		// The frame in which the countdown ends does nothing; the action comes on the next frame.
		if(_delayTimeStamp>0)
		{
			_delayTimeStamp -= Time.deltaTime;
		}
		else
		{
			// Values 1 to 7: cases 1 to 4 attack and 5 to 7 guard. With _delay at 0.8, a guard
			// sets the wait to 0.4 and sends 0.4.
			int _randomValue  = Random.Range(1,8);
			_delayTimeStamp = _delay;
			switch(_randomValue)
			{
				case 1:
					gameObject.SendMessage("Attack","Jab");
					break;
				case 2:
					gameObject.SendMessage("Attack","Hook");
					break;
				case 3:
					gameObject.SendMessage("Attack","UpperCutLeft");
					break;
				case 4:
					gameObject.SendMessage("Attack","UpperCutRight");
					break;
				default:				
					_delayTimeStamp *= 0.5f;
					gameObject.SendMessage("Covered", _delayTimeStamp);
					
					break;
			}
			
			
		}
	}
}
