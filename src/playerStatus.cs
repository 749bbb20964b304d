using UnityEngine;

/*
 * Player's life and stamina: the player's side of what AiMecanimScript keeps for the enemy
 */
public class playerStatus : MonoBehaviour {
	
	//Player Properties
	private float maxLife=100.0f;
	public float life=100.0f;
	private float maxStamina=100.0f;
	public float stamina=100.0f;
	
	public int staminaRecuperationFactor=5;
	
	private bool isDead;
	
	void Update()
	{
		if(!isDead)
		{
			RegenerateStamina();
		}
	}
	
	/// <summary>
	/// Sent by AiMecanimScript.Attack when a blow lands. A blow met by the guard costs a fifth of the
	/// amount in life and the amount in stamina; an open one the whole amount in life and five times it
	/// in stamina.
	/// </summary>
	void Damage(float amount)
	{
		float realDamage;
		if(GetComponent<playerAnimationMecanim>().guard)
		{
			realDamage=amount/5;
			LoseStamina(amount);
		}
		else
		{
			realDamage=amount;
			LoseStamina(amount*5.0f);
			LevelManager.getPTR().AddSuccessfulHit("enemy");
		}
		life-=realDamage;
		if(life<=0)
		{
			life=0;
			isDead=true;
			gameObject.SendMessage("Dead", true);
		}
	}
	
	void Dead(bool dead)
	{
		isDead=dead;
		
		if(dead)
		{
			LevelManager.getPTR().KO("player");
		}
	}
	
	void RegenerateStamina()
	{
		stamina+=Time.deltaTime*staminaRecuperationFactor;
		stamina=Mathf.Clamp(stamina, 0, maxStamina);
	}
	
	void LoseStamina(float amount)
	{
		stamina-=amount;
		if(stamina<0)
		{
			stamina=0;
		}
	}
	
	public float getLife()
	{
		return life;
	}
	
	public float getLifeRelative()
	{
		return life/maxLife;
	}
	
	public float getStaminaRelative()
	{
		return stamina/maxStamina;
	}
	
	public void resetLife()
	{
		isDead=false;
		stamina=maxStamina;
		life=maxLife;
		
		// Also clears the dead flag in playerAnimationMecanim.
		gameObject.SendMessage("Dead", false);
	}
}
