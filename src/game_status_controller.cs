/*
 * Decides how a round ended and reports it to ingame_gui. enemies_killed is a static counter reset
 * on each scene load, and target_to_kill is set by game_mode_controller. end_the_game may be
 * called many times but acts only the first time.
 */
using UnityEngine;

public class game_status_controller : MonoBehaviour {
	
	
	bool is_game_ended;
	bool is_game_status;
	
	ingame_gui gui_script;
	
	public static int enemies_killed;
	
	int level_no;
	[HideInInspector]
	public int target_to_kill;
	// Use this for initialization
	void Awake () 
	{
		enemies_killed=0;
	}
	
	void Start () 
	{
		
		if(GameObject.FindGameObjectWithTag("ingame_gui")!=null)
		{
			gui_script = GameObject.FindGameObjectWithTag("ingame_gui").GetComponent<ingame_gui>();
		}
		
		level_no=game_mode_controller.level_no;
	}

	public void end_the_game()
	{
		if(!is_game_ended)
		{
			is_game_ended = true;
		
		int score = 0;
		
			// Campaign levels pass or fail: with a target of 5, 4 kills give score 0 and 5 or more
			// give 1; modes 0 and -1 always send -1.
			if(level_no>0){
			if(target_to_kill>enemies_killed)
			{
				is_game_status=false;
				score=0;
			}else{
				is_game_status=true;
				score = 1;
			}
		}
		
			if(gui_script==null)
			{
				if(GameObject.FindGameObjectWithTag("ingame_gui")!=null){
				gui_script = GameObject.FindGameObjectWithTag("ingame_gui").GetComponent<ingame_gui>();		
			
				if(level_no==0 || level_no==-1)
				{
					gui_script.end_the_game(-1);
				}
				else
				{
					gui_script.end_the_game(score);
				}
				}
			}else{
				if(level_no==0 || level_no==-1)
				{
				gui_script.end_the_game(-1);
				}
				else
				{
				gui_script.end_the_game(score);
				}
			}
		
		
		}
		
	}
}
