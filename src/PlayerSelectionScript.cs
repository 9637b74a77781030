/*
 * Handles choosing a car. The F1–F3 keys or the select buttons call ActivateCar, which turns on
 * one of three car objects, sets MaxPizzas and FuelEfficiency for it, remembers its start pose and
 * hides the selection UI. The truck requires 100 lifetime deliveries and the muscle car 1000
 * distance. After game over GameplayManager calls Reset, which puts the active car back in that
 * pose, stops it, disables it and shows the selection again.
 */
using UnityEngine;

public class PlayerSelectionScript : MonoBehaviour 
{
	public static PlayerSelectionScript instance;
	
	public GameObject PlayerCompact;
	public GameObject PlayerMuscle;
	public GameObject PlayerTruck;
	
	public GameObject CarSelection;
	public GameObject CarSelectionUI;
	
	Vector3 mStartPos;
	Vector3 mStartForward;
	
	GameObject ActiveObject;
	
	public enum eCarType
	{
		Compact,
		Truck,
		Muscle
	};
	
	// Use this for initialization
	void Start () 
	{
		instance = this;	
		CarSelection = GameObject.Find("_CarSelection");
		CarSelectionUI = GameObject.Find("_CarSelectUI");
	}
	
	public void Reset()
	{
		if(ActiveObject == null)
		{
			Debug.Log("Playerselection resetting, but ActiveObject is null?");
		}
		else
		{
			ActiveObject.transform.position = mStartPos;
			ActiveObject.transform.forward = mStartForward;
			ActiveObject.rigidbody.velocity = Vector3.zero;
			ActiveObject.rigidbody.angularVelocity = Vector3.zero;
		
			ActiveObject.SetActive(false);
			ActiveObject = null;
		}
		Debug.Log ("PlayerSelection resetting");
		
		CarSelectionUI.SetActive(true);
		CarSelection.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keys are ignored while a car is active.
		if(ActiveObject != null)
		{
			return;
		}
		
		if(Input.GetKeyDown(KeyCode.F1))
		{
			ActivateCar(eCarType.Compact);
		}
		
		if(Input.GetKeyDown(KeyCode.F2))
		{
			ActivateCar(eCarType.Truck);
		}
		
		if(Input.GetKeyDown(KeyCode.F3))
		{
			ActivateCar(eCarType.Muscle);
		}
	}
	
	public void ActivateCar(eCarType lType)
	{
		Debug.Log ("ActivatingCar " + lType);
		if(lType == eCarType.Compact)
		{
			ActiveObject = PlayerCompact;
			GameplayManager.FuelEfficiency = 2.0f;
			GameplayManager.MaxPizzas = 4;
		}
		
		if(lType == eCarType.Truck)
		{
			if(GameplayManager.instance.Stat_PizzasDelivered < 100)
			{
				Debug.Log ("Collect more pizza!");
				// A locked choice returns before anything changes, leaving the selection UI on
				// screen.
				return;
			}
			ActiveObject = PlayerTruck;
			GameplayManager.FuelEfficiency = 1.5f;
			GameplayManager.MaxPizzas = 8;
		}
		
		if(lType == eCarType.Muscle)
		{
			if(GameplayManager.instance.Stat_DistanceTravelled < 1000.0f)
			{
				return;
			}
			
			ActiveObject = PlayerMuscle;
			GameplayManager.FuelEfficiency = 1.0f;
			GameplayManager.MaxPizzas = 6;
		}
		
		ActiveObject.SetActive(true);
		
		// The pose is captured on every activation and is what Reset restores.
		mStartPos = ActiveObject.transform.position;
		mStartForward = ActiveObject.transform.forward;		
		
		CarSelectionUI.SetActive(false);
		CarSelection.SetActive(false);
		
		
	}
}
