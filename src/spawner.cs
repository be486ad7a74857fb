/*
 * Spawns enemy vehicles on two lanes in frame-counted bursts, and skips frames while time is
 * frozen or a rocket shot is active. Lane 1 vehicles start at straight_limit and lane 0 vehicles
 * at other_straight_limit, facing opposite ways, and assign_limits tells each car_AI the distance
 * to go.
 */
using UnityEngine;

public class spawner : MonoBehaviour {

	public GameObject[] enemy_cars;
	public static  int number_of_traffic=0;
	
	public float straight_limit=480;
	public float other_straight_limit=285;
	int total_cars=0;
	int counter=0;
	int counter_create_time=40;
	
	int max_lanes=2;
	int max_number_of_traffic=15;
	
	int obj_to_make=0;
	int rand_lane=0;
	float lane_start_dis=0;
	float lane_distance=0;
	int delay=0;
	void Start()
	{
		number_of_traffic=0;
		total_cars=enemy_cars.Length;
		lane_start_dis=global_variables.first_lane;
		lane_distance=global_variables.lane_distance;
		
		
	}
	
	void Update () 
	{	
		if(Time.timeScale==0)
		{
		return;
		}
		if(golden_bullet.flag_is_rocket)
		{
		return;
		}
		counter++;
		// After 41 counted frames, picks a lane and a spawn count, each 0 or 1 because
		// Random.Range excludes its upper bound.
		if(counter>counter_create_time)
		{
		counter=0;
			rand_lane = Random.Range(0,max_lanes);
			obj_to_make = Random.Range(0,max_lanes);
		}
		
		if(obj_to_make>0)
		{
			delay++;
				if(delay>=5)
				{
					int rand = Random.Range(0,total_cars);
					// Spawning is allowed while the count is at most 15, so up to 16 can be
					// counted; a skipped spawn still uses up obj_to_make.
					if(number_of_traffic<=max_number_of_traffic)
					{	
					if(rand_lane>=max_lanes/2)
					{
						// Z is 560.8 for lane 0 and 565.3 for lane 1.
						GameObject s	= Instantiate(enemy_cars[rand],new Vector3(straight_limit,10.6f,lane_start_dis + rand_lane * lane_distance),Quaternion.identity) as GameObject;
						s.transform.eulerAngles=new Vector3(0,-90,0);
						number_of_traffic++;
						assign_limits(1,s);
					}else{
					
						GameObject s	= Instantiate(enemy_cars[rand],new Vector3(other_straight_limit,10.6f,lane_start_dis + rand_lane * lane_distance),Quaternion.identity) as GameObject;
						s.transform.eulerAngles=new Vector3(0,90,0);
						number_of_traffic++;
						assign_limits(0,s);
					}
					}
					rand_lane++;
					if(rand_lane>max_lanes-1)
					{
						rand_lane=0;
					}
					obj_to_make--;
					delay=0;
				}		
		}
	}

public void assign_limits(int number, GameObject obj)
{
	car_AI script = obj.GetComponent<car_AI>();
	
	if(number ==0)
	{
		script.is_straight=true;
		script.distory_distance=straight_limit;
	}else{
		script.is_straight=false;
		script.distory_distance=other_straight_limit;
	}
}

}
