using UnityEngine;
using System.Collections;

//Scrolls a background sprite toward (MoveToX, MoveToZ) at speed units a second; when it gets there it is put back
//at (ResetX, ResetZ) and scrolls again, until StopMove. Its height (y) is kept.
public class SpriteRecycle : MonoBehaviour 
{
	public float MoveToX;
	public float MoveToZ;
	public float ResetX;
	public float ResetZ;
	public int speed = 10;
	
	public void StartMove()
	{
		StopCoroutine("Recycle");
		StartCoroutine("Recycle");
	}
	
	public void StopMove()
	{
		StopCoroutine("Recycle");
	}
	
	IEnumerator Recycle()
	{
		while (true)
		{
			Vector3 endPos = new Vector3(MoveToX, transform.position.y, MoveToZ);
			transform.position = Vector3.MoveTowards(transform.position, endPos, speed * Time.deltaTime);
			if (transform.position == endPos)
			{
				transform.position = new Vector3(ResetX, transform.position.y, ResetZ);
			}
			yield return null;
		}
	}
}
