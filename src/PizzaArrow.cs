/*
 * Shows a screen-edge arrow pointing to this object whenever no pizzas are carried, and hides it
 * once more than four are carried. Each frame the world position is mapped into a 1920x1080 space
 * centred on the origin, mirrored if behind the camera and clamped to the edges. The arrow is then
 * rotated toward that point and drawn 96 units inward.
 */
using UnityEngine;

public class PizzaArrow : MonoBehaviour 
{
  GameObject PizzaArrowObj;
		
	// Use this for initialization
	void Start () 
	{
    PizzaArrowObj = GameObject.Find("Pizza_Arrow");
    PizzaArrowObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
    if(PizzaArrowObj.activeSelf)
    {
      if(GameplayManager.CurrentPizzas > 4)
      {
        PizzaArrowObj.SetActive(false);
        return;
      }
      
      Vector3 lScreenPos = Camera.main.WorldToScreenPoint(this.transform.position); 	
		
      lScreenPos.x /= Screen.width;
      lScreenPos.y /= Screen.height;
      
      lScreenPos.x *= 1920.0f;
      lScreenPos.y *= 1080.0f;
      
      lScreenPos.x -= 1920.0f / 2.0f;
      lScreenPos.y -= 1080.0f / 2.0f;
      
      // A negative z means the point is behind the camera, where screen coordinates come out
      // mirrored.
      if(lScreenPos.z < 0.0f)
      {
        lScreenPos.x = -lScreenPos.x;
        lScreenPos.y = -lScreenPos.y;
      }
		
      lScreenPos.z = 0.0f;

      float lrMinX, lrMaxX, lrMinY, lrMaxY;
      lrMinX = -1920.0f / 2.0f; lrMaxX = -lrMinX;
      lrMinY = -1080.0f / 2.0f; lrMaxY = -lrMinY;
      
      if(lScreenPos.x < lrMinX) lScreenPos.x = lrMinX;
      if(lScreenPos.y < lrMinY) lScreenPos.y = lrMinY;
      if(lScreenPos.x > lrMaxX) lScreenPos.x = lrMaxX;
      if(lScreenPos.y > lrMaxY) lScreenPos.y = lrMaxY;
      
      // Example: the right edge (960, 0) minus (960, −540) gives (0, 540), which is 90°, minus 90
      // gives 0°.
      Vector2 lRel = new Vector2(lScreenPos.x - GameplayManager.instance.lrXMod, lScreenPos.y - GameplayManager.instance.lrYMod);
      float lrAngle = Mathf.Atan2(lRel.y, lRel.x) * Mathf.Rad2Deg;
      lrAngle -= 90.0f;
      PizzaArrowObj.transform.localEulerAngles = new Vector3(0.0f, 0.0f, lrAngle);
      
      Vector2 lShift = new Vector2(lScreenPos.x, lScreenPos.y);
      lShift.Normalize();
      lShift *= 96.0f;
      
      lScreenPos.x -= lShift.x;
      lScreenPos.y -= lShift.y;
      
      lScreenPos.z = 0.0f;
      
      PizzaArrowObj.transform.localPosition = lScreenPos;
    }
    else
    {
      // The arrow appears again only when the count is exactly zero.
      if(GameplayManager.CurrentPizzas == 0)
      {
        PizzaArrowObj.SetActive(true);
      }
    }
  }
}
