using System;
using UnityEngine;

/// <summary>
/// Hands a subject and the game's store link to the device's share, as a mailto: link.
/// </summary>
public class Share : MonoBehaviour {

	string subject="A sniper game to try";
	string link="https://store.example/apps/details?id=com.example.sniper.deathmoto.hunter";
	
	public void CallToShare()
	{
		Application.OpenURL("mailto:?subject="+Uri.EscapeDataString(subject)+"&body="+Uri.EscapeDataString(link));
	}
}
