/*
 * Resets the shared lane layout on each scene load; spawner reads it in Start.
 */
using UnityEngine;

public class global_variables : MonoBehaviour {

	public static float first_lane=560.8f;
	public static float lane_distance=4.5f;
	
	void Awake()
	{
		first_lane=560.8f;
		lane_distance=4.5f;
	}
}
