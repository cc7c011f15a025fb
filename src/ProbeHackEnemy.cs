/*
 * Drives one target in the probe hacking mini-game. SetupEnemy gives it a random one of three
 * colours and starts it sliding 175 units left. A projectile of the same colour destroys it, tells
 * the master controller and spawns an explosion. If the target finishes its move alive, it damages
 * the master instead and removes itself.
 */
using UnityEngine;
using System.Collections;

public class ProbeHackEnemy : MonoBehaviour {

	private bool dead = false;
	public enum EnemyColors { purple, yellow, blue };

	private ProbeHackMasterCon masterCon;
	private Color32 currentColor;
	private float liveTime = 3;

	//photoshop colors getepicked
	public static Color32 enemyColorPurp = new Color32(220, 169, 237, 255);
	public static Color32 enemyColorYellow = new Color32(254, 254, 51, 255);
	public static Color32 enemyColorBlue = new Color32(119, 254, 254, 255);

	public void Destroyed()
	{
		dead = true;
		StopCoroutine("Move");
		Destroy(gameObject);
	}

	/// <summary>
	/// Maps each enum value to its colour; any other value gets white.
	/// </summary>
	public static Color32 getEnemyColor(EnemyColors enemyCol)
	{
		switch(enemyCol) {
		case EnemyColors.purple:
			return enemyColorPurp;
		case EnemyColors.yellow:
			return enemyColorYellow;
		case EnemyColors.blue:
			return enemyColorBlue;
		default:
			return Color.white;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.name.StartsWith("projectile"))
		{
			// The stored Color32 is converted to Color so it can be compared with the projectile's
			// sprite colour.
			if(col.GetComponent<SpriteTranslator>().spriteColor == (Color)currentColor)
			{
				AO.PlayAudioClip("Sounds/Briberio/collectKey");
				Destroyed();
				masterCon.DestroyedProbe();

				GameObject clkGo = (GameObject)Instantiate(transform.parent.parent.Find("HackEnemyExp").gameObject, transform.position, transform.rotation);
				clkGo.GetComponent<SpriteTranslator>().enabled = true;
				clkGo.GetComponent<SpriteAnimationTranslator>().PlayAnim("probeExp");


			}
			else
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative", 0.5f);
			}

			// The projectile's collider and sprite are switched off whether or not the colour
			// matched, so each projectile is used up by its first hit.
			col.collider.enabled = false;
			col.GetComponent<SpriteTranslator>().enabled = false;

		}
	}

	public void SetupEnemy(ProbeHackMasterCon mastC)
	{
		masterCon = mastC;
		SpriteTranslator spCon = GetComponent<SpriteTranslator>();
		// The int overload's upper bound is exclusive, so rand is 1, 2 or 3 and the white default
		// is not reached.
		int rand = UnityEngine.Random.Range(1, 4);
		switch(rand)
		{
		case 1:
			spCon.spriteColor = enemyColorPurp;
			break;
		case 2:
			spCon.spriteColor = enemyColorYellow;
			break;
		case 3:
			spCon.spriteColor = enemyColorBlue;
			break;
		default:
			spCon.spriteColor = Color.white;
			break;
		}
		currentColor = spCon.spriteColor;
		spCon.enabled = true;

		Move();
	}

	void Move()
	{
		StartCoroutine("MoveEnemy");
	}

	IEnumerator MoveEnemy()
	{
		Vector3 newPos = new Vector3(transform.position.x - 175, transform.position.y, transform.position.z);
		// Both bounds are ints, so this also uses the exclusive int overload and always gives 3
		// seconds.
		liveTime = UnityEngine.Random.Range(3, 4);
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(transform, newPos, liveTime));

		// dead is set by Destroyed, so an enemy that was already hit does not also count as
		// damage.
		if(!dead)
		{
			masterCon.Damage();
			Destroyed();
		}
	}



}
