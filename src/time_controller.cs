/*
 * Counts down 90 seconds from when this component starts and writes the remaining time to
 * ingame_gui each frame. When the time reaches zero, it tells the game_status object, once, to end
 * the game. game_mode_controller activates this object on the start tap, so the clock starts at
 * that moment.
 */
using UnityEngine;

public class time_controller : MonoBehaviour {

	bool is_game_ended;
	
	float total_time =90;
	float init_time;
	float end_time;
	ingame_gui gui_script;
// Use this for initialization
	void Start () 
	{
		init_time = Time.time;
		end_time = init_time+total_time;
		
		if(GameObject.FindGameObjectWithTag("ingame_gui")!=null)
		{
			gui_script = GameObject.FindGameObjectWithTag("ingame_gui").GetComponent<ingame_gui>();
		}
		
	}
// Update is called once per frame
void Update () 
{
	if(is_game_ended)
	{
	return;
	}
	total_time = end_time - Time.time;
	
	if(gui_script!=null)
	{
		gui_script.time_remaining = total_time;
	}
	
	if(total_time<=0)
	{
		time_finished();
	}
}

public void time_finished()
{
	if(!is_game_ended)
	{
		is_game_ended=true;
		if(GameObject.FindGameObjectWithTag("game_status")!=null)
		{
		GameObject.FindGameObjectWithTag("game_status").SendMessage("end_the_game");
		}
		
	}
}
}
