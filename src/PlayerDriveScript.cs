using UnityEngine;

/// <summary>
/// Keyboard driving: A and D steer by torque. W pushes along -forward, so the model's forward faces
/// backward.
/// </summary>
public class PlayerDriveScript : MonoBehaviour 
{	
	public float SteerForce = 64.0f;
	public float AccelForce = 64.0f;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Steering
		if(Input.GetKey(KeyCode.A))
		{
			this.rigidbody.AddRelativeTorque(0.0f, -SteerForce, 0.0f);
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			this.rigidbody.AddRelativeTorque(0.0f, SteerForce, 0.0f);
		}
		
		if(Input.GetKey(KeyCode.W))
		{
			this.rigidbody.AddForce(this.transform.forward * -AccelForce);	
		}
	}
}
