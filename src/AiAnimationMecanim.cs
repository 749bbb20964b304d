/*
 * Drives a Mecanim Animator for an AI boxer from boolean flags that other components set, either
 * by calling Attack or through messages named Impact, Covered, Uncovered and Dead. Each LateUpdate
 * copies those flags and the CharacterController's walking speed into Animator parameters. Once
 * dead, it forces every action parameter false but still passes the winner and loser flags. Attack
 * and hit flags are short pulses: timed Invoke calls clear them 0.2 s or 0.05 s later, so each
 * animation is triggered once.
 */
using UnityEngine;

/*
 * This script is using the new feature of Unity 3D: "Mecanim Animation"
 */
public class AiAnimationMecanim : MonoBehaviour {
	
	Animator anim;
	AnimatorStateInfo currentBaseState;
	
	private bool isDead;
	
	public bool walking;
	private bool isCovered;
	
	public float speed;
	public float direction;
	
	private float animSpeed = 1.0f;
	
	[HideInInspector] public bool jab;
	[HideInInspector] public bool jabLeft;
	[HideInInspector] public bool jabRight;
	[HideInInspector] public bool upperCut;
	[HideInInspector] public bool upperCutLeft;
	[HideInInspector] public bool upperCutRight;
	[HideInInspector] public bool hook;
	[HideInInspector] public bool hookLeft;
	[HideInInspector] public bool hookRight;
	[HideInInspector] public bool guard;
	[HideInInspector] public bool combo1;
	[HideInInspector] public bool combo2;
	[HideInInspector] public bool combo3;
	[HideInInspector] public bool hit;
	[HideInInspector] public bool hitGuarded;	
	[HideInInspector] public bool winner;
	[HideInInspector] public bool looser;
	
	private CharacterController controller;
	
	public GameObject BloodSplatter;
	
	void Start()
	{
		SetAllToFalse();
		anim=GetComponent<Animator>();
		// When a second layer exists, it gets full weight so its animations override the base
		// layer.
		if(anim.layerCount ==2)anim.SetLayerWeight(1, 1.0f);
		controller=GetComponent<CharacterController>();
	}
	
	
	void LateUpdate()
	{			
			
		if(!isDead) 
		{	
			// Speed is the controller's world-space velocity z, negated. Both values are zero when
			// not walking. Direction is computed here but the Animator is always sent 0 for it
			// below.
			speed=(walking?-controller.velocity.z:0.0f);
			direction=(walking?controller.velocity.x:0.0f);

			// Ending poses stop locomotion so the win or lose animation plays in place.
			if(winner || looser) 
			{
				walking=false;
				speed=0.0f;
				direction=0.0f;
			}
			anim.SetFloat("Speed", speed); // do not multiply by Time.deltaTime, do not use Damp
			anim.SetFloat("Direction", 0.0f);
			anim.SetBool("JabLeft", jabLeft);
			anim.SetBool("JabRight", jabRight);
			anim.SetBool("UpperCutLeft", upperCutLeft);
			anim.SetBool("UpperCutRight", upperCutRight);
			anim.SetBool("HookLeft", hookLeft);
			anim.SetBool("HookRight", hookRight);
			
			anim.SetBool("Guard", guard);
			
			anim.SetBool("Combo1", combo1);
			anim.SetBool("Combo2", combo2);			
			anim.SetBool("Combo3", combo3);
			
			anim.SetBool("Hit", hit);
			anim.SetBool("HitGuarded", hitGuarded);
			
			anim.SetBool("Winner", winner);
			anim.SetBool("Looser", looser);
			
			anim.speed=animSpeed;
			
			currentBaseState=anim.GetCurrentAnimatorStateInfo(0);
		}
		else
		{
			// While dead, every action parameter is forced false each frame, but Winner and Looser
			// still pass through so the ending animation can play.
			walking=false;
			
			anim.SetFloat("Speed", 0.0f); // do not multiply by Time.deltaTime, do not use Damp
			anim.SetFloat("Direction", 0.0f);
			
			anim.SetBool("JabLeft", false);
			anim.SetBool("JabRight", false);
			anim.SetBool("UpperCutLeft", false);
			anim.SetBool("UpperCutRight", false);
			anim.SetBool("HookLeft", false);
			anim.SetBool("HookRight", false);
			anim.SetBool("Guard", false);
			
			anim.SetBool("Combo1", false);
			anim.SetBool("Combo2", false);			
			anim.SetBool("Combo3", false);
			
			anim.SetBool("Hit", false);
			anim.SetBool("HitGuarded", false);
			
			
			anim.SetBool("Winner", winner);
			anim.SetBool("Looser", looser);
		}
		
	}
	
	
	/// <summary>
	/// Clears the attack, combo and guard flags, including isCovered. The hit, hitGuarded, winner
	/// and looser flags are left as they are.
	/// </summary>
	public void SetAllToFalse()
	{
		jabLeft=false;
		jabRight=false;
		hookLeft=false;
		hookRight=false;
		upperCutLeft=false;
		upperCutRight=false;
		guard=false;
		isCovered=false;
		
		combo1=false;
		combo2=false;			
		combo3=false;
	}
	
	
	/// <summary>
	/// Clears earlier flags, raises one flag for the named move, and schedules SetAllToFalse in 0.2
	/// s, so the Animator sees the flag for about 0.2 s. "Jab" maps to jabLeft and "Hook" to
	/// hookRight. Any other unlisted string only clears the flags.
	/// </summary>
	public void Attack(string attackType)
	{
		SetAllToFalse();
		Invoke("SetAllToFalse", 0.2f);
		switch(attackType)
		{
		case "Jab":
				jabLeft=true;
				break;
		case "Hook":
				hookRight=true;
				break;
		case "UpperCutLeft":
				upperCutLeft=true;
				break;
		case "UpperCutRight":
				upperCutRight=true;
				break;
		case "Combo1":
				combo1=true;
				break;
		case "Combo2":
				combo2=true;
				break;
		case "Combo3":
				combo3=true;
				break;
		default:
				break;
		}
	}
	
	
	void Impact(string hitType){
			if(!isDead)
		{
				
			hit=false;
			hitGuarded=false;		
			
			// A hit registers only when no attack flag is up, so being struck mid-attack just
			// cancels the attack. While covered, hitGuarded is set instead of hit.
			if(!(jabLeft || jabRight || hookLeft || hookRight || upperCutLeft || upperCutRight || combo1 || combo2 || combo3)) {
				hit=(isCovered?false:true);
				hitGuarded=(isCovered?true:false);
			}
			
			jabLeft=false;
			jabRight=false;
			hookLeft=false;
			hookRight=false;
			upperCutLeft=false;
			upperCutRight=false;
			guard=false;
			isCovered=false;
			
			combo1=false;
			combo2=false;			
			combo3=false;
			
			// this selects the next hit animation randomly
			int hitSide=Random.Range(0,2);
			
			// this selects to apply hitting particles randomly
			int hitEffect=Random.Range(0,2);
			
			// Half the time a blood splatter is spawned as a child at chest height, turned +90 or
			// -90 degrees on y depending on hitSide.
			if(hitEffect==0)
			{
				GameObject clon = (GameObject)Instantiate(BloodSplatter, transform.position, Quaternion.identity);
				clon.transform.parent=transform;
				clon.transform.localPosition = new Vector3(0.0f, 0.8f, 0.15f);
				if(hitSide==0)clon.transform.localEulerAngles=new Vector3(0.0f, 90.0f, 0.0f);
				else clon.transform.localEulerAngles=new Vector3(0.0f, -90.0f, 0.0f);
				// Green and blue follow the remaining life fraction, so at 25% life the colour is
				// (1, 0.25, 0.25) and grows redder as life falls. This needs AiMecanimScript on
				// the same object.
				float lifeRelative=gameObject.GetComponent<AiMecanimScript>().getLifeRelative();
				clon.GetComponent<ParticleRenderer>().material.color = new Color(1.0f, lifeRelative, lifeRelative, 0.05f);
			}
			
			// Hit flags last about 0.05 s, long enough for LateUpdate to pass them to the
			// Animator.
			Invoke("DisableHit", 0.05f);
		}
	}
	
	
	void DisableHit()
	{
		hit=false;
		hitGuarded=false;
		
	}
	
	
	/// <summary>
	/// Does nothing while already covered. Otherwise it raises guard and schedules SetAllToFalse
	/// 0.05 s before the delay ends: a delay of 0.95 clears guard and isCovered after 0.9 s.
	/// </summary>
	void Covered(float delay)
	{
		if(!isCovered){
			Invoke("SetAllToFalse", delay-0.05f);
			
			guard=true;
			 
			isCovered=true;
		}
	}
	
	
	void Uncovered()
	{
		if(isCovered)
		{
			guard=false;
			
			isCovered=false;
		}
	}
	
	
	/// <summary>
	/// Once true, LateUpdate takes the dead branch. It is cleared again by a Dead(false) message.
	/// </summary>
	void Dead(bool dead)
	{
		isDead=dead;		
	}
}
