/*
 * The first instance survives scene loads. Any later instance is destroyed in its Awake, because
 * the static flag is already set.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	static bool loaded = false;
	
	void Awake()
	{
		print("**********************************\nDO NOT USE!!!!!*********");
		if(!loaded) 
		{
			DontDestroyOnLoad(gameObject);
			loaded = true;
		}
		else
		{
			Destroy(gameObject);    
		}
	}
}
