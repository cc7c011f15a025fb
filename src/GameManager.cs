using UnityEngine;
using System.Collections;

//Global flags of the level, on the "Control Center" object
public class GameManager : MonoBehaviour 
{
	//inventory or interaction mode is open: input, fast forward and the cursor wait for it
	public bool iMode = false;
	
	//speech goes to the narration box instead of speech bubbles
	public bool narrationMode = false;
	
	//the level is a space flight scene: the adventure framework parts are skipped
	public bool spaceScene = false;
	
	//an overlay menu (computer, zoomed view, dialogue box) is up
	public bool overlayEnabled = false;
	
	private static GameManager instance;
	public static GameManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
	}
}
