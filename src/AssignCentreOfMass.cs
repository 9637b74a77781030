using UnityEngine;

public class AssignCentreOfMass : MonoBehaviour
{
	public GameObject CenterOfMass;
	
	
	void	OnEnable() 
	{ 
		// Offset from the body's origin in world axes, set on each enable.
		rigidbody.centerOfMass = CenterOfMass.transform.position - rigidbody.transform.position;
		Debug.LogWarning( "Set COM to " + rigidbody.centerOfMass );
	}
}
