/*
 * Each frame, reads the body's speed, publishes it in CurrentSpeed and adds to GameplayManager's
 * distance. It then moves a shared torque value toward forward or reverse drive from the keys or
 * OverrideAccel, burning fuel while driving. Finally it applies the negated torque to every drive
 * wheel.
 */
using UnityEngine;

using System.Collections.Generic;

public class AccelScript : MonoBehaviour
{
	public Rigidbody				AttachedBody;
	public List<WheelCollider>		maDriveWheels;

	public float					MaxTorque = 15.0f;
	public float					CruiseSpeed = 4.7f;
	public float					TorqueIncreaseRate = 0.125f;

	/// <summary>
	/// Static, so every instance shares it; it carries over between frames and is the value that
	/// gets ramped, decayed and sent to the wheels.
	/// </summary>
	public static float				mrTorque = 0.0f;
	private float					mrTargetSpeed;

	
	/// <summary>
	/// Any nonzero value acts as a one-frame press: positive drives forward, negative reverses, and
	/// the drive branches reset it to zero.
	/// </summary>
	public float					OverrideAccel = 0.0f;

	public static float				CurrentSpeed = 0.0f;


	void	Start() 
	{

	}


	
	void	Update() 
	{
		float	lrCurrSpeed = AttachedBody.velocity.magnitude;
		CurrentSpeed = lrCurrSpeed;

		// Speed times frame time, scaled down by 50; e.g. 5 units/s over 0.02 s adds 0.002.
		GameplayManager.Game_DistanceTravelled += (lrCurrSpeed * Time.deltaTime) / 50.0f;

		mrTargetSpeed = 0.0f;
		if ( Input.GetKey( KeyCode.W ) || Input.GetKey( KeyCode.S ) || OverrideAccel != 0.0f )
		{
			mrTargetSpeed = CruiseSpeed;
		}
		// With no input the target is 0, so any motion above it decays torque by a tenth per
		// frame.
		if ( lrCurrSpeed > mrTargetSpeed ) 
		{ 
			mrTorque *= 0.9f; 
			mrTargetSpeed = 0.0f; 
		}

		if ( Input.GetKey( KeyCode.Z ) )
		{
			GameplayManager.Fuel -= 1.0f;
		}

		// An empty tank overrides all input, and torque only decays.
		if ( GameplayManager.Fuel <= 0.0f )
		{
			// Deccel to stop.
			mrTorque *= 0.95f;
		}
		else if ( Input.GetKey( KeyCode.W ) || Input.GetKey( KeyCode.Q ) || OverrideAccel > 0.0f )
		{
			OverrideAccel = 0.0f;

			// Forward drive jumps to at least 6, then climbs by TorqueIncreaseRate per frame
			// toward MaxTorque; e.g. from 0 it goes 6, 6.125, 6.25.
			if ( mrTorque < 6.0f ) { mrTorque = 6.0f; }
			if ( mrTorque < MaxTorque ) { mrTorque += TorqueIncreaseRate; }

			GameplayManager.Fuel -= Time.deltaTime / GameplayManager.FuelEfficiency;
		}
		else if ( Input.GetKey( KeyCode.S ) || OverrideAccel < 0.0f )
		{
			OverrideAccel = 0.0f;

			// Reversing first drops any forward torque to zero, then steps it negative toward
			// -MaxTorque.
			if ( mrTorque > 0.0f ) { mrTorque = 0.0f; }
			if ( mrTorque > -MaxTorque ) { mrTorque -= TorqueIncreaseRate; }

			GameplayManager.Fuel -= Time.deltaTime / GameplayManager.FuelEfficiency;
		}
		else
		{
			mrTorque *= 0.9995f;
		}

		// Clamps fuel at zero after the drains above.
		if ( GameplayManager.Fuel < 0.0f ) 
		{  
			GameplayManager.Fuel = 0.0f; 
			mrTorque *= 0.9995f;
		}

		// Apply force to wheels.
		for ( int i=0; i<maDriveWheels.Count; i++ ) 
		{ 
			// Torque is negated here, so a positive mrTorque gives a negative motor torque.
			maDriveWheels[i].motorTorque = -mrTorque; 
		}
	}
}
