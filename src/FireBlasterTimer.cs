/*
 * Fires projectiles at a stored target from one of three muzzle points, chosen by the
 * AngleToTarget movement direction. Start loads a default ProbeFire prefab when none is assigned,
 * finds the firePos1, firePosLeft and firePosRight children, and targets AO.player with an empty
 * sequence name. The two-argument SetTarget also attaches a FireBlasterDestroyedSequence to the
 * target and stores the sequence name on it.
 */
using UnityEngine;

public class FireBlasterTimer : MonoBehaviour {
	public GameObject laserprefab;
	private Transform trans;
	private Transform firePos1;
	private Transform firePos3;
	private Transform firePos4;
	private bool _destroyed;
	private bool _fired;
	private GameObject target;
	
	public bool destroyed {
		get {
			return _destroyed;
		}
	}
	
	public bool fired {
		get {
			return _fired;
		}
	}
	
	public void SetDestroyed() {
		this._destroyed = true;
	}
	
	public void SetTarget(GameObject targ) {
		this.target = targ;
	}
	
	public void SetTarget(GameObject targ, string sequence) {
		if (targ.GetComponent<FireBlasterDestroyedSequence>() == null) {
			targ.AddComponent<FireBlasterDestroyedSequence>();
		}
		targ.GetComponent<FireBlasterDestroyedSequence>().SequenceToStart = sequence;
		SetTarget(targ);
	}
	
	void Start () {
		this.trans = transform;
		if (laserprefab == null)
		{
			laserprefab = Resources.Load("PreFabs/UFOInternal/ProbeFire") as GameObject;
		}
		this.firePos1 = this.trans.Find("firePos1").transform;
		this.firePos3 = this.trans.Find("firePosLeft").transform;
		this.firePos4 = this.trans.Find("firePosRight").transform;
		SetTarget(AO.player, string.Empty);
	}
	
	public void FireLaser() {
		// Up and down share firePos1; any other direction string fires nothing.
		switch(GetComponent<AngleToTarget>().movingdir) {
			case "left":
				this.fire(firePos3.position);
				break;
			case "right":
				this.fire(firePos4.position);
				break;
			case "up":
				this.fire(firePos1.position);
				break;
			case "down":
				this.fire(firePos1.position);
				break;
		}
	}
	
	private void fire(Vector3 firePos) {
		// fired stays true after the first shot; ProbeFire.FireProjectile receives the target last
		// given to SetTarget.
		_fired = true;
		GameObject laserobj = Instantiate(laserprefab, firePos, laserprefab.transform.rotation) as GameObject;
		ProbeFire laser = laserobj.GetComponent<ProbeFire>();
		laser.FireProjectile(this.target);
	}
}
