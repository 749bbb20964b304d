using UnityEngine;

/*
 * Turns the punches that playerAnimationMecanim raises into blows on the enemy
 */
public class playerCombat : MonoBehaviour {
	
	private GameObject enemy;
	
	// the attacking lengths, as the enemy's
	public float crossAndJabLength=1.95f;
	public float upperLength=1.85f;
	
	//player damage caused
	public float damageJab=2.0f;
	public float damageCross=2.0f;
	public float damageUpperLeft=3.0f;
	public float damageUpperRight=3.0f;
	public float damageCombo1=5.0f;
	public float damageCombo2=6.0f;
	public float damageCombo3=7.0f;
	
	/// <summary>
	/// Seconds after a blow before the player can act again.
	/// </summary>
	public float attackRatio=0.5f;
	private float timeForNextAttack=0;
	
	private playerAnimationMecanim animationScript;
	
	void Start()
	{
		enemy=GameObject.FindWithTag("Enemy");
		animationScript=GetComponent<playerAnimationMecanim>();
	}
	
	public bool CanAct()
	{
		return timeForNextAttack<=0;
	}
	
	void Update()
	{
		if(timeForNextAttack>0)
		{
			timeForNextAttack-=Time.deltaTime;
			return;
		}
		
		if(animationScript.combo1) Punch("Combo1", upperLength, damageCombo1*10);
		else if(animationScript.combo2) Punch("Combo2", upperLength, damageCombo2*10);
		else if(animationScript.combo3) Punch("Combo3", upperLength, damageCombo3*10);
		else if(animationScript.jabLeft || animationScript.jabRight) Punch("Jab", crossAndJabLength, damageJab);
		else if(animationScript.hookLeft || animationScript.hookRight) Punch("Hook", crossAndJabLength, damageCross);
		else if(animationScript.upperCutLeft) Punch("UpperCutLeft", upperLength, damageUpperLeft);
		else if(animationScript.upperCutRight) Punch("UpperCutRight", upperLength, damageUpperRight);
	}
	
	/// <summary>
	/// Every blow counts as a hit; one within reach (its length plus the same offset as the enemy's)
	/// lands on the enemy, which counts the successful hit itself in LoseLife.
	/// </summary>
	void Punch(string hitType, float length, float damage)
	{
		timeForNextAttack=attackRatio;
		LevelManager.getPTR().AddHit("player");
		
		if(enemy==null)
			return;
		
		float distanceOffset=0.5f;
		if(Vector3.Distance(transform.position, enemy.transform.position) <= length + distanceOffset)
		{
			enemy.SendMessage("Impact", hitType);
			enemy.SendMessage("LoseLife", damage);
		}
	}
}
