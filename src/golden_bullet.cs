using UnityEngine;

/// <summary>
/// While a rocket shot is on, spawner makes no new traffic.
/// </summary>
public class golden_bullet : MonoBehaviour {

	public static bool flag_is_rocket=false;
}
