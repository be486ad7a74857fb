using UnityEngine;

/// <summary>
/// Rate-us prompt: while it is shown the menu and the in-game GUI draw nothing. Rating stops the
/// round-end prompt; quit is offered on the main menu, whose close button opens the panel.
/// </summary>
public class rate_us_panel : MonoBehaviour {

	public static bool is_rate_us=false;
	
	string rate_us_string="https://store.example/apps/details?id=com.example.sniper.deathmoto.hunter";
	
	public Texture2D panel_bg;
	public Rect panel_bgR;
	public GUIStyle rate_btn;
	public Rect rate_btnR;
	public GUIStyle later_btn;
	public Rect later_btnR;
	public GUIStyle quit_btn;
	public Rect quit_btnR;
	
	void OnEnable()
	{
		is_rate_us=true;
	}
	
	void OnDisable()
	{
		is_rate_us=false;
	}
	
	void OnGUI()
	{
		GUI.matrix=Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(Screen.width/1280f,Screen.height/800f,1));
		GUI.DrawTexture(panel_bgR,panel_bg);
		if(GUI.Button(rate_btnR,"",rate_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			Application.OpenURL(rate_us_string);
			PlayerPrefs.SetInt("rate_us_propmt",1);
			gameObject.SetActive(false);
		}
		if(GUI.Button(later_btnR,"",later_btn))
		{
			Camera.main.SendMessage("play_click_sound",SendMessageOptions.DontRequireReceiver);
			gameObject.SetActive(false);
		}
		if(Application.loadedLevel==0 && GUI.Button(quit_btnR,"",quit_btn))
		{
			Application.Quit();
		}
	}
}
