/*
 * Flips the active state of the object found as Help_Background on each press-down, ignoring
 * release.
 */
using UnityEngine;

public class ToggleHelp : MonoBehaviour {

	GameObject Help_Background;
	void Start () 
	{
		Help_Background = GameObject.Find ("Help_Background");
	}
	
	void OnPress (bool isDown) 
	{
		if (isDown) 
		{	       
			Help_Background.SetActive(!Help_Background.activeSelf);
		}
	}

}
