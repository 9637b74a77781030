// This will be our very first scene to run, so that we
// can display a loading screen at game start

using UnityEngine;

/// <summary>
/// The first scene. It loads the main scene in the background and shows progress while it does.
/// </summary>
public class LoadingScript : MonoBehaviour 
{
	AsyncOperation mLoadingOp;
	int mnUpdates = 0;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The load starts in the first Update, not in Start. This lets one frame draw before
		// loading begins.
		if(mnUpdates == 0)
		{
			Application.backgroundLoadingPriority = ThreadPriority.Low;
			mLoadingOp = Application.LoadLevelAsync("CityDrive");
		}
		
		mnUpdates++;
	}
	
	void OnGUI()
	{
		if(mLoadingOp != null)
		{
			// progress runs from 0 to 1, so this shows 0 to 100.
			float lrProg = mLoadingOp.progress * 100.0f;
			GUI.TextField(new Rect(16.0f, 16.0f, 256.0f, 32.0f), "Loaded : " + lrProg.ToString("F2"));
		}
	}
}
