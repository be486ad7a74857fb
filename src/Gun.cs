using UnityEngine;

/// <summary>
/// The rifle on the object tagged "gun": the zoom step sets the camera's view, and the fire button
/// shoots at the crosshair, the camera's forward direction.
/// </summary>
public class Gun : MonoBehaviour {

	/// <summary>
	/// 0 to 3, stepped by ZoomInOut; Zooming is true above 0.
	/// </summary>
	public static int IndexZoom=0;
	public static bool Zooming=false;
	public float[] zoom_fov={60,40,25,15};
	
	/// <summary>
	/// Set by game_mode_controller: the misses that end the round.
	/// </summary>
	public int max_bullet_threshold=100;
	int bullet_missed=0;
	
	public GUITexture fire_btn;
	public GameObject nice_shot_obj;
	
	GameObject gui_obj;
	GameObject game_status_obj;
	
	void Awake()
	{
		IndexZoom=0;
		Zooming=false;
	}
	
	void Start()
	{
		gui_obj=GameObject.FindGameObjectWithTag("ingame_gui");
		game_status_obj=GameObject.FindGameObjectWithTag("game_status");
	}
	
	void Update()
	{
		Camera.main.fieldOfView=zoom_fov[IndexZoom];
		Zooming=IndexZoom>0;
		
		// Handled like ZoomInOut's buttons: the shot fires on release over the button.
		if(game_mode_controller.start_the_game && fire_btn.HitTest(Input.mousePosition) && Input.GetMouseButtonUp(0))
		{
			shoot();
		}
	}
	
	void shoot()
	{
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit) && hit.collider.GetComponent<car_AI>()!=null)
		{
			spawner.number_of_traffic--;
			Destroy(hit.collider.gameObject);
			game_status_controller.enemies_killed++;
			gui_obj.SendMessage("update_enemies_killed");
			Instantiate(nice_shot_obj);
		}else{
			bullet_missed++;
			gui_obj.SendMessage("update_bullet_missed");
			if(bullet_missed==max_bullet_threshold)
			{
				game_status_obj.SendMessage("end_the_game");
			}
		}
	}
}
