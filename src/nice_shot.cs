/*
 * Shows one randomly chosen object from objs, then destroys this object after 1.5 seconds.
 */
using UnityEngine;

public class nice_shot : MonoBehaviour 
{
	public GameObject[] objs;
	// Use this for initialization
	void Awake () 
	{
		int random = Random.Range(0,objs.Length);
		if(objs[random]!=null)
		{
			objs[random].SetActive(true);	
		}
		Destroy(this.gameObject,1.5f);
	}
}
