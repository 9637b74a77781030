using UnityEngine;

/// <summary>
/// A pickup trigger. It adds one pizza per second while the car stays inside.
/// </summary>
public class PizzaCollectionDetection : MonoBehaviour 
{
  float mrCollectionDebounce;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
    mrCollectionDebounce -= Time.deltaTime;
	}
	
  void OnTriggerStay(Collider lCol)
  {
    if(mrCollectionDebounce > 0.0f)
    {
      return;
    }
    
    // The timer starts even when the car is already full, in which case AddPizza does nothing.
    mrCollectionDebounce = 1.0f;
    
    GameplayManager.instance.AddPizza();
  }
}
