/*
 * Draws the in-game HUD, pause panel and end-of-game screens with immediate-mode GUI, and keeps
 * the kill, miss, coin and accuracy tallies behind them. Other scripts report progress through
 * update_enemies_killed, update_bullet_missed and end_the_game, and OnGUI reads that state each
 * frame to decide which screen to draw. Pausing and ending both hide the gun and zoom buttons
 * through disable_objects, and end_the_game also records accuracy, unlocks the next level in
 * PlayerPrefs and asks the ads object for an interstitial. The static flags is_game_end and
 * is_game_paused are what OnGUI branches on.
 */
using UnityEngine;

public class ingame_gui : MonoBehaviour {
	
	/// <summary>
	/// Static fields keep their values across scene loads, so Awake clears this flag and
	/// is_game_paused on every load.
	/// </summary>
	static public bool  is_game_end;
	
	/// <summary>
	/// Scale factors from the 1280x800 layout to the real screen; for a 1920x1200 screen both are
	/// 1.5.
	/// </summary>
	float rx;
	float ry;
     float native_width = 1280f;
     float native_height = 800f;
	
	[HideInInspector]
	public  float time_remaining = 0;
	int enemy_killed = 0;
	
	GameObject player;
	GameObject zoom_btns;
	
	int bullet_wasted = 0;
	int total_coins = 0;
	
	/// <summary>
	/// Stays -1 until end_the_game stores the status it was given; OnGUI reads it only once
	/// is_game_end is true.
	/// </summary>
	int game_status_is = -1;
	
	public GUISkin skin;
	
	bool show_bullet_wasted = false;
	
	/// <summary>
	/// Holds a 0 to 1 fraction inside end_the_game and a 0 to 100 percentage afterwards.
	/// </summary>
	float accuracy = 0;
	
	[Header("*************")]
	[Header("Pause")]
	[Header("*************")]
	public GUIStyle pause_btn;
	public Rect pause_btnR;
	
	static public bool is_game_paused = false;
public Texture2D pause_bg;
	public Rect pause_bgR;
	
	public GUIStyle resume_btn;
	public Rect resume_btnR;
	
	public GUIStyle restart_btn;
	public Rect restart_btnR;
	
	public GUIStyle home_btn;
	public Rect home_btnR;
	
	
	[Header("*************")]
	[Header("Game_End Screen")]
	[Header("*************")]
	public Texture2D game_end_bg;
	public Rect game_end_bgR;
	
	public Texture2D game_over_bg;
	public Rect game_over_bgR;
	public Texture2D game_success_bg;
	public Rect game_success_bgR;
	public Texture2D game_fail_bg;
	public Rect game_fail_bgR;
	
	/// <summary>
	/// Index 0 is restart, 1 is home and 2 is rate-us or next; game_over_textR holds kills, misses,
	/// accuracy and coins at indices 0 to 3.
	/// </summary>
	public Rect[] game_final_btnR;
	public Rect[] game_over_textR;
	
	string rate_us_string = "https://play.google.com/store/apps/details?id=com.example.sniperapp";
	
	public GUIStyle rate_us_btn;
	public GUIStyle next_btn;
	
	public Texture2D trans_black_bg;
	Rect trans_black_bgR = new Rect(0,0,1280,800);
	public Rect[] level_fail_btns_R;
	
	[Header("*************")]
	[Header("Main_Game")]
	[Header("*************")]
	public Rect remaining_timeR;
	public Rect enemy_killedR;
	public Texture2D biker_killed_bg;
	public Rect bikder_killed_bgR;
	public Texture2D remain_time_bg;
	public Rect remain_time_bgR;
	public Texture2D coins_bg;
	public Rect coins_bgR;
	public Texture2D bullet_missed_bg;
	public Rect bullet_missed_bgR;
	
	
	void Awake ()
	{
			is_game_end =  false;
			is_game_paused = false;
			
			enemy_killed = 0;
			time_remaining = 0;
			bullet_wasted = 0;
			total_coins = 0;
	}
	
	void Start () 
	{
			// OnGUI recomputes these every frame, so a change in screen size is still followed.
			rx = Screen.width/native_width;
			ry = Screen.height/native_height;
	
			// finding the player
		if(GameObject.FindGameObjectWithTag("gun") != null)
			{
				player = GameObject.FindGameObjectWithTag("gun");
			}
			
		if(GameObject.FindGameObjectWithTag("zoom_btns") != null)
			{
				zoom_btns = GameObject.FindGameObjectWithTag("zoom_btns");
			}
			
			
			// A level_no of -1 turns on the missed-bullet counter in the HUD.
			if(game_mode_controller.level_no == -1)
			{
				show_bullet_wasted = true;
			}
			
			if(GameObject.FindGameObjectWithTag("ads_obj") != null)
			{
				ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
			}
	}
	
	void Update () 
	{}
	
	public GameObject advertise_obj;
	public GameObject rate_us_obj;
	
	void OnGUI()
	{
		// Nothing is drawn while the rate-us panel is up or before the game has started, so this
		// script's buttons can't be clicked at those times.
		if(rate_us_panel.is_rate_us)
		{
			return;
		}
		
		if(!game_mode_controller.start_the_game)
		{
		 	return;	
		}
		
			
		rx = Screen.width/native_width;
		ry = Screen.height/native_height;
		
		// Every Rect in this script is in 1280x800 units, and this matrix stretches them to the
		// screen.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1));
		
		if(!is_game_end && !is_game_paused)
		{	
			// Setting timeScale to 0 freezes scaled-time gameplay, and is_game_paused keeps the
			// HUD hidden until resume.
			if(GUI.Button(pause_btnR,string.Empty,pause_btn))
				{
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
					disable_objects();
					Time.timeScale = 0;
					is_game_paused = true;
					show_ads();
				}
			
			GUI.DrawTexture(coins_bgR,coins_bg);
			GUI.DrawTexture(bikder_killed_bgR,biker_killed_bg);
			GUI.Label(enemy_killedR,enemy_killed.ToString(),skin.customStyles[0]);
			GUI.Label(coins_bgR,total_coins.ToString(),skin.customStyles[4]);
		
		if(show_bullet_wasted)
		{
			GUI.DrawTexture(bullet_missed_bgR,bullet_missed_bg);
			GUI.Label(bullet_missed_bgR, bullet_wasted.ToString(),skin.customStyles[4]);
		}
			
		
		

			if(time_remaining > 0)
			{
			GUI.DrawTexture(remain_time_bgR,remain_time_bg);	
			
			// Splits whole seconds into minutes and seconds; 125.7 becomes "02:05".
			GUI.Label(remaining_timeR, ((int)time_remaining/60).ToString("00") + ":" + ((int)time_remaining%60).ToString("00"),skin.customStyles[1]);
			
			
			}
		}
		
		
		if(is_game_paused)
		{
			GUI.DrawTexture(trans_black_bgR,trans_black_bg);
			
			GUI.DrawTexture(pause_bgR,pause_bg);
			
			
			if(GUI.Button(resume_btnR,string.Empty,resume_btn))
				{
					enable_objects();
					Time.timeScale = 1;
					is_game_paused = false;
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				}
		
			if(GUI.Button(restart_btnR,string.Empty,restart_btn))
				{
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
					Time.timeScale = 1;
					// Time.timeScale is global and survives a scene load, so it is set back to 1
					// first or the reloaded level would start frozen.
					Application.LoadLevel(Application.loadedLevel);
				}
		
			if(GUI.Button(home_btnR,string.Empty,home_btn))
				{
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
					Time.timeScale = 1;
					Application.LoadLevel(0);
				}
				
		}
		
		
		if(is_game_end)
		{
				GUI.DrawTexture(trans_black_bgR,trans_black_bg);
				
				
				// -1 draws the full results screen with rate-us, 0 draws only the fail screen, and
				// any other status draws the passed screen.
				if(game_status_is == -1)
				{
						GUI.DrawTexture(game_over_bgR,game_over_bg);	
				
						GUI.Label(game_over_textR[0],enemy_killed.ToString(),skin.customStyles[5]);
						GUI.Label(game_over_textR[1],bullet_wasted.ToString(),skin.customStyles[5]);
						// The "000" format pads to three digits, so 80 shows as "080%".
						GUI.Label(game_over_textR[2],accuracy.ToString("000") + "%",skin.customStyles[5]);
						GUI.Label(game_over_textR[3],total_coins.ToString(),skin.customStyles[6]);
						
						if(GUI.Button(game_final_btnR[2],string.Empty,rate_us_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Application.OpenURL(rate_us_string);
						}
						
						if(GUI.Button(game_final_btnR[0],string.Empty,restart_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(Application.loadedLevel);
						}
						
						if(GUI.Button(game_final_btnR[1],string.Empty,home_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(0);
						}
				}
				// level failed
				else if(game_status_is == 0)
				{
						
						print("level_failed");
						
						GUI.DrawTexture(game_fail_bgR,game_fail_bg);	
						
						if(GUI.Button(level_fail_btns_R[0],string.Empty,restart_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(Application.loadedLevel);
						}
						
						if(GUI.Button(level_fail_btns_R[1],string.Empty,home_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(0);
						}
				

				
				}
				else
				{
						print("level_passed");
						GUI.DrawTexture(game_success_bgR,game_success_bg);	
				
						GUI.Label(game_over_textR[0],enemy_killed.ToString(),skin.customStyles[5]);
						GUI.Label(game_over_textR[1],bullet_wasted.ToString(),skin.customStyles[5]);
						GUI.Label(game_over_textR[2],accuracy.ToString("000") + "%",skin.customStyles[5]);
						GUI.Label(game_over_textR[3],total_coins.ToString(),skin.customStyles[6]);
						
						// Level 10 is the last one, so its passed screen has no next button.
						if(game_mode_controller.level_no < 10 && GUI.Button(game_final_btnR[2],string.Empty,next_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							game_mode_controller.level_no++;
							main_menu.level_selected = game_mode_controller.level_no;
							Application.LoadLevel(Application.loadedLevel);
						}
						
						
						if(GUI.Button(game_final_btnR[0],string.Empty,restart_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(Application.loadedLevel);
						}
						
						if(GUI.Button(game_final_btnR[1],string.Empty,home_btn))
						{
							Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
							Time.timeScale = 1;
							Application.LoadLevel(0);
						}
				}
				

		
		}
	}
	
	/// <summary>
	/// Only the first call has any effect, so a later call can't change the shown result or unlock
	/// a second level.
	/// </summary>
	public void end_the_game(int status) // -1 for game over, 0 for level failed, 1 for level passed
	{
		if(is_game_end == false)
		{
				is_game_end = true;
				disable_objects();
				game_status_is = status;
				
				
				
				// calculating score
				float total_bullets = enemy_killed + bullet_wasted;
				// total_bullets is a float, so the division isn't truncated; 8 kills and 2 misses
				// give 0.8, later 80.
				accuracy = total_bullets > 0 ? enemy_killed/total_bullets : 0;
				check_for_highest_killed();
				accuracy = accuracy * 100;

			if(status >= 1)
			{
				// Unlocks at most one level, and only when the finished level is at or past the
				// stored count; a stored 3 and level 3 give 4.
				int levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
				if(game_mode_controller.level_no >= levels_unlocked)
				{
					levels_unlocked++;
					PlayerPrefs.SetInt("levels_unlocked",levels_unlocked);
				}
			}
			
			if(advertise_obj != null)
			{
				advertise_obj.SetActive(true);
			}
			
			// Runs the rate-prompt check 0.3 seconds later instead of at once.
			Invoke("check_for_rate_prompt",0.3f);


			
			show_ads();
		
		}
	}
GameObject ads_obj;

	/// <summary>
	/// Sends the kill count to the ads object for score submission when it equals or beats the
	/// stored h_killed value, which defaults to 0.
	/// </summary>
	public void check_for_highest_killed()
	{
		if(PlayerPrefs.GetInt("h_killed",0) <= enemy_killed && ads_obj != null)
		{
			
			ads_obj.SendMessage("submit_scores",enemy_killed,SendMessageOptions.DontRequireReceiver);
		}
	}


	/// <summary>
	/// Each object is checked for null because Start only finds them when a matching tag exists in
	/// the scene.
	/// </summary>
	public void disable_objects() 
	{
			if(player!= null)
				{
					player.SetActive(false);
				}
			if(zoom_btns != null)
				{
					zoom_btns.SetActive(false);
				}
	}
	
	public void enable_objects()
	{
			if(player!= null)
				{
					player.SetActive(true);
				}
			if(zoom_btns != null)
				{
					zoom_btns.SetActive(true);
				}
	}

	// functions to caculate the game accuracy and coins
	public void update_enemies_killed()
	{
		// The kill count is copied from game_status_controller rather than counted here, so it
		// always matches that script.
		enemy_killed = game_status_controller.enemies_killed;
		update_coins();
		
	}
	
	public void update_bullet_missed()
	{
		bullet_wasted = bullet_wasted + 1;
		update_coins();
	}
	
	public void update_coins()
	{
		// Each kill is worth 5 and each miss costs 1, floored at 0; 4 kills and 3 misses give 17,
		// while 0 kills and 3 misses give 0.
		total_coins = enemy_killed * 5  + bullet_wasted * -1; 
		if(total_coins < 0)
		{
			total_coins = 0;
		}
	}

	/// <summary>
	/// The key is created with 0 on first use, and the rate-us panel is shown whenever the stored
	/// value is 0.
	/// </summary>
	public void check_for_rate_prompt()
	{
			if(!PlayerPrefs.HasKey("rate_us_propmt"))
			{
					PlayerPrefs.SetInt("rate_us_propmt", 0);
			}
			
			if(PlayerPrefs.GetInt("rate_us_propmt") == 0  && rate_us_obj != null)
			{
				rate_us_obj.SetActive(true);	
			}

			
	}
	
	
	/// <summary>
	/// Called both when pausing and when the game ends, and does nothing if no ads_obj was found in
	/// Start.
	/// </summary>
	public void show_ads()
	{
		// Without DontRequireReceiver, Unity logs an error if nothing on ads_obj handles
		// ShowInterstitial.
		if(ads_obj != null)
		ads_obj.SendMessage("ShowInterstitial");
	}
}
