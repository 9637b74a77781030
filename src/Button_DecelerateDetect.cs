using UnityEngine;

public class Button_DecelerateDetect : MonoBehaviour 
{	
	bool mbPressed;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The override is set again every frame while held.
		if(mbPressed)
		{
			MobileInput.instance.mAccelScript.OverrideAccel = -1.0f;
		}
	}
	
	void OnPress(bool isDown)
	{
		mbPressed = isDown;
	}
}
