/*
 * Runs a hacking minigame: a fire point sweeps up and down, enemies spawn on the right at random
 * intervals, and coloured projectiles are fired across at them. StartArrowsMoving resets layer and
 * health and starts the countdown and sweep, and StartSpawning starts the spawn loop. Each
 * 20-second countdown that ends during play clears the enemies and calls NewLevel, which starts
 * the next one until the layer drops below zero and Success runs. Damage lowers health, and at the
 * last point it runs death, which restarts play. StopSeq is the teardown both paths share.
 */
using UnityEngine;
using System.Collections;

public class ProbeHackMasterCon : MonoBehaviour {

	public Transform fireFromObject;
	public GameObject projectile;
	/// <summary>
	/// Seconds for each leg of the fire point's sweep, down or back up.
	/// </summary>
	private float moveTime = 1f;
	/// <summary>
	/// Counts down from 3 as countdowns finish, and sets the lowest index Spawning may pick from
	/// times.
	/// </summary>
	private int currentLayer = 3;
	/// <summary>
	/// Runs from 10 down to 1; a hit at 1 triggers death instead of lowering it.
	/// </summary>
	private int currentHealth = 10;
	public SpriteTranslator lookingForKey;
	private SpriteTranslator currentLayerStatus;
	private Transform enemiesParent;
	public GameObject[] enemies;
	private SpriteFontTranslator ind;
	private SpriteTranslator changerInd;
	private SpriteTranslator healthInd;
	private SpriteTranslator hit;
	private int probesDestoryed = 0;
	private bool spawning = false;
	private bool pauseSpawning = false;
	public string successSeq = string.Empty;

	//keeping track of pressing buttons
	public Transform[] buttons;
	/// <summary>
	/// Index into buttons, where -1 means none is selected. From -1, left goes to the last button
	/// and right goes to the first.
	/// </summary>
	private int currentTrans = -1;

	private bool movingarrow = false;

	/// <summary>
	/// True while MoveArrows runs, so StopSeq can wait for the last leg to finish.
	/// </summary>
	private bool arrowCurrentlyinMotion = false;
	private bool canFire = true;
	private float[] times = new float[] {1f,1.3f,2f,3f};

	/// <summary>
	/// Keeps a second alertsound from starting while one is still flashing.
	/// </summary>
	private bool hitRunning = false;



	// Update is called once per frame
	void Update () {
		// Update only runs while enabled; StartArrowsMoving turns it on and StopSeq turns it off.
		CycleButtonTarg();
	}

	/// <summary>
	/// Moves the cursor between buttons with the d-pad, wrapping at both ends. With 4 buttons, left
	/// from 0 goes to 3 and right from 3 goes to 0.
	/// </summary>
	void CycleButtonTarg(){

		if(cInput.GetKeyDown("DpadHorzNeg")){
			currentTrans--;
			if(currentTrans <0){
				currentTrans = buttons.Length - 1;
			}
			AO.cursor.DirectlySetWorldScreenPosFromMenuPos(buttons[currentTrans].position);
		}
		if(cInput.GetKeyDown("DpadHorzPos")){
			currentTrans++;
			if(currentTrans > buttons.Length - 1){
				currentTrans = 0;
			}
			AO.cursor.DirectlySetWorldScreenPosFromMenuPos(buttons[currentTrans].position);
		}
	}

	public void DestroyedProbe(){
		probesDestoryed++;
	}

	/// <summary>
	/// Shrinks the layer status bar from width 80 to 1 over 20 seconds. If play is still on at the
	/// end, the screen flashes white, enemies are removed and NewLevel advances the layer. Spawning
	/// then pauses for 2 seconds while the readout blinks and the screen fades back to black.
	/// </summary>
	IEnumerator currentLayerCountdown(){
		if(currentLayerStatus == null){
			currentLayerStatus = transform.Find("currentLayerStatus").GetComponent<SpriteTranslator>();	
		}
		currentLayerStatus.scale = new Vector2(80f,currentLayerStatus.scale.y);
		float timer = 20f;
		currentLayerStatus.ChangeSpriteScaleOverTime(new Vector2(1f,currentLayerStatus.scale.y), timer);
		yield return new WaitForSeconds(timer);
		if(spawning){
			AO.MouseWaitIcon(true);
			transform.Find("screenProbeHack").GetComponent<SpriteTranslator>().color = Color.white;
			foreach(Transform enemy in enemiesParent){ Destroy(enemy.gameObject); }
			NewLevel();
			ind.StartBlinking(.2f);
			pauseSpawning = true;
			yield return null;
			transform.Find("screenProbeHack").GetComponent<SpriteTranslator>().ChangeSpriteColorOverTime(Color.black,1.5f);
			yield return new WaitForSeconds(2f);
			ind.StopBlinking();
			ind.enabled = true;
			pauseSpawning = false;
			AO.MouseWaitIcon(false);
		}
	}

	/// <summary>
	/// Starting at 3, four finished countdowns take the layer to 2, 1, 0 and then -1. That last
	/// step shows the success text and runs Success instead of another countdown.
	/// </summary>
	void NewLevel(){
		currentLayer--;
		if(ind == null){
			ind = transform.Find("readout2Hack").GetComponent<SpriteFontTranslator>();
		}
		switch(currentLayer)
		{
		case 2:
			AO.PlayAudioClip("Sounds/Briberio/PlasmaConLevelBeat");
			ind.text = "Firewalls Remaining: 2 ((-))";
			// Started by name so StopSeq can stop it with the matching string.
			StartCoroutine("currentLayerCountdown");
			
			break;
		case 1:
			AO.PlayAudioClip("Sounds/Briberio/PlasmaConLevelBeat");
			ind.text = "Firewalls Remaining: 1 (-)";
			StartCoroutine("currentLayerCountdown");

			break;
		case 0:
			AO.PlayAudioClip("Sounds/Briberio/plasmaConSuccess");
			ind.text = "Firewalls Remaining: 0 -";
			StartCoroutine("currentLayerCountdown");

			break;
		case -1:
			AO.PlayAudioClip("Sounds/Briberio/plasmaConSuccess");
			ind.text = "Hacking Success";
			StartCoroutine(Success());  
			
			
			break;
		}
	}

	/// <summary>
	/// Waits for the teardown and zoom-out, then starts successSeq. Achievement 1 is set only if no
	/// hit was taken since the last reset.
	/// </summary>
	IEnumerator Success(){
		yield return StartCoroutine(StopSeq());
		GameObject.Find("ScreenParticlesHack").particleSystem.Stop();
		yield return StartCoroutine(GetComponent<ZoomedInteractionToggle>().Off());
		yield return new WaitForSeconds(1f);
		SequenceController.Instance.StartSequence(successSeq);
		if(currentHealth == 10){
			Achievements.Instance.SetAchievement(1);
		}
	}

	/// <summary>
	/// StopSeq is started without waiting, so its pause runs alongside this one. A second after
	/// ProbeHackFail ends, the health bar is restored to full width and play restarts from layer 3.
	/// </summary>
	IEnumerator death() {
		AO.MouseWaitIcon(true);
		StartCoroutine(StopSeq());
		yield return new WaitForSeconds(1f);
		SequenceController.Instance.StartSequence("ProbeHackFail");
		while(SequenceController.Instance.sequenceRunning){ yield return null; }
		yield return new WaitForSeconds(1f);
		healthInd.scale = new Vector2(38f, 2f);
        StartArrowsMoving();
		StartSpawning();
	}

	public void Damage() {
		// Otherwise health drops, for example from 10 to 9, and the bar width is recomputed with
		// AO.TranslateScale over 1–10 and 1–38.
		if(currentHealth <= 1)
		{
			StartCoroutine(death());
			return;
		}
		currentHealth--;
		if(healthInd == null){
			healthInd = transform.Find ("HackEnemyKeyInd").GetComponent<SpriteTranslator>();
		}
		healthInd.scale = new Vector2(AO.TranslateScale(currentHealth, 1,10,1,38), healthInd.scale.y);
		StartCoroutine("alertsound");
	}

	/// <summary>
	/// Resets the layer to 3, the destroyed count to 0 and health to 10, and re-enables Update
	/// before starting the countdown and sweep.
	/// </summary>
	public void StartArrowsMoving(){
        enabled = true;

		currentLayer = 3;
		probesDestoryed = 0;
        currentHealth = 10;

		if(ind == null){
			ind = transform.Find("readout2Hack").GetComponent<SpriteFontTranslator>();
		}
		ind.text = "Firewalls Remaining: 3 (((-)))";
		StartCoroutine("currentLayerCountdown");
		StartCoroutine("MoveArrows");
	}

	/// <summary>
	/// Places the fire point at local (-92, 1) and sweeps it 60 world units down in z and back.
	/// movingarrow is only checked between legs, so after StopSeq clears it, the current leg
	/// finishes before the point returns to its start.
	/// </summary>
	IEnumerator MoveArrows(){
		arrowCurrentlyinMotion = true;
		fireFromObject.localPosition = new Vector3(-92f,1,-0.01f);
		Vector3 origPos = fireFromObject.position;
		Vector3 moveToPos = new Vector3(origPos.x, origPos.y, origPos.z - 60f);
		bool atTop = true;
		movingarrow = true;

		while(movingarrow){
			if(atTop)
			{
				yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fireFromObject,moveToPos,moveTime));
				atTop = false;
				
			}
			else
			{
				yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fireFromObject,origPos,moveTime));
				atTop = true;
			}
		}
		arrowCurrentlyinMotion = false;
		atTop = true;
		fireFromObject.position = origPos;

	}

	public bool _canFire {
		get{return canFire;}
	}

	/// <summary>
	/// Clones the projectile template at its own position and tints it by enemy colour. It tweens
	/// 184 units along x in 1 second at a steady speed and is destroyed after 1 second, when the
	/// tween ends.
	/// </summary>
	public void FireProjectile(ProbeHackEnemy.EnemyColors enemyColor){
		if(!canFire){ return; }
		Vector3 origPos = projectile.transform.position;
		GameObject temp = Instantiate(projectile,origPos,projectile.transform.rotation) as GameObject;
		iTween.MoveTo(temp,iTween.Hash("position",new Vector3(origPos.x+184,origPos.y,origPos.z),"time",1,"easetype","linear"));
		temp.name = "projectile";
		temp.GetComponent<SpriteTranslator>().spriteColor = (Color)ProbeHackEnemy.getEnemyColor(enemyColor);
		Destroy(temp,1);
	}

	/// <summary>
	/// Creates the enemy under the Enemies child at local x 92 with a random height, enables its
	/// collider and passes this controller to SetupEnemy.
	/// </summary>
	private void SpawnEnemy(GameObject type){
		GameObject enem = Instantiate(type) as GameObject;
		if(enemiesParent == null){
			enemiesParent = transform.Find("Enemies");
		}
		enem.transform.parent = enemiesParent;
		enem.collider.enabled = true;
		enem.transform.localPosition = new Vector3(92f,Random.Range(22,-38),-0.1f);
		enem.transform.localEulerAngles = Vector3.zero;
		enem.GetComponent<ProbeHackEnemy> ().SetupEnemy (this);
	}

	public void StartSpawning(){
		StartCoroutine("Spawning");
	}


	IEnumerator Spawning() {
		spawning = true;
		//start to spawing
		while(spawning){
			if(!pauseSpawning){
				// While paused between layers the spawn is skipped, but the delay below still
				// runs.
				SpawnEnemy(enemies[Random.Range(0,enemies.Length)]);
			}
			int spawnLow = currentLayer;
			if(spawnLow < 0)
				spawnLow = 0;
			
			// Unity's integer Random.Range excludes its upper bound and returns the lower one when
			// both are equal. So layer 3 always waits 3 seconds and layer 2 waits 2. Layer 1 waits
			// 1.3 or 2, and layer 0 or below waits 1, 1.3 or 2.
			yield return new WaitForSeconds(times[Random.Range(spawnLow,3)]);
		}
	}
	/// <summary>
	/// Turns the hit overlay on, off, on and off over 0.6 seconds, with a blip at each of the first
	/// three steps.
	/// </summary>
	IEnumerator alertsound(){
		if(hitRunning){ yield break; }

		hitRunning = true;
		if(hit == null){
			hit = transform.Find("screenProbeHit").GetComponent<SpriteTranslator>();
		}
		hit.enabled = true;
		AO.PlayAudioClip("Sounds/blip");
		yield return new WaitForSeconds(0.2f);
		hit.enabled = false;
		AO.PlayAudioClip("Sounds/blip");
		yield return new WaitForSeconds(0.2f);
		hit.enabled = true;
		AO.PlayAudioClip("Sounds/blip");
		yield return new WaitForSeconds(0.2f);
		hit.enabled = false;
		hitRunning = false;
	}


	/// <summary>
	/// Removes all enemies and stops spawning, the sweep loop, Update and the named coroutines,
	/// then clears the button selection. It waits for the sweep's current leg to finish, plus one
	/// more second.
	/// </summary>
	public IEnumerator StopSeq() {
		foreach(Transform enemy in enemiesParent){ Destroy(enemy.gameObject); }
		spawning = false;
		movingarrow = false;
		enabled = false;
        currentTrans = -1;
		StopCoroutine("Spawning");
		StopCoroutine("currentLayerCountdown");
		currentLayerStatus.StopTween();
		while(arrowCurrentlyinMotion){
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		// If play stopped during the pause between layers, the stopped countdown can no longer end
		// that pause, so the readout, spawn pause and wait cursor are restored here.
		if(pauseSpawning){
			ind.StopBlinking();
			ind.enabled = true;
			pauseSpawning = false;
			AO.MouseWaitIcon(false);
		}
	}
}
