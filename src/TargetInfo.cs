/*
 * Shows the name of the radar's locked target, updated through RadarControl's ChangedTarget event,
 * and each frame the rounded distance from the player ship to it.
 */
using System;
using UnityEngine;

public class TargetInfo : MonoBehaviour
{
    private exSpriteFont spFont;
    private exSpriteFont distanceFont;
    private Transform targetTrans;
    private Transform playerShip;

	private void Start()
	{
		spFont = GetComponent<exSpriteFont>();
		distanceFont = transform.Find("CurrentTargetDistance").GetComponent<exSpriteFont>();
		playerShip = GameObject.FindGameObjectWithTag("Player").transform;
		RadarControl.Instance.ChangedTarget += UpdateCurrentTarget;
	}

	private void OnDisable()
	{
		RadarControl.Instance.ChangedTarget -= UpdateCurrentTarget;
	}

	private void UpdateCurrentTarget()
	{
		targetTrans = RadarControl.Instance.currentLockedTarget.targetTrans;
		spFont.text = RadarControl.Instance.currentLockedTarget.targetName;
	}

	private void Update()
	{
		// Nothing is drawn until the first target change; a destroyed target stops the updates and
		// leaves the last distance shown.
		if (targetTrans != null)
		{
			float distanceFloat = (float) Math.Round
				((Vector3.Distance(targetTrans.position, playerShip.position)));
			string distanceToObject = distanceFloat.ToString();


			// Long numbers are cut to their first five characters, so 123456 displays as 12345.
			if (distanceToObject.Length > 5)
			{
				distanceToObject = distanceToObject.Substring(0,5);
			}
		    distanceFont.text = "Distance: " + distanceToObject;
		}
	}

}
