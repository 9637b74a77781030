/*
 * Delivery points that GameplayManager switches on. Enabling one gives it a 30-second tip timer, a
 * 15-second delivery timer and its own copy of the template arrow. Update runs down the tip timer
 * first and then the delivery timer, and disables the point and its arrow when that runs out.
 * Meanwhile it places the arrow the same way PizzaArrow does, 48 units inward, and sets the green
 * and yellow fill sprites. A trigger contact that removes a pizza counts as a delivery, paying $5
 * plus a $5 tip while tip time remains.
 */
using UnityEngine;

public static class Extensions
{
    /// <summary>
    /// Depth-first search that checks the target itself first and returns the first match in child
    /// order, or null if there is none.
    /// </summary>
    public static Transform Search(this Transform target, string name)
    {
        if(target.name == name) return target;

        for(int i = 0; i < target.childCount; ++i)
        {
            var result = Search(target.GetChild(i), name);
            if (result != null) return result;
        }
        return null;
    }
}


public class PizzaDeliveryDetection : MonoBehaviour 
{
  public float CollectionTime = 0.0f;
  public float TipTime = 0.0f;
  public GameObject UIArrow = null;
  
  public UISprite TipOverlay;
  public UISprite DeliveryOverlay;
  
  int mnUpdates;
  
	
	// Use this for initialization
	void Start () 
	{
    // A random start value means each slot updates its fills on different frames of the 1-in-4
    // cycle.
    mnUpdates = Random.Range(0, 60);
	}
	
	// Update is called once per frame
	void Update () 
	{
    mnUpdates++;
    
    // The delivery timer runs only after the tip timer ends, giving 45 seconds in all.
    if(TipTime > 0.0f)
    {
			TipTime -= Time.deltaTime;	
    }
    else
    {
      CollectionTime -= Time.deltaTime;
      if(CollectionTime < 0.0f)
      {
        if(UIArrow != null)
        {
          UIArrow.SetActive(false);		
        }
        
        this.gameObject.SetActive(false);
        return;
      }
    }
    
    // Set arrow!
    if(UIArrow != null)
    {
      Vector3 lScreenPos = Camera.main.WorldToScreenPoint(this.transform.position); 	
		
      lScreenPos.x /= Screen.width;
      lScreenPos.y /= Screen.height;
      
      lScreenPos.x *= 1920.0f;
      lScreenPos.y *= 1080.0f;
      
      lScreenPos.x -= 1920.0f / 2.0f;
      lScreenPos.y -= 1080.0f / 2.0f;
      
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
      
      
      
      Vector2 lRel = new Vector2(lScreenPos.x - GameplayManager.instance.lrXMod, lScreenPos.y - GameplayManager.instance.lrYMod);
      float lrAngle = Mathf.Atan2(lRel.y, lRel.x) * Mathf.Rad2Deg;
      lrAngle -= 90.0f;
      UIArrow.transform.localEulerAngles = new Vector3(0.0f, 0.0f, lrAngle);
      
      Vector2 lShift = new Vector2(lScreenPos.x, lScreenPos.y);
      lShift.Normalize();
      lShift *= 48.0f;
      
      lScreenPos.x -= lShift.x;
      lScreenPos.y -= lShift.y;
      
      lScreenPos.z = 0.0f;
      
      UIArrow.transform.localPosition = lScreenPos;
      
      
      if((mnUpdates % 4) == 0)
      {
        if(TipTime > 0.0f)
        {
				  // Goes from 1 at a full 30 seconds down to 0.
				  TipOverlay.fillAmount = TipTime / 30.0f;	
        }
        
        if(CollectionTime > 0.0f)
        {
          DeliveryOverlay.fillAmount = CollectionTime / 15.0f;
        }
      }
    }// End if UIArrow != null
  }// End Update()

	void OnEnable()
	{
    // Slots that start active are enabled before GameplayManager.Start sets instance, so their
    // setup is skipped.
    if(GameplayManager.instance == null)
    {
      return;  
    }
    
    TipTime = 30.0f;
    CollectionTime = 15.0f;
    
    if(UIArrow == null)
    {
      // Each slot creates its arrow once and reuses it on later activations. The copy starts far
      // off-screen, takes the template's parent and scale, and finds its fill sprites by name.
      UIArrow = (GameObject)Instantiate(GameplayManager.instance.DeliveryArrow, new Vector3(999.0f, 999.0f, 999.0f), GameplayManager.instance.DeliveryArrow.transform.rotation);
    
      UIArrow.transform.parent = GameplayManager.instance.DeliveryArrow.transform.parent;
      UIArrow.transform.localScale = GameplayManager.instance.DeliveryArrow.transform.localScale;
     
      TipOverlay = UIArrow.transform.Search("Delivery_Arrow_Fill_Green").GetComponent<UISprite>();
      DeliveryOverlay = UIArrow.transform.Search("Delivery_Arrow_Fill_Yellow").GetComponent<UISprite>();
    }
    
    UIArrow.SetActive(true);
	}
	
	void OnTriggerStay(Collider lCol)
	{
		// Any collider staying in the trigger tries a delivery; it fails while no pizza is
		// carried.
		if(GameplayManager.instance.RemovePizza())
    {
      if(UIArrow != null)
      {
        UIArrow.SetActive(false);
      }
      this.gameObject.SetActive(false);
		  GameplayManager.Game_PizzasDelivered++;
      
      if(TipTime > 0.0f)
      {
        GameplayManager.instance.AddCash(5);
      }
      
      GameplayManager.instance.AddCash(5);
    }
	}
}
