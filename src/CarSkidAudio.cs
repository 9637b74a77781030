/*
 * Turns the static mrSkidValue into skid sound: pitch and volume follow it while it decays 5% per
 * frame, then the sound fades out and stops below 0.1 volume.
 */
using UnityEngine;

public class CarSkidAudio : MonoBehaviour
{
	public static float		mrSkidValue = 0.0f;

	void	Start() 
	{
	
	}

	void	Update() 
	{
		if ( mrSkidValue > 0.01f )
		{
			if ( !audio.isPlaying ) audio.Play();
			audio.pitch = 0.9f + ( mrSkidValue * 0.2f );
			audio.volume = mrSkidValue * 0.75f;

			mrSkidValue *= 0.95f;
		}
		else
		{
			if ( audio.isPlaying ) 
			{
				audio.volume *= 0.95f;
				if ( audio.volume < 0.1f ) audio.Stop();
			}
		}
	}
}
