/*
 * Draws the main menu with immediate-mode GUI and switches screens through four flags: with none
 * set it shows the main screen, otherwise mission selection, level selection, a get-ready screen
 * or settings. Picking a mode or level stores it in the static level_selected, which
 * game_mode_controller reads after scene "1" loads asynchronously. The settings screen updates the
 * mute state in three places at once (its own fields, PlayerPrefs and GameManager1) and then asks
 * every AudioPause in the scene to re-apply it. Escape steps back one screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class main_menu : MonoBehaviour {

	float rx;
	float ry;
	float native_width = 1280;
	float native_height = 800;	
	/// <summary>
	/// -1 is endless, 0 is time mode and 1 to 10 are campaign levels; it is static so the value
	/// carries over the scene change.
	/// </summary>
	public static int level_selected =0;
	
	bool is_mission_selection;
	bool is_level_selection;
	bool before_playing;
	bool is_setting;
	
	/// <summary>
	/// Once true, OnGUI shows only the loading label; it is never reset in this class, so the label
	/// stays until the scene changes.
	/// </summary>
	bool loading_level;
	public Rect main_menu_bgR = new Rect(0,0,1280,800);
	public Rect mission_selection_bgR = new Rect(0,0,1280,800);
	public Rect level_selection_bgR = new Rect(0,0,1280,800);
	GameObject ads_obj;
	/// <summary>
	/// Highest unlocked campaign level, read from PlayerPrefs in Start; levels above it are drawn
	/// as locked.
	/// </summary>
	int levels_unlocked =1;
	
	/// <summary>
	/// Opened with Application.OpenURL by the rate-us button.
	/// </summary>
	string rate_us_string = "https://store.example/apps/details?id=com.example.sniper.deathmoto.hunter";
	string more_games_link="https://store.example/apps/developer?id=Example+Games";
	
	public GUISkin skin;
	
	[Header("*************")]
	
	
	
	[Header ("*************")]
	[Header ("Main_Screen")]
	public Texture2D main_menu_bg;
	public Texture2D title;
	public Rect titleR;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle settings_btn;
	public Rect settings_btnR;
	public GUIStyle rate_us_btn;
	public Rect rate_us_btnR;
	public GUIStyle share_btn;
	public Rect share_btnR;
	public GUIStyle more_games_btn;
	public Rect more_game_btnR;
	public GUIStyle close_btn;
	public Rect close_btnR;
	public GUIStyle leader_board_btn;
	public Rect leader_board_btnR;
	
	[Header ("*************")]
	[Header ("Mission_Selection")]
	[Header ("*************")]
	public Texture2D mission_selection_bg;
	public GUIStyle back_btn;
	public Rect back_btnR;
	public GUIStyle time_mode_btn;
	public Rect time_mode_btnR;
	public GUIStyle endless_mode_btn;
	public Rect endless_mode_btnR;
	public GUIStyle compaign_mode_btn;
	public Rect compaign_mode_btnR;
	
	[Header ("Level_Selection")]
	[Header ("*************")]
	[Header ("*************")]
	public Texture2D level_selection_bg;
	public GUIStyle level_btn;
	public Rect[] level_btnR;
	public GUIStyle level_btn_lock;
	public Rect level_btn_lockR;
	
	
	[Header ("*************")]
	[Header ("*************")]
	[Header ("Equip_ur_self")]
	
	public Texture2D get_ready_bg;
	public Rect get_ready_bgR;
	public GUIStyle inc_clip_size_btn;
	public Rect inc_clip_size_btnR;
	public GUIStyle inc_stability_btn;
	public Rect inc_stability_btnR;
	public GUIStyle inc_damage_btn;
	public Rect inc_damage_btnR;
	
	[Header ("Loading")]
	[Header ("*************")]
	[Header ("*************")]
	public Rect loading_labelR;
	
	[Header ("Settings_Screen")]
	[Header ("*************")]
	[Header ("*************")]
	
	[Header ("Settings_Selection")]
	[Header ("*************")]
	[Header ("*************")]	
	public  Texture2D settings_bg;
	public Rect settings_bgR;
	/// <summary>
	/// Local copies of the mute state, used to decide which way the settings buttons toggle.
	/// </summary>
	private bool isSoundMute;
	private bool isMusicMute;
	public GUIStyle sound_btn;
	public Rect soundR;
	public GUIStyle music_btn;
	public Rect music_btnR;
	public Rect settings_backR;
	
	
	public Share share_script;
	public GameObject advertise_obj;
	public GameObject rate_us_panel_obj;
	
	void Start () 
	{
		// Must run before get_playerprefs_value so that levels_unlocked reads 1 on a first launch
		// rather than 0.
		init_player_prefs();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		rx=Screen.width/native_width;
		ry=Screen.height/native_height;
		// These three rects are overwritten here, so Inspector values for them have no effect.
		settings_bgR=new Rect(231.8f,129.75f,826,537);
		soundR=new Rect(726.25f,315.6f,160,75);
		music_btnR=new Rect(726.25f,469.3f,160,75);
		
		if(PlayerPrefs.GetString("Music")=="yes")
		{
			isMusicMute=true;
			// The button's normal look is swapped for its active or focused state to show whether
			// the channel is muted.
			music_btn.normal=music_btn.active;
		}else{
			isMusicMute=false;
			music_btn.normal=music_btn.focused;
		}
		
		if(PlayerPrefs.GetString("Sound")=="yes"){
			isSoundMute=true;
			sound_btn.normal=sound_btn.active;
		}else{
			isSoundMute=false;
			sound_btn.normal=sound_btn.focused;
		}
		
		get_playerprefs_value();
		
		if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
		{			
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		
		// Runs only after ads_obj has been looked up above.
		show_ads();
	
		}


	void Update () 
	{	
		// Escape backs out one screen: mission selection goes to the main screen, level selection
		// to mission selection, and get-ready to level selection.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(is_mission_selection)
			{
				is_mission_selection=false;
			}
			
			else if(is_level_selection)
			{
				is_level_selection=false;
				is_mission_selection=true;
			}
			else if(before_playing)
			{
				is_level_selection=true;	
				before_playing=false;
			}
		}
	}
	void OnGUI()
	{
		// While the rate-us panel is up, this menu draws nothing and takes no clicks.
		if(rate_us_panel.is_rate_us)
		{
		return;
		}
		rx=Screen.width/native_width;
		ry=Screen.height/native_height;
		GUI.matrix=Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3 (rx,ry,1));
		// The loading label replaces every screen while the async load runs.
		if(loading_level)
		{
			GUI.Label(loading_labelR,"Loading...",skin.customStyles[3]);			
		return;
		}
		// The main screen shows only when no other screen flag is set.
		if(!is_mission_selection && !is_level_selection && !before_playing && !is_setting)
		show_main_menu();
		
		if(is_mission_selection)
		{
			show_mission_selection_screen();			
		}
		if(is_level_selection)
		{
			show_level_selection_screen();			
		}
		if(before_playing)
		{		
			show_get_ready_screen();		
		}
		if(is_setting)
		{
		show_settings_dialogue();
		}
	}

	public void show_main_menu ()
	{	
		GUI.DrawTexture(main_menu_bgR,main_menu_bg);	
		GUI.DrawTexture(titleR,title);	
		// The ad object is kept visible while the main screen shows and is hidden when Play is
		// pressed.
		if(advertise_obj!=null && !advertise_obj.activeSelf)
		{
			advertise_obj.SetActive(true);
		}
		if(GUI.Button(play_btnR,"",play_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_mission_selection=true;
			if(advertise_obj!=null)
			{
				advertise_obj.SetActive(false);			
			}
		}
		if(GUI.Button(settings_btnR,"",settings_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_setting=true;
			
		}
		
		if(GUI.Button(rate_us_btnR,"",rate_us_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			Application.OpenURL(rate_us_string);
		}
		
		if(GUI.Button(share_btnR,"",share_btn))
		{
			share_script.CallToShare();
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			
		}
		
		if(GUI.Button(more_game_btnR,"",more_games_btn))
		{
			Application.OpenURL(more_games_link);
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
		}
		if(GUI.Button(close_btnR,"",close_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			// Close shows the rate-us panel if one is assigned, and quits the app only when none
			// is.
			if(rate_us_panel_obj!=null)
			{
				rate_us_panel_obj.SetActive(true);
			}else{
			Application.Quit();
			}
		}
		
		 if(GUI.Button(leader_board_btnR,"",leader_board_btn))
		 {
			 // ads_obj is only set if a tagged object existed at Start.
			 if(ads_obj!=null)
			 ads_obj.SendMessage("show_leads",SendMessageOptions.DontRequireReceiver);
		 }
		
	}// End of main_menu
	
	public void show_mission_selection_screen()
	{
		GUI.DrawTexture(mission_selection_bgR,mission_selection_bg);	
		
		if(GUI.Button(back_btnR,"",back_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_mission_selection=false;			
		}
		if(GUI.Button(time_mode_btnR,"",time_mode_btn))
		{	
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			// Time mode is level 0 and endless mode is -1, matching the index handling in
			// game_mode_controller.
			level_selected=0;
			
			loading_level=true;
			StartCoroutine(load_level());
			
			
		}
		if(GUI.Button(endless_mode_btnR,"",endless_mode_btn))
		{			
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			level_selected=-1;
			loading_level=true;
			StartCoroutine(load_level());
		}
		if(GUI.Button(compaign_mode_btnR,"",compaign_mode_btn))
		{
		Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_level_selection=true;
			is_mission_selection=false;
		}
	}//end of Mission_Selection
	
	public void show_level_selection_screen()
	{
		GUI.DrawTexture(level_selection_bgR,level_selection_bg);	
		
		if(GUI.Button(back_btnR,"",back_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_level_selection=false;
			is_mission_selection=true;
		}
		// Buttons 1 to 10 index level_btnR directly, so the array needs at least 11 entries and
		// slot 0 is not used here. With levels_unlocked at 3, levels 1 to 3 can be played, and 4
		// to 10 use the lock style and only play the click sound.
		for(int i=1;i<=10;i++)
		{
			if(i<=levels_unlocked)
			{
				if(GUI.Button(level_btnR[i],"",level_btn))
				{
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
					level_selected=i;
				loading_level=true;
					StartCoroutine(load_level());
				}
				// Draws the level number over the button just drawn.
				GUI.Label(level_btnR[i],i.ToString(),skin.customStyles[2]);
			}else{
				if(GUI.Button(level_btnR[i],"",level_btn_lock))
				{
					Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}//end of Level_Selection
	
	public void show_get_ready_screen()
	{
		GUI.DrawTexture(get_ready_bgR,get_ready_bg);	
		if(GUI.Button(back_btnR,"",back_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			is_mission_selection=true;
			before_playing=false;
		}
		if(GUI.Button(inc_clip_size_btnR,"",inc_clip_size_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
		}
		
		if(GUI.Button(inc_damage_btnR,"",inc_damage_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
		}
		if(GUI.Button(inc_stability_btnR,"",inc_stability_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
		}
		
		if(GUI.Button(play_btnR,"",play_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			// Starts the load with whatever level_selected already holds.
			StartCoroutine(load_level());
		}
	}//end of get_ready_screen
	
	public void init_player_prefs()
	{
		// Seeds the unlock count only once; an existing value is never lowered here.
		if(!PlayerPrefs.HasKey("levels_unlocked"))
		{
			PlayerPrefs.SetInt("levels_unlocked",1);
		}
	}
public void get_playerprefs_value()
	{
		levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");
	}
	/// <summary>
	/// Redraws the main background under the settings panel, because the main screen is not drawn
	/// while is_setting is set.
	/// </summary>
	public void show_settings_dialogue()
	{
		
		GUI.DrawTexture(main_menu_bgR,main_menu_bg);	
		
		GUI.DrawTexture(settings_bgR,settings_bg);	
		if(GUI.Button(soundR,"",sound_btn))
		{	
			// The click sound is sent once, inside each branch.
			if(isSoundMute==false)
			{
				Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				sound_btn.normal=sound_btn.active;
				isSoundMute=true;
				// A saved "yes" means muted; AudioPause and GameManager1 read the same key.
				PlayerPrefs.SetString("Sound","yes");
				GameManager1.isSoundMute=true;
				// Pushes the new flag to every AudioPause already in the scene.
				call_for_change_audio();
			}else{
				Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				sound_btn.normal=sound_btn.focused;
				isSoundMute=false;
				PlayerPrefs.SetString("Sound","no");
				GameManager1.isSoundMute=false;
				call_for_change_audio();
				
			}
		}
		
		if(GUI.Button(music_btnR,"",music_btn))
		{
			if(isMusicMute==false)
			{
				Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				music_btn.normal=music_btn.active;
				isMusicMute=true;
				// Same scheme as sound, under the "Music" key.
				PlayerPrefs.SetString("Music","yes");
				GameManager1.isMusicMute=true;
				call_for_change_audio();
			}else{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
				music_btn.normal=music_btn.focused;
				isMusicMute=false;
				PlayerPrefs.SetString("Music","no");
				GameManager1.isMusicMute=false;
				call_for_change_audio();
			}
		}
		
		if(GUI.Button(settings_backR,"",back_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			Camera.main.SendMessage("Click",SendMessageOptions.DontRequireReceiver);
			is_setting=false;
		}
	}
		private void call_for_change_audio()
	{
	        // Collects the active AudioPause components so each can compare its mute state with
	        // the new flags.
	        AudioPause[] audio_pauses=(AudioPause[])GameObject.FindObjectsOfType(typeof(AudioPause));
			
				foreach(AudioPause element in audio_pauses)
				{
				  element.change_in_audio_settings();
				}
			
	
	}
	IEnumerator load_level ()
	{		
		// Loads the scene named "1"; level_selected is already set, so the game scene reads it in
		// Awake.
		AsyncOperation async=Application.LoadLevelAsync("1");
		yield return async;	
	}
	
	public void show_ads()
	{
		// Requests an interstitial from the object carrying the ads_obj tag, if one was found.
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("ShowInterstitial");
		}
	}
}//End of Class
