/*
 * Plays the shared impact sound when a collision's squared relative speed exceeds 10.
 */
using UnityEngine;

public class CarImpactDetection : MonoBehaviour
{
	void	OnCollisionEnter( Collision lCol ) 
	{
		if ( lCol.relativeVelocity.sqrMagnitude > 10 )
		{
			CarImpactAudio.instance.DoImpact();
		}
	}
}
