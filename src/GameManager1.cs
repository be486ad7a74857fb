/*
 * Loads the music and sound mute flags into statics from saved preferences, where "yes" means
 * muted and a missing key counts as unmuted.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {
	public static bool isMusicMute ;
	public static bool isSoundMute ;
	
		void Awake()
	{
		if(PlayerPrefs.GetString("Music","no")=="yes")
		{
			isMusicMute=true;
		}else{
			isMusicMute=false;
		}
		
		if(PlayerPrefs.GetString("Sound","no")=="yes")
		{
			isSoundMute=true;
		}else{
			isSoundMute=false;
		}
	}
}
