using UnityEngine;

/// <summary>
/// A fuel pump trigger. Each 0.25 s that a nearly still car stays inside, it sells 12 fuel for $1.
/// </summary>
public class GasDetectionScript : MonoBehaviour 
{
	float mrDebounce;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		mrDebounce -= Time.deltaTime;
	}
	
	void OnTriggerStay(Collider lCol)
	{
		if(mrDebounce > 0.0f)
		{
			return;
		}
		
		// Only a collider two levels below a rigidbody, as a car's is, can buy fuel.
		if(lCol.transform.parent == null || lCol.transform.parent.parent == null
			|| lCol.transform.parent.parent.rigidbody == null)
		{
			return;	
		}
	
		float lrSpeed = lCol.transform.parent.parent.rigidbody.velocity.sqrMagnitude;
		
		// The squared speed must be below 1, meaning under 1 unit per second, and the tank must not
		// be full. At least $2 must be held, so cash never drops below 1.
		if((lrSpeed < 1.0f) && (GameplayManager.Cash > 1) && (GameplayManager.Fuel < GameplayManager.MaxFuel))
		{
			mrDebounce = 0.25f;
			GameplayManager.instance.AddCash(-1);
			
			
			GameplayManager.Fuel += 12.0f;
			GameplayManager.Game_GallonsBought += 12.0f;
			GameplayManager.NeedleUpdateForce = 0.25f;

			if(GameplayManager.Fuel > GameplayManager.MaxFuel)
			{
				GameplayManager.Fuel = GameplayManager.MaxFuel;	
			}
		}
	}
}
