using UnityEngine;

public class AssignCentreOfMass : MonoBehaviour
{
	public GameObject CenterOfMass;
	
	
	void	OnEnable() 
	{ 
		// Offset from the body's origin in its own axes, set on each enable.
		rigidbody.centerOfMass = rigidbody.transform.InverseTransformPoint( CenterOfMass.transform.position );
		Debug.LogWarning( "Set COM to " + rigidbody.centerOfMass );
	}
}
