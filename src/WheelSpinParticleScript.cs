using UnityEngine;

/// <summary>
/// Holds a particle system reference. Start and Update are empty.
/// </summary>
public class WheelSpinParticleScript : MonoBehaviour {

	public ParticleSystem WheelSpinParticles;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
