/*
 * Mutes or unmutes the attached audio source to match the global flags; isMusic picks whether it
 * follows GameManager1.isMusicMute or GameManager1.isSoundMute. Awake and Start both re-read the
 * saved "Sound" preference ("yes" means muted) into isSoundMute before applying it, while the
 * music flag is used as GameManager1 holds it.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour
{
	public bool isMusic;
	
	private void Awake()
	{
		if(PlayerPrefs.GetString("Sound")=="yes")
		{
			GameManager1.isSoundMute=true;
		}else{
			GameManager1.isSoundMute=false;
		}
		if(!isMusic)
		{
			if(!GameManager1.isSoundMute)
			{
				audio.mute=false;
			}else{
				audio.mute=true;
			}
		}
		if(isMusic)
		{
			if(!GameManager1.isMusicMute)
			{
				audio.mute=false;
			}else{
				audio.mute=true;
			}
		}
	}
	
	private void Start()
	{
		if(PlayerPrefs.GetString("Sound")=="yes")
		{
			GameManager1.isSoundMute=true;
		}else{
			GameManager1.isSoundMute=false;
		}
		if(!isMusic)
		{
			if(!GameManager1.isSoundMute)
			{
				audio.mute=false;
			}else{
				audio.mute=true;
			}
		}
		if(isMusic)
		{
			if(!GameManager1.isMusicMute)
			{
				audio.mute=false;
			}else{
				audio.mute=true;
			}
		}
	}
	/// <summary>
	/// Flips mute only when it disagrees with the flag, so a repeated call leaves the source as it
	/// is.
	/// </summary>
	public void change_in_audio_settings()
	{
		if(!isMusic)
		{
			if(!GameManager1.isSoundMute && audio.mute)
			{
				audio.mute=false;
			}else if(GameManager1.isSoundMute && !audio.mute)
			{
			audio.mute=true;
			}
		}
		
		
		if(isMusic)
		{
			if(!GameManager1.isMusicMute && audio.mute)
			{
				audio.mute=false;
			}else if(GameManager1.isMusicMute && !audio.mute)
			{
				
			audio.mute=true;
			}
		}
	}
}
