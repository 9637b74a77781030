/*
 * Steers the wheels in maSteerWheels toward a per-frame target angle taken from the A/D keys, from
 * another script writing OverRideSteer, or from an auto-steer that acts when the car's right axis
 * lies near a world axis. Update eases the static mrSteer toward that target, and FixedUpdate
 * decays it when nothing flagged steering.
 */
using UnityEngine;
using System.Collections.Generic;

public class SteerScript : MonoBehaviour {

	public List<WheelCollider> maSteerWheels;
	private Transform mTransform;
	public static float mrSteer;
	public float SteerClamp = 45.0f;
	public static float mrMaxSteer = 45.0f;
	public float SteerRate = 60.0f;
	public float OverRideSteer = 0.0f;
	bool mbSteering = false;



	public float AutoSteerThreshold = 0.2f;
	public float AutoSteerCorrectionStrength = 125;
	int mnUpdates = 0;
	public GameObject SteeringWheel;

	// Use this for initialization
	void Start () 
	{
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		mnUpdates++;
		mrMaxSteer = SteerClamp;

		mbSteering = false;
		if (OverRideSteer != 0.0f)
		{
			mbSteering = true;
		}
		else
		{
			float lrX = mTransform.right.x;
			float lrZ = mTransform.right.z;
			// Example: right.x of 0.1 with right.z positive and a strength of 125 gives a target
			// of -12.5.
			if (lrX > -AutoSteerThreshold && lrX < AutoSteerThreshold) 
			{
				if (lrZ > 0) 
				{
					lrX = lrX * -AutoSteerCorrectionStrength;
				} 
				else 
				{
					lrX = lrX * AutoSteerCorrectionStrength;
				}
				OverRideSteer = lrX;
			}
			else if (lrZ > -AutoSteerThreshold && lrZ < AutoSteerThreshold) 
			{
				if (lrX > 0) 
				{
					lrZ = lrZ * AutoSteerCorrectionStrength;
				} 
				else 
				{
					lrZ = lrZ * -AutoSteerCorrectionStrength;
				}
				OverRideSteer = lrZ;
			}
		}
		// Keys take precedence over auto-steer; D is read last, so holding both keys steers right.
		if (Input.GetKey (KeyCode.A)) 
		{
			mbSteering = true;
			OverRideSteer = -mrMaxSteer;
		}
		if (Input.GetKey (KeyCode.D)) 
		{
			mbSteering = true;
			OverRideSteer = mrMaxSteer;
		}
		// Closes a deltaTime*SteerRate fraction of the gap to the target each frame.
		mrSteer += (OverRideSteer - mrSteer) * Time.deltaTime * SteerRate;
		for (int lnWheel = 0; lnWheel < maSteerWheels.Count; lnWheel++) 
		{
			maSteerWheels[lnWheel].steerAngle = mrSteer;
		}
		if (mnUpdates % 5 ==0) 
		{
			SteeringWheel.transform.localEulerAngles = new Vector3(0, mrSteer/4, 0);
		}
		// Cleared so that a target lasts one frame unless it is set again.
		OverRideSteer = 0.0f;

	}

	void FixedUpdate()
	{
		if (mbSteering == false) 
		{
			// Auto-steer never sets mbSteering, so its angle also decays by 10% each physics step.
			mrSteer *= 0.9f;
		}

	}
}
