using UnityEngine;

/// <summary>
/// On the main camera: every button sends play_click_sound there.
/// </summary>
public class click_sound : MonoBehaviour {

	void play_click_sound()
	{
		audio.Play();
	}
}
