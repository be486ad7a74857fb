/*
 * Button handlers that open store pages in the browser; the gunship handler also logs "done" to
 * the console.
 */
using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void onclick_gunship_button(){
	print("done");
	Application.OpenURL("https://store.example/apps/details?id=com.example.gunshipbattle.gunner");
	}
	
	public void onclick_best_shooting_game(){
		Application.OpenURL("https://store.example/apps/details?id=com.example.gunship.gunner.battle3d");
	}
}
