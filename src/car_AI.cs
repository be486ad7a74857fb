using UnityEngine;

/// <summary>
/// Drives a biker along its lane to the end that spawner gave it, where it is removed.
/// </summary>
public class car_AI : MonoBehaviour {

	/// <summary>
	/// Set by spawner: true drives toward +x, false toward -x, until x reaches distory_distance.
	/// </summary>
	public bool is_straight;
	public float distory_distance;
	public float speed=10;
	
	void Update()
	{
		Vector3 pos=transform.position;
		pos.x=Mathf.MoveTowards(pos.x,distory_distance,speed*Time.deltaTime);
		transform.position=pos;
		if(pos.x==distory_distance)
		{
			spawner.number_of_traffic--;
			Destroy(gameObject);
		}
	}
}
