using UnityEngine;

public class WheelSkidParticles : MonoBehaviour {

	public static ParticleSystem SkidParticles;
	public Rigidbody mRigidBody;
	private int mnUniqueID;
	private static int mnNextUniqueID = 0;

	private int mnUpdates = 0;


	// Use this for initialization
	void Start () 
	{
		if(SkidParticles == null)
		{
			SkidParticles = GameObject.Find("SkidSmoke").particleSystem ;
		}
		
		if(mRigidBody == null)
		{
			mRigidBody = gameObject.transform.root.
				GetComponentInChildren<Rigidbody>();
		}
		mnUniqueID = mnNextUniqueID;
		mnNextUniqueID++;
	}
	
	// Update is called once per frame
	void Update () 
	{
		mnUpdates++;
		// Each wheel runs on one frame in four, picked by its ID mod 4.
		if (mnUpdates % 4 != mnUniqueID % 4) 
		{
			return;
		}

		Vector3 lvHeading = mRigidBody.velocity.normalized;
		
		
		float lrDot = Vector3.Dot(transform.forward, lvHeading);
		// Emits when the wheel's forward direction faces partly against travel, about 101 to 154
		// degrees. Zero velocity normalizes to zero, so the dot is 0 and nothing is emitted.
		if(lrDot > -0.9f  &&  lrDot < -0.2f )
		{
			//SkidParticles
			SkidParticles.transform.position = transform.position ;
			//audio
			CarSkidAudio.mrSkidValue += 0.1f;
			SkidParticles.Emit(1);
		}
		
		
	}
}
