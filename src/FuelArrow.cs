/*
 * Shows an on-screen arrow pointing toward this object while fuel is below half of MaxFuel. Start
 * clones the prefab and finds the clone's direction child. Update maps the object's screen
 * position onto a 1920x1080 frame centred on zero and clamps it to the edges. It then turns the
 * child to face that point from GameplayManager's offset point, and places the arrow there, pulled
 * inward.
 */
using UnityEngine;

public class FuelArrow : MonoBehaviour
{
	public GameObject						FuelArrowPrefab;

	GameObject								FuelArrowObj;
	GameObject								FuelArrowDir;
	
	void	Start() 
	{
		// Hides the prefab so that only the clone is shown and toggled.
		FuelArrowPrefab.SetActive ( false );
		FuelArrowObj = (GameObject)Instantiate( FuelArrowPrefab, FuelArrowPrefab.transform.position, FuelArrowPrefab.transform.rotation );
		FuelArrowDir = FuelArrowObj.transform.Search( "Gas_Arrow_Direction" ).gameObject;
		FuelArrowObj.SetActive ( false );
	}


	void	Update() 
	{
		if ( FuelArrowObj.activeSelf ) 
		{
			if ( GameplayManager.Fuel > GameplayManager.MaxFuel * 0.5f ) { FuelArrowObj.SetActive( false ); return; }

			Vector3	lsScreenPos = Camera.main.WorldToScreenPoint( transform.position );
			// Dividing by the screen size and then scaling maps any resolution to 1920x1080 units;
			// e.g. x 640 on a 1280-wide screen becomes 960, then 0 after centring.
			lsScreenPos.x /= Screen.width;
			lsScreenPos.y /= Screen.height;
			lsScreenPos.x *= 1920.0f;
			lsScreenPos.y *= 1080.0f;
			lsScreenPos.x -= 960.0f;
			lsScreenPos.y -= 540.0f;

			// Negative z means the object is behind the camera, where the projection is mirrored,
			// so the point is flipped to keep the arrow on the right side.
			if ( lsScreenPos.z < 0 ) 
			{ 
				lsScreenPos.x = -lsScreenPos.x;
				lsScreenPos.y = -lsScreenPos.y;
			}
 
			lsScreenPos.z = 0;

			float	lrLeft = -960.0f;
			float	lrRight = 960.0f;
			float	lrTop = -540.0f;
			float	lrBottom = 540.0f;

			// Clamping pins off-screen targets to the frame edge.
			if ( lsScreenPos.x < lrLeft ) lsScreenPos.x = lrLeft;
			if ( lsScreenPos.y < lrTop ) lsScreenPos.y = lrTop;
			if ( lsScreenPos.x > lrRight ) lsScreenPos.x = lrRight;
			if ( lsScreenPos.y > lrBottom ) lsScreenPos.y = lrBottom;

			Vector2	lsDir = new Vector2( lsScreenPos.x - GameplayManager.instance.lrXMod, lsScreenPos.y - GameplayManager.instance.lrYMod );

			float	lrAngle = Mathf.Atan2( lsDir.y, lsDir.x ) * Mathf.Rad2Deg;
			FuelArrowDir.transform.localEulerAngles = new Vector3( 0.0f, 0.0f, lrAngle );

			Vector2	lsScreenDir = new Vector2( lsScreenPos.x, lsScreenPos.y );
			// Pulling the position 48 units back toward the centre keeps the arrow inside the edge
			// it was clamped to.
			lsScreenDir.Normalize();
			lsScreenDir *= 48.0f;

			lsScreenPos.x -= lsScreenDir.x;
			lsScreenPos.y -= lsScreenDir.y;
			lsScreenPos.z = 0.0f;

			FuelArrowObj.transform.localPosition = lsScreenPos;
		}
		else
		{
			// Show the arrow once fuel drops below half.
			if ( GameplayManager.Fuel < GameplayManager.MaxFuel * 0.5f )
			{ 
				FuelArrowObj.SetActive( true ); 
			}

		}

	}

}
