/*
 * Runs a level's start screen. Awake freezes time and copies the chosen level from main_menu,
 * Start builds the goal text, and OnGUI shows that text over a dim backdrop until the player taps.
 * The tap runs start_acc_to_level, which sets the gun's bullet limit, turns on the timer object
 * where the mode has one, and passes the kill target to game_status_controller. It then unfreezes
 * time and disables this script. Level -1 and level 0 are the two non-campaign modes, and 1 to 10
 * are campaign levels.
 */
using UnityEngine;

public class game_mode_controller : MonoBehaviour {
	
	
	float rx;
	float ry;
	float native_width = 1280;
	float native_height = 800;
	
	public static bool start_the_game=false;
	
	
	/// <summary>
	/// Kill targets indexed by level number; for level 4 the target is 9.
	/// </summary>
	int[] target_to_destroy= {1,2,3,5,9,11,12,14,16,18,24};
	
	
	public static int level_no=0;
	
	private string[] level_start_des;
	public GameObject time_controller;
	game_status_controller game_status_script;
	
	public Gun current_gun_script;
	
	
	public GUIStyle touch_to_start;
	public Rect touch_to_startR;
	
	public GUIStyle label_style;
	public Rect level_start_des_R;
	
	public Texture2D black_trans_bg;
	public Rect black_trans_bgR=new Rect(0,0,1280,800);
	
	void Awake()
	{
		// Scaled time stays at zero until the start tap, so code that checks timeScale, such as
		// spawner, waits.
		Time.timeScale=0;
		start_the_game=false;
		level_no=main_menu.level_selected;
	}
	
	void Start () 
	{
	   int level_int=level_no;
		// Level -1 has no slot of its own in target_to_destroy, so it borrows index 0 only to
		// build the strings.
		if(level_no==-1)
		{
			level_int=0;
		}
		
		level_start_des=new string[12];
		level_start_des[0]="You have 1:30 mins \n kill maximum bikers";
		// Each campaign line uses the current level's target, not its own index: on level 3 every
		// entry reads "You have to kill 5 Bikers".
		level_start_des[1]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[2]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[3]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[4]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[5]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[6]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[7]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[8]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[9]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";
		level_start_des[10]="You have to kill "+target_to_destroy[level_int].ToString() +" Bikers \n in 1:30 mins";	
		level_start_des[11]="You can only waste 5 Bullets\nKill maximum bikers";
			
	}

	void OnGUI()
	{
		// Scales GUI laid out in 1280x800 coordinates to the screen; on 1920x1200 both factors are
		// 1.5.
		rx=Screen.width/native_width;
		ry=Screen.height/native_height;
		GUI.matrix=Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3 (rx,ry,1));
		
		GUI.DrawTexture(black_trans_bgR,black_trans_bg);
		if(GUI.Button(touch_to_startR,"",touch_to_start))
		{
			start_acc_to_level();	
		}
		
			if(level_no==-1)
			{
				GUI.Label(level_start_des_R,level_start_des[11],label_style);	
			
			}else{
				GUI.Label(level_start_des_R,level_start_des[level_no],label_style);
			}
		
		
	}
	
	public void start_acc_to_level()
	{
		if(level_no==0)
		{
			if(time_controller!=null)
			{
				time_controller.SetActive(true);	
			}
			
			if(current_gun_script!=null)
			{
				current_gun_script.max_bullet_threshold=100;
			}
		}
		if(level_no==-1)
		{
			
			if(current_gun_script!=null)
			{
				current_gun_script.max_bullet_threshold=5;
			}
		}
				if(level_no>0)
		{
			if(time_controller!=null)
			{
				time_controller.SetActive(true);	
			}
			
			if(current_gun_script!=null)
			{
				current_gun_script.max_bullet_threshold=100;
			}
			if(GameObject.FindGameObjectWithTag("game_status")!=null)
			{
				game_status_script=GameObject.FindGameObjectWithTag("game_status").GetComponent<game_status_controller>();
				
				game_status_script.target_to_kill = target_to_destroy[level_no];	
			}
		}
		
		start_the_game = true;
		Time.timeScale=1;
		this.enabled=false;
	}
}
