/*
 * Moves the camera. Until an object tagged Player exists, it drifts in a slow sine pattern and
 * searches for that tag on every physics step. Once one is found, it eases its position and its
 * aim toward that object. CurrentTrackRate ramps from 0 to about 1 over a second, so tracking
 * starts gently. Reset clears the target, which restarts the drift and the search.
 */
using UnityEngine;

public class CamFollowScript : MonoBehaviour
{
	public static CamFollowScript	instance;
	public static bool				Tracking;


	public float					HeightMod = 1.0f;
	public float					LookHeightMod = 1.0f;

	public float					MaxDist = 5.0f;
	public float					FollowDist;

	public float					TrackRate = 1.0f;
	public float					LookRate = 1.0f;

	public GameObject				FollowObject;

	public	Vector3					mTargPos;
	public	Vector3					mTargLook;

			float					mrForwardSpeed;
			float					CurrentTrackRate;

	public Vector3					mCamPosOffset;
	public float					SideStepPosMod;

	int								mnUpdates = 0;

	void	Start() 
	{
		Tracking = false;
		instance = this;
	}

	public void	Reset() 
	{
		Tracking = false;
		FollowObject = null;
	}

	void	FixedUpdate () 
	{
		mnUpdates ++;

		if ( FollowObject == null )
		{
			// Mill around menu loop.
			Vector3	lsOffset = Vector3.zero;
			// Different periods on x and z, 360 and 220 steps, make the drift wander; each axis
			// moves at most 6 units per second.
			lsOffset.x = Mathf.Sin( mnUpdates/360.0f ) * 6.0f;
			lsOffset.z = Mathf.Sin( mnUpdates/220.0f ) * 6.0f;
			transform.position += lsOffset * Time.deltaTime;

			mTargPos = transform.position; 
			// Keeps the look point 8 units ahead, so when tracking starts the aim eases from where
			// the camera already faces.
			mTargLook = transform.position + transform.forward * 8.0f;

			// Game Start, move to next track.
			FollowObject = GameObject.FindGameObjectWithTag( "Player" );
			if ( FollowObject != null ) Debug.Log( "Found Player Tag!" );

			CurrentTrackRate = 0.0f;
		}
		else
		{
			if ( CurrentTrackRate < 1.0f ) 
			{
				// Can pass 1 by up to one frame's delta.
				CurrentTrackRate += Time.deltaTime;
			}

			Tracking = true;

			// Position camera.
			mTargPos = FollowObject.transform.position + (Vector3.up * HeightMod);
			mTargPos += mCamPosOffset;

			// Closes a fraction of the remaining gap each step, so motion slows near the target;
			// e.g. with TrackRate 1, a full ramp and dt 0.02, it closes 2% of the gap.
			transform.position += (mTargPos - transform.position) * Time.deltaTime * ( TrackRate * CurrentTrackRate );

			// Aim camera.
			Vector3 lsToLook = FollowObject.transform.position + (Vector3.up * LookHeightMod) + (FollowObject.transform.forward * -1.0f);

			mTargLook += (lsToLook - mTargLook) * (LookRate * CurrentTrackRate) * Time.deltaTime;
			
			// Then make camera look.
			transform.LookAt( mTargLook );
		}
	}
}
