/*
 * Singleton that plays a random clip from maImpacts with a random pitch and a random volume scale,
 * each between 0.8 and 1.2.
 */
using UnityEngine;

using System.Collections.Generic;

public class CarImpactAudio : MonoBehaviour
{
	public static CarImpactAudio		instance;
	public List<AudioClip>				maImpacts;

	void	Start() { instance = this;  }


	public void	DoImpact() 
	{
		int	lnImpact = Random.Range( 0, maImpacts.Count );
		audio.pitch = Random.Range( 0.8f, 1.2f );
		audio.PlayOneShot( maImpacts[ lnImpact ], Random.Range( 0.8f, 1.2f ) );
	}
	
}
