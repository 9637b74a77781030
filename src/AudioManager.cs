/*
 * Plays menu or game music through the attached AudioSource. Either start call resets pitch and
 * clears the static mbWindDown flag; while the flag is set, pitch drops 2.5% per frame.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager		instance;
	public AudioClip				MenuMusic;
	public AudioClip				GameMusic;

	public static bool				mbWindDown = false;
	
	void	Start() 
	{ 
		instance = this;
		StartMenuMusic();
	}


	void	Update() 
	{
		if ( mbWindDown ) 
		{
			audio.pitch *= 0.975f;
		}
	}


	public void	StartMenuMusic() 
	{ 
		mbWindDown = false; 
		audio.Stop(); audio.pitch = 1.0f;
		audio.clip = MenuMusic;
		audio.Play(); 
	}

	public void	StartGameMusic() 
	{ 
		mbWindDown = false;
		audio.Stop(); audio.pitch = 1.0f; 
		audio.clip = GameMusic;
		audio.Play(); 
	}
}
