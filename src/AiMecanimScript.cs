/*
 * Runs a random AI for an enemy boxer. Each Update it regenerates stamina, turns toward the object
 * tagged Player, lets MakeDecisions pick a state and a guard choice on timers, then walks forward
 * or back according to the state. When the player is close and the enemy is not covering, Attack
 * picks a random move, starts it on AiAnimationMecanim, and, if the player is in range, sends
 * Impact and Damage messages to the player and plays a sound. Life and stamina are kept here.
 * Reaching zero life broadcasts Dead to the object's components and reports a KO to the
 * LevelManager.
 */
using UnityEngine;

/*
 * Artificial Smart: Move to player and attack on him
 */
public class AiMecanimScript : MonoBehaviour {
	
	private GameObject player;
	
	//Enemy Properties
	private float maxLife=100.0f;
	/// <summary>
	/// The Inspector value becomes maxLife in Init, and getLifeRelative divides by it.
	/// </summary>
	public float life=100.0f;	
	private float maxStamina=100.0f;
	public float stamina=100.0f;
	
	public float movSpeed=2.3f;
	public int rotSpeed=5;
	/// <summary>
	/// Chance of a combo per attack, in percent, applied only while stamina is above half.
	/// </summary>
	public int comboPercent=10;
	
	/// <summary>
	/// Stamina regained per second.
	/// </summary>
	public int staminaRecuperationFactor=5;
	
	// the attacking lengths with precise offset already calculated...
	public float crossAndJabLength=1.95f;
	public float upperLength=1.85f;
	
	//enemy damage caused
	public float damageJab=2.0f;
	public float damageCross=2.0f;
	public float damageUpperLeft=3.0f;
	public float damageUpperRight=3.0f;
	public float damageCombo1=5.0f;
	public float damageCombo2=6.0f;
	public float damageCombo3=7.0f;
	
	private bool canAttack=true;
	public float attackRatio=1.0f;
	
	private bool canChangeState=true;
	public float changeStateRatio=1.0f;
	
	private bool canChangeAction=true;
	public float actionRatio=1.0f;
	
	/// <summary>
	/// Countdown timers in seconds. MakeDecisions lowers them each frame and allows a new choice
	/// once they run out.
	/// </summary>
	private float timeForNextAttack=0;
	private float timeForNextState=0;
	private float timeForNextAction=0;
	
	private Vector3 moveDirection=Vector3.zero;
	
	private string hitType;
	
	private AiAnimationMecanim iaAnimationScript;
	public enum enemyState {offensive, defensive, idle};
	
	private enemyState currentState;
	
	private bool isDead;
	
	private float damageCaused;
	
	/// <summary>
	/// Mirrors the guard choice. While true the enemy does not attack, and LoseLife divides
	/// incoming damage by 5.
	/// </summary>
	public bool isCovered;
	
	private CharacterController controller;
	
	private Quaternion rotInitial;
	
	private LevelManager levelManagerScript;
	
	public AudioClip attackMissed;
	public AudioClip attackLeft;
	public AudioClip attackRight;
	
	void Start () 
	{
		Init();
	}
	
	
	public bool CanAttack()
	{
		return canAttack;
	}
	
	/// <summary>
	/// Captures the current life and stamina as the maxima, then looks up the player, the
	/// LevelManager and the animation script. The enemy starts idle.
	/// </summary>
	public void Init()
	{
		maxLife=life;
		maxStamina=stamina;
		
		controller=(CharacterController)GetComponent(typeof(CharacterController));
		
		player=GameObject.FindWithTag("Player");
		
		if(GameObject.FindGameObjectWithTag("LevelManager") != null)
		{
			levelManagerScript = (LevelManager)GameObject.FindGameObjectWithTag("LevelManager").GetComponent("LevelManager");
		}
		
		iaAnimationScript=(AiAnimationMecanim)transform.GetComponent(typeof(AiAnimationMecanim));
		
		currentState=enemyState.idle;	
		
	}
	
	
	void Update()
	{	
		// The LevelManager is looked up every frame until it is found, so it may appear later than
		// this object.
		if(!levelManagerScript && (GameObject.FindGameObjectWithTag("LevelManager") != null))
		{
			levelManagerScript = (LevelManager)GameObject.FindGameObjectWithTag("LevelManager").GetComponent("LevelManager");
		}
		
		if(!isDead) 
		{				
			RegenerateStamina();
		
			if(player){
				
				// The Slerp factor is rotSpeed*deltaTime, for example 5 * 0.02 = 0.1 per frame at
				// 50 fps, which eases the enemy toward facing the player.
				transform.rotation=Quaternion.Slerp(
					transform.rotation, 
					Quaternion.LookRotation(player.transform.position-this.transform.position),
					rotSpeed*Time.deltaTime);
					
			}
			
			MakeDecisions();
			
			switch(currentState)
			{
			case enemyState.idle:
				break;
				
			case enemyState.offensive:
				Offensive();
				break;
			
			case enemyState.defensive:
				Defensive();
				break;
			}
		}
		
	}
	
	
	/// <summary>
	/// Three independent timers gate the choice of state, the guard choice and attacking. Each
	/// choice refills its own timer.
	/// </summary>
	void MakeDecisions()
	{	
		//decide state
		if(timeForNextState>0)
		{
			timeForNextState-=Time.deltaTime;
			canChangeState=false;
		}
		else
		{	
			timeForNextState=0;
			canChangeState=true;
		}
		
		if(canChangeState)
		{	
			// Integer Random.Range excludes the maximum, giving 1 to 9. A roll of 1 (1 in 9) means
			// idle, 2 (1 in 9) means defensive for half the usual time, and 3 to 9 (7 in 9) means
			// offensive.
			int state = Random.Range(1, 10);
			
			if(state==1)	//rest
			{
				currentState=enemyState.idle;
				iaAnimationScript.walking=false;
				timeForNextState+=changeStateRatio;
			}
			else if(state==2)	//defensive
			{
				currentState=enemyState.defensive;
				iaAnimationScript.walking=true;
				timeForNextState+=changeStateRatio*0.5f;
			}
			else if(state>=3)	//offensive
			{
				currentState=enemyState.offensive;
				iaAnimationScript.walking=true;
				timeForNextState+=changeStateRatio;
			}
		}	
		
		//decide actions
		if(timeForNextAction>0)
		{
			timeForNextAction-=Time.deltaTime;
			canChangeAction=false;
		}
		// A timer at exactly 0 enters neither branch, so canChangeAction keeps its last value. It
		// starts true, so the first frame makes a guard choice.
		if(timeForNextAction<0) 
		{	
			timeForNextAction=0;
			canChangeAction=true;
		}
		
		if(canChangeAction)
		{
			// The roll gives 1 to 10. Values 1 to 6 (60%) drop the guard and 7 to 10 (40%) raise
			// it for one second. Covered receives 0.95, so the animation side clears its guard
			// after 0.9 s.
			int action = Random.Range(1, 11);
			
			if(action<7)
			{
				timeForNextAction=1.0f;
				this.gameObject.SendMessage("Uncovered");
				isCovered=false;
			}
			else
			{
				timeForNextAction=1.0f;
				this.gameObject.SendMessage("Covered", timeForNextAction-0.05f);
				isCovered=true;
			}
			
		}
		
		
		//decide attack
		if(timeForNextAttack>=0)
		{
			timeForNextAttack-=Time.deltaTime;
			canAttack=false;
		}
		else{
			timeForNextAttack=0;
			canAttack=true;	
			
		}
		
		if(!isCovered && canAttack ) 
		{
			float distance=Vector3.Distance(transform.position, player.transform.position);
			// The attack trigger range is 1 unit past the jab length, 2.95 with defaults. That is
			// wider than the hit ranges in Attack (2.45 and 2.35), so attacks started between
			// those distances play the miss sound.
			if(distance<crossAndJabLength+1.0f) 
			{
				Attack();
				// After an attack, the next guard choice waits actionRatio seconds.
				timeForNextAction=actionRatio;	
			}
		}
	}
	
	void Covered()
	{
		isCovered=true;
	}
	
	void Uncovered()
	{
		isCovered=false;
	}
	
	void Offensive()
	{
		float distance=Vector3.Distance(transform.position, player.transform.position);
		
		// The enemy moves while farther than either length, which means farther than the smaller
		// one (1.85 with defaults). Move with movSpeed*deltaTime gives 2.3 units per second.
		if(distance>crossAndJabLength || distance>upperLength)
		{
			moveDirection=transform.TransformDirection(Vector3.forward);
			moveDirection*=movSpeed;
			controller.Move(moveDirection*Time.deltaTime);
		}
	}
	
	void Defensive()
	{
		// Backs away at the same speed, with no distance limit.
		moveDirection=transform.TransformDirection(-Vector3.forward);
		moveDirection*=movSpeed;
		controller.Move(moveDirection*Time.deltaTime);
	}
	
	void Attack()
	{
		bool combo=false;
		hitType=string.Empty;
		
		//decide type of attack
		float percentage=Random.Range(0.0f, 1.0f);
		
		
		// With defaults this is a 10% chance, and only above half stamina.
		if(percentage<=comboPercent*0.01f && getStaminaRelative()>0.5f)
		{
			combo=true;
			int nextCombo = Random.Range(1, 4);
			if(nextCombo==1)
			{
				hitType="Combo1";
			}
			else if(nextCombo==2)
			{
				hitType="Combo2";
			}
			else if(nextCombo==3)
			{
				hitType="Combo3";
			}
			
		}

		if(!combo)
		{
			// Picks 1 to 4, one value per single punch.
			int nextAttack = Random.Range(1, 5);
			if(nextAttack==1)
			{
				hitType="Jab";
			}
			else if(nextAttack==2)
			{
				hitType="Hook";
			}
			else if(nextAttack==3)
			{
				hitType="UpperCutLeft";
			}
			else if(nextAttack==4)
			{
				hitType="UpperCutRight";
			}
		}
		
		if(iaAnimationScript==null)
		{
			iaAnimationScript=(AiAnimationMecanim)transform.GetComponent(typeof(AiAnimationMecanim));
		}
		
		// The animation starts before the range check, so misses are animated too.
		iaAnimationScript.Attack(hitType);
		
		timeForNextAttack+=attackRatio;
		
		// Without a player the method returns after starting the animation and the timer, skipping
		// damage, sound and the hit count.
		if(player == null)
			return;
		
		float distance=Vector3.Distance(transform.position, player.transform.position);
		
		
		if(LevelManager.getPTR() != null)
			LevelManager.getPTR().debugPanel(crossAndJabLength + "", false); //debugging
		
		if(LevelManager.getPTR() != null)
			LevelManager.getPTR().debugPanel("\n" + player.transform.position, true); //debugging
		
		// Hit range is the move's length plus 0.5: jab and hook reach 2.45, uppercuts and combos
		// reach 2.35 with defaults.
		float distanceOffset = 0.5f;
		
		if(hitType=="Jab")
		{	
			if(distance <= crossAndJabLength + distanceOffset)	
			{	
				if(LevelManager.getPTR() != null)
					LevelManager.getPTR().debugPanel("\n" + distance + " - " + crossAndJabLength, true); //debugging
				
				damageCaused=damageJab;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused);
				
				// Each landed punch costs 1.5 times its damage in stamina, so a jab of 2 costs 3.
				LoseStamina(damageJab*1.5f);
				audio.PlayOneShot(attackLeft);
			}
			else
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		else if(hitType=="Hook")
		{	
			if( distance <= crossAndJabLength + distanceOffset)
			{
				if(LevelManager.getPTR() != null)
						LevelManager.getPTR().debugPanel("\n" + distance + " - " + crossAndJabLength, true); //debugging
				
				damageCaused=damageCross;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused);
				
				LoseStamina(damageCross*1.5f);
				audio.PlayOneShot(attackRight);
			}
			else	
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		else if(hitType=="UpperCutLeft")
		{
			if(distance <= upperLength + distanceOffset)	
			{
				if(LevelManager.getPTR() != null)
					LevelManager.getPTR().debugPanel("\n" + distance + " - " + upperLength, true); //debugging
				
				damageCaused=damageUpperLeft;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused);
				
				LoseStamina(damageUpperLeft*1.5f);
				audio.PlayOneShot(attackLeft);
			}
			else	
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		else if(hitType=="UpperCutRight")
		{
			if(distance <= upperLength + distanceOffset)	
			{
				if(LevelManager.getPTR() != null)
					LevelManager.getPTR().debugPanel("\n" + distance + " - " + upperLength, true); //debugging
				
				damageCaused=damageUpperRight;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused);
				
				LoseStamina(damageUpperRight*1.5f);
				audio.PlayOneShot(attackRight);
			}
			else
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		else if(hitType=="Combo1")
		{
			if(distance <= upperLength + distanceOffset)	
			{
				if(LevelManager.getPTR() != null)
					LevelManager.getPTR().debugPanel("\n" + distance + " - " + upperLength, true); //debugging
				
				damageCaused=damageCombo1;
				
				player.SendMessage("Impact", hitType);
				// Combos send ten times their damage field, so Combo1 at 5 sends 50. The stamina
				// cost uses the unscaled value, here 7.5.
				player.SendMessage("Damage", damageCaused*10);
				
				LoseStamina(damageCombo1*1.5f);
				audio.PlayOneShot(attackRight);
			}
			else
			{
				audio.PlayOneShot(attackMissed);
			}
		
		}
		else if(hitType=="Combo2")
		{
			if(distance <= upperLength + distanceOffset)	
			{
				if(LevelManager.getPTR() != null)
					LevelManager.getPTR().debugPanel("\n" + distance + " - " + upperLength, true); //debugging
				
				damageCaused=damageCombo2;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused*10);
				
				LoseStamina(damageCombo2*1.5f);
				audio.PlayOneShot(attackRight);
			}	
			else
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		else if(hitType=="Combo3")
		{
			if(distance <= upperLength + distanceOffset)	
			{
				if(LevelManager.getPTR() != null)
						LevelManager.getPTR().debugPanel("\n" + distance + " - " + upperLength, true); //debugging
				
				damageCaused=damageCombo3;
				
				player.SendMessage("Impact", hitType);
				player.SendMessage("Damage", damageCaused*10);
				
				LoseStamina(damageCombo3*1.5f);
				audio.PlayOneShot(attackRight);
			}			
			else
			{
				audio.PlayOneShot(attackMissed);
			}
		}
		
		// Counted for every attempt, hit or miss.
		if(LevelManager.getPTR() != null)
			levelManagerScript.AddHit("enemy");
		
	}
	
	/// <summary>
	/// When covered, the enemy takes a fifth of the damage and loses stamina equal to the amount,
	/// so 10 costs 2 life and 10 stamina. When uncovered, it takes full damage and five times that
	/// in stamina, so 10 costs 10 life and 50 stamina, and a successful player hit is counted. Life
	/// stops at 0, and Dead is then broadcast.
	/// </summary>
	void LoseLife(float amount)
	{
		float realDamage;
		if(isCovered)
		{ 
			realDamage=amount/5;
			LoseStamina(amount);
		}
		else 
		{
			realDamage=amount;
			LoseStamina(amount*5.0f);
			levelManagerScript.AddSuccessfulHit("player");
		}
		life-=realDamage;
		if(life<=0) 
		{
			life=0;
			isDead=true;
			gameObject.SendMessage("Dead", true);
		}
	}
	
	/// <summary>
	/// Reports a KO only when dead is true, so Dead(false) from resetLife only revives the enemy.
	/// </summary>
	void Dead(bool dead)
	{
		isDead=dead;
		
		if(dead)
		{
			levelManagerScript.KO("enemy");
		}
	}
	
	/// <summary>
	/// Each hit taken delays the next attack by half of attackRatio. If that delay reaches the
	/// player's attackRatio, then 2 times in 3 it is cut to 0.1 s below it.
	/// </summary>
	void Impact()
	{
		timeForNextAttack+=attackRatio*0.5f;
		
		if(timeForNextAttack>=player.GetComponent<playerCombat>().attackRatio)
		{
			int hit = Random.Range(0, 3);
			if(hit<2)timeForNextAttack=player.GetComponent<playerCombat>().attackRatio-0.1f;
		}
	}
	
	void RegenerateStamina()
	{
		// Default rate is 5 per second, clamped to between 0 and maxStamina.
		stamina+=Time.deltaTime*staminaRecuperationFactor;
		stamina=Mathf.Clamp(stamina, 0, maxStamina);
	}
	void LoseStamina(float amount)
	{
		// Stamina never goes below zero.
		stamina-=amount;
		if(stamina<0) 
		{
			stamina=0;
		}
	}
	
	public float getMaxStamina()
	{
		return maxStamina;
	}
	
	public float getStamina()
	{
		return stamina;
	}
	
	public float getMaxLife()
	{
		return maxLife;
	}
	
	public float getLife()
	{
		return life;
	}
	
	public float getLifeRelative()
	{
		// For example, 40 of 100 gives 0.4. This value sets the blood colour in
		// AiAnimationMecanim.
		return life/maxLife;
	}
	
	/// <summary>
	/// Restores full life and stamina. A zero maximum is first replaced by the current value.
	/// Broadcasting Dead(false) clears the dead flag on both components.
	/// </summary>
	public void resetLife()
	{
		isDead=false;	
		
		if(maxStamina==0)
		{
			maxStamina=stamina;
		}
		stamina=maxStamina;
		
		if(maxLife==0)
		{
			maxLife=life;
		}
		life=maxLife;
		
		gameObject.SendMessage("Dead", false);
	}
	
	public float getStaminaRelative()
	{
		// Compared with 0.5 in Attack to decide whether combos are allowed.
		return stamina/maxStamina;
	}

}
