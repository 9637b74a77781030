/*
 * Exposes a static instance for the on-screen buttons and keeps looking for the Player-tagged
 * object's SteerScript and AccelScript until it finds them.
 */
using UnityEngine;

public class MobileInput : MonoBehaviour 
{
	public static MobileInput instance;
	
	public SteerScript mSteerScript;
	public AccelScript mAccelScript;
	
	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mSteerScript == null)
		{
			GameObject lPlayer = GameObject.FindGameObjectWithTag("Player");
			
			if(lPlayer != null)
			{
				mSteerScript = lPlayer.GetComponent<SteerScript>();
				mAccelScript = lPlayer.GetComponent<AccelScript>();
			}
		}
	}
}
