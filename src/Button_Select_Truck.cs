/*
 * On press-down, asks PlayerSelectionScript to activate the Truck car.
 */
using UnityEngine;

public class Button_Select_Truck : MonoBehaviour 
{
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			PlayerSelectionScript.instance.ActivateCar(PlayerSelectionScript.eCarType.Truck);
		}
	}
}
