/*
 * Each late update, fits this camera's viewport to the screen rectangle between two world
 * transforms as sourceCamera sees them; sourceCamera defaults to the main camera. It also sets the
 * orthographic size to fullSize times that rectangle's height fraction, so content scales with it.
 */
using UnityEngine;

 
[AddComponentMenu( "NGUI/UI/Viewport Camera" )]
[ExecuteInEditMode]
[RequireComponent( typeof( Camera ) )]
public class UIViewport : MonoBehaviour
{
   #region Fields

   public Camera sourceCamera;

   public Transform topLeft;
   public Transform bottomRight;

   public float fullSize = 1.0f;

   private Camera mCam;

   #endregion

   #region Methods

   private void Start()
   {
      mCam = camera;

      if ( sourceCamera == null )
      {
         sourceCamera = Camera.main;
      }
   }

   private void LateUpdate()
   {
      if ( topLeft != null && bottomRight != null )
      {
         Vector3 tl = sourceCamera.WorldToScreenPoint( topLeft.position );
         Vector3 br = sourceCamera.WorldToScreenPoint( bottomRight.position );

         // The bottom-right's y is the rect origin because screen y grows upward; all values are
         // fractions of the screen.
         Rect rect = new Rect( tl.x / Screen.width, br.y / Screen.height, ( br.x - tl.x ) / Screen.width, ( tl.y - br.y ) / Screen.height );
         float size = fullSize * rect.height;

         if ( rect != mCam.rect ) mCam.rect = rect;
         if ( mCam.orthographicSize != size ) mCam.orthographicSize = size;
      }
   }

   #endregion
}
