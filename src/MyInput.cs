/*
 * Moves a ball by adding force to its rigidbody from keyboard axes or the MarbleJoystick touch
 * joystick, and jumps on a key or touch button. Jumping gates each jump; Jump clears it and
 * SpaceBall sets it back on collision. Ball switching reads two saved values and sends the chosen
 * type to GameManager.GM. Touch handlers are subscribed in OnEnable and removed in OnDisable and
 * OnDestroy.
 */
using UnityEngine;

public class MyInput : MonoBehaviour {
	public float movementSpeed = 6;
	public float JumpSpeed=4.5f;
public bool Jumping = true;
public static bool BallCanJump=true;
public bool IsGrounded;
public static MyInput MI;
public AudioClip JumpSound;
	int StandardBall=1;
	bool LiteVersion=false;
	int HavyBall=0;
	int SpeedBall=0;
	void Start () {
		aktiviereChangeButton();
	}

	/// <summary>
	/// Hides the Change object in lite mode or when both saved values sum to zero.
	/// </summary>
	public void aktiviereChangeButton(){
		LiteVersion= GameManager.GM.LiteVersion;
		if(LiteVersion==false){
			HavyBall=SaveMe.LoadInt("SavedHavyBall");
			SpeedBall=SaveMe.LoadInt("SavedSpeedBall");
			if(HavyBall+SpeedBall==0){
				GameObject.Find("Change").SetActive(false);
			}
		

			      
		}
		else{
			GameObject.Find("Change").SetActive(false);
		}
		}

	void Update () {
		if (Input.GetButtonDown ("Jump")&&(Jumping)) {
				Jump();
		
		}
	
		
		// Because -Vector3.left equals Vector3.right, Horizontal pushes along +x and Vertical
		// pushes along +z.
		Vector3 movement =   Input.GetAxis ("Horizontal")*-Vector3.left * movementSpeed +
			Input.GetAxis("Vertical")*Vector3.forward*movementSpeed ;  	
		rigidbody.AddForce (movement);	
	
		
		
		if (Input.GetButtonDown ("Fire3")) {
			ChangeBall (GameManager.GM.BallArt + 1);
			
		
		}
	}
	/// <summary>
	/// Cycles through types 1, 2 and 3 and wraps from 4 back to 1, skipping a type whose saved flag
	/// is not 1; for example, with HavyBall 0 and SpeedBall 0, nextBall 2 becomes 3 and then falls
	/// back to 1.
	/// </summary>
	void ChangeBall(int nextBall){
		HavyBall=SaveMe.LoadInt("SavedHavyBall");
		SpeedBall=SaveMe.LoadInt("SavedSpeedBall");
		if(HavyBall+SpeedBall!=0){


			if (nextBall >= 4) {
				nextBall = StandardBall;
			}
			if (nextBall == StandardBall) {
				GameManager.GM.ChangeBall(StandardBall);
				GameManager.GM.BallArt = StandardBall;	
			}
			if (nextBall == 2) {
				if (HavyBall == 1) {
					GameManager.GM.ChangeBall (2);
					GameManager.GM.BallArt = 2;	
				} else {
					// Falls through to the type 3 check below.
					nextBall = nextBall + 1;
				}
			}
	
			if (nextBall == 3) {
				if (SpeedBall == 1) {
					GameManager.GM.ChangeBall (3);
					GameManager.GM.BallArt = 3;	
				} else {
					GameManager.GM.ChangeBall (StandardBall);
					GameManager.GM.BallArt = StandardBall;	
				}
			}
		}
		
	}
	void OnEnable ()
	{
		EasyButton.On_ButtonDown += On_ButtonDown;
		EasyJoystick.On_JoystickMove += On_JoystickMove;
	} //END OnEnable
	
	void OnDisable ()
	{
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	} //END OnDisable
	
	void OnDestroy ()
	{
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	} //END OnDestroy
	
	void On_ButtonDown (string buttonName)
	{
		if (buttonName == "TouchJump"&&Jumping) {
			Jump ();
		}
		if (buttonName == "Change") {
			ChangeBall (GameManager.GM.BallArt + 1);
			
		}		
	} //END On_ButtonDown
	
	void On_JoystickMove (MovingJoystick move)
	{

		// Only the joystick named MarbleJoystick moves the ball, using the same axis mapping as
		// Update.
		if (move.joystickName == "MarbleJoystick") {
		
			Vector3 movement = move.joystickAxis.x * -Vector3.left * movementSpeed *1+move.joystickAxis.y*Vector3.forward*movementSpeed;	
			rigidbody.AddForce (movement);	

		}
	} //END On_JoystickMove
	
	/// <summary>
	/// The impulse raises upward velocity by JumpSpeed divided by mass, and clearing Jumping blocks
	/// further jumps.
	/// </summary>
	void Jump(){
		audio.PlayOneShot(JumpSound);
		Vector3 JumpMove = Vector3.up * JumpSpeed;  
		rigidbody.AddForce (JumpMove,ForceMode.Impulse);
		Jumping=false;
		IsGrounded=false;
	}
}
