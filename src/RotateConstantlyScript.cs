using UnityEngine;

/// <summary>
/// Rotates by a fixed number of degrees per frame, so the speed depends on the frame rate.
/// </summary>
public class RotateConstantlyScript : MonoBehaviour 
{
    public float XRot = 0.0f;
    public float YRot = 0.0f;
    public float ZRot = 0.0f;
	
	
	// Update is called once per frame
	void Update () 
	{
        this.transform.Rotate(XRot, YRot, ZRot);
	}
}
