/*
 * Makes its object fight at random. After each countdown of _delay, it sends its own components an
 * Attack message carrying one of four names, or a Covered message.
 */
using UnityEngine;

public class RandomFight : MonoBehaviour {
	
	public float _delay;
	public float _delayTimeStamp;
	// Use this for initialization
	void Start () {
		_delayTimeStamp = _delay;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_delayTimeStamp>0)
		{
			_delayTimeStamp -= Time.deltaTime;
		}
	
		if(_delayTimeStamp<=0)
		{
			// Integer Random.Range excludes the maximum, so values run from 1 to 7. Four of them
			// attack and three fall to the default guard, so guarding happens 3/7 of the time.
			int _randomValue  = Random.Range(1,8);
			switch(_randomValue)
			{
			case 1:
				gameObject.SendMessage("Attack","jab");
				_delayTimeStamp = _delay;
				break;
			case 2:
				gameObject.SendMessage("Attack","cross");
				_delayTimeStamp = _delay;
				break;
			case 3:
				gameObject.SendMessage("Attack","uppercutleft");
				_delayTimeStamp = _delay;
				break;
			case 4:
				gameObject.SendMessage("Attack","uppercutright");
				_delayTimeStamp = _delay;
				break;
			default:
				gameObject.SendMessage("Covered");
				// After guarding, the wait is half the delay.
				_delayTimeStamp = _delay/2;
				break;
			}
		}
	}
}
