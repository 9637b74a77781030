using UnityEngine;

public class Button_SteerRight : MonoBehaviour 
{
	bool mbPressed;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbPressed)
		{
			// This needs MobileInput to have found a player car already.
			MobileInput.instance.mSteerScript.OverRideSteer = SteerScript.mrMaxSteer;
		}
	}
	
	void OnPress(bool isDown)
	{
		mbPressed = isDown;
	}
}
