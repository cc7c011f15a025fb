using UnityEngine;
using System.Collections;

//Scrolls a repeating background with iTween: from where it is to its start position plus scrollDistance at speed
//units a second, then back to its start position and again, until Stop. Objects riding on the background
//(ChaseSpawner) move at the same speed.
public class ScrollRepeatingObject : MonoBehaviour 
{
	public float speed = 100f;
	
	//how far it scrolls before it repeats: the length of one repeat of the background (set in editor)
	public Vector3 scrollDistance = new Vector3(-1000f, 0f, 0f);
	
	private Vector3 startPos;
	
	void Awake()
	{
		startPos = transform.position;
	}
	
	public void MoveTo()
	{
		iTween.Stop(gameObject);
		Scroll();
	}
	
	public void Stop()
	{
		iTween.Stop(gameObject);
	}
	
	void Scroll()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", startPos + scrollDistance, "speed", speed, "easetype", iTween.EaseType.linear, "oncomplete", "Repeat"));
	}
	
	//iTween oncomplete
	void Repeat()
	{
		transform.position = startPos;
		Scroll();
	}
}
