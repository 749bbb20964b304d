using UnityEngine;

/*
 * Turns the player toward the enemy and moves it with the stick
 */
public class playerMovement : MonoBehaviour {
	
	private GameObject enemy;
	
	public float movSpeed=2.3f;
	public int rotSpeed=5;
	
	private Vector3 moveDirection=Vector3.zero;
	
	private CharacterController controller;
	private InputMngr inputManager;
	
	void Start()
	{
		controller=GetComponent<CharacterController>();
		enemy=GameObject.FindWithTag("Enemy");
		inputManager=GameObject.Find("InputManager").GetComponent<InputMngr>();
	}
	
	void Update()
	{
		if(enemy)
		{
			transform.rotation=Quaternion.Slerp(
				transform.rotation,
				Quaternion.LookRotation(enemy.transform.position-transform.position),
				rotSpeed*Time.deltaTime);
		}
		
		// The stick's y moves toward or away from the enemy, its x to the sides.
		moveDirection=transform.TransformDirection(new Vector3(inputManager.joystickValueX, 0, inputManager.joystickValueY));
		moveDirection*=movSpeed;
		controller.Move(moveDirection*Time.deltaTime);
	}
}
