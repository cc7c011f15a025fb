/*
 * Moves a spawned enemy forward in z at a rate scaled by the player ship's acceleration, bouncing
 * it sideways and vertically inside a box, then destroys it past destructZPos. Awake hides the
 * sprite at zero scale. Start grows it and, if enabled, begins a self-rescheduling random weapon
 * timer.
 */
using UnityEngine;

public class SpaceSeqSpawnerAIBase : MonoBehaviour {
	
	private float wantedPos;
	private float currentPos;
	
	private bool triggered;
	
	public bool isSprite = true;	
	public float scaleTime = 3f;
	public float scaleSize = 1f;
	public float speed = 100f;
	public float destructZPos = 10f;
	
	private Transform trans;
	public StearShip ship;
	public SpriteTranslator sprite;
	public bool fireWeapons;
	private ShipWeaponsControl weapons;
	public float fireWeaponsDelayMin = 2f;
	public float fireWeaponsDelayMax = 3f;
		
	public float horzSpeed = 0f;
	public float vertSpeed = 0f;
	
	//Screen Boxing
	public float MaxX;
	public float MinX;
	public float MaxY;
	public float MinY;
	
	public virtual void Awake()
	{		
		trans = GetComponent<Transform>();		
		ship = GameObject.FindGameObjectWithTag("Player").GetComponent<StearShip>();
		
		if(isSprite)
		{
			sprite = trans.Find("sprite").GetComponent<SpriteTranslator>();
			sprite.scale = Vector2.zero;
		}
	}
	
	public virtual void Start()
	{
		if(isSprite)
		{
			sprite.ChangeSpriteScaleOverTime( new Vector2(scaleSize, scaleSize ), scaleTime);
		}
		
		if(fireWeapons)
		{
			weapons = GetComponent<ShipWeaponsControl>();
			
			Invoke("FireWeapons" , Random.Range(fireWeaponsDelayMin , fireWeaponsDelayMax));
		}
	}
	
	public virtual void FireWeapons()
	{
		weapons.FireWeapon(false);
		Invoke("FireWeapons" , Random.Range(fireWeaponsDelayMin , fireWeaponsDelayMax));
	}
	
	void Update ()
	{
		float acceleration = ship.GetAcceleration();
		if(acceleration == 0f)
		{
			// Zero acceleration is treated as 1 so spawns keep moving while the ship is idle.
			acceleration = 1f;	
		}
		wantedPos = trans.position.z + (speed * acceleration);
		currentPos = trans.position.z;
		// Lerping by Time.deltaTime toward position plus speed times acceleration advances z by
		// about speed * acceleration * deltaTime, so 100 at 0.02 s gives 2 units.
		currentPos = Mathf.Lerp(currentPos, wantedPos, Time.deltaTime );
		
		float pos = trans.position.x;
		// Reversal at the max edge needs positive speed, while the min edge always forces speed
		// positive. These speeds are per frame, not per second.
		if(pos >= MaxX && horzSpeed > 0f)
		{
			horzSpeed = -horzSpeed;
		}
		if(pos <= MinX)
		{
			horzSpeed = Mathf.Abs(horzSpeed);
		}
		pos += horzSpeed;
		
		float ypos = trans.position.y;
		if(ypos >= MaxY && vertSpeed > 0f)
		{
			vertSpeed = -vertSpeed;
		}
		if(ypos <= MinY)
		{
			vertSpeed = Mathf.Abs(vertSpeed);
		}
		ypos += vertSpeed;
		
		trans.position = new Vector3( pos, ypos, currentPos);
		
		if(trans.position.z > destructZPos && !triggered) {
			triggered = true;
			DestroyObject();
		}
	}
	
	public virtual void DestroyObject() {
		Destroy (this.gameObject);
	}
}
