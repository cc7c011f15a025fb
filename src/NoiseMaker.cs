/*
 * Turns taps and vertical drags on five sound spheres into audio, particle bursts and pitch
 * changes, and uses a shared counter to limit how much plays at once. Gesture events subscribed in
 * OnEnable reach OnMultiTap and the drag handlers, which raycast from the Pointer camera. Sphere
 * taps and drag starts play that sphere's clip and spawn a particle clone, and destroyclone frees
 * the counter slot later. Reaching 15 starts toomany, which flashes an overload message and resets
 * the counter. Dragging moves a sphere up or down and maps its height to pitch.
 */
using UnityEngine;
using System.Collections;

public class NoiseMaker : MonoBehaviour {
	
	public ParticleSystem Indicator;
	public Transform sphere;
	public Transform sphere1;
	public Transform sphere2;
	public Transform sphere3;
	public Transform sphere4;
	/// <summary>
	/// Load counter: each sphere sound adds 1, which destroyclone takes back 2 seconds later. A
	/// playAll tap adds 5 that is never taken back, and toomany sets it to 0. New sounds play only
	/// while it is below 15.
	/// </summary>
	public int counter;
	
	private Camera cam;
	
	public ParticleSystem clone;
	private exSpriteFont NoiseMakerLogo;
	
	public float pitch;
	private exSpriteFont pitchnum;
	
	public AudioClip aud1;
	public AudioClip aud2;
	public AudioClip aud3;
	public AudioClip aud4;
	public AudioClip aud5;
	
	private Vector3 tempnum;
	/// <summary>
	/// True only while a drag that began on a sphere is in progress, so OnDragging ignores drags
	/// that started elsewhere.
	/// </summary>
	private bool draggringobj = false;
	private GameObject obj;
	
	void Start(){
		cam = GameObject.Find("Pointer").camera;
		NoiseMakerLogo = GameObject.Find("NoiseMakerLogo").GetComponent<exSpriteFont>();
		pitchnum = GameObject.Find("pitchnumber").GetComponent<exSpriteFont>();
	}
	
	void OnEnable() {
		Gesture.onMultiTapE += OnMultiTap;
		Gesture.onDraggingStartE += OnDraggingStart;
		Gesture.onDraggingE += OnDragging;
		Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	void OnDisable() {
		Gesture.onMultiTapE -= OnMultiTap;
		Gesture.onDraggingStartE -= OnDraggingStart;
		Gesture.onDraggingE -= OnDragging;
		Gesture.onDraggingEndE -= OnDraggingEnd;
	}
	
	private void OnMultiTap(Tap tap) {
		Ray ray = cam.ScreenPointToRay(tap.pos);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, float.PositiveInfinity)) {
			// CheckEvents is called only for the playAll object; when GameTron has an event for
			// it, that sequence starts and the chord is skipped.
			if(hit.transform.gameObject.name == "playAll" && !GameTronEvents.Instance.CheckEvents("playAll")){
				// Example: from 10 the chord raises counter to 15, which starts toomany just
				// below; at 15 nothing plays.
				if(counter<15){counter+=5;
					sphere.gameObject.audio.PlayOneShot(aud1);
					sphere1.gameObject.audio.PlayOneShot(aud2);
					sphere2.gameObject.audio.PlayOneShot(aud3);
					sphere3.gameObject.audio.PlayOneShot(aud4);
					sphere4.gameObject.audio.PlayOneShot(aud5);
				}
				if(counter>=15){
					StartCoroutine(toomany());
				}
			}
			// Repeats the steps of playsound for a tapped sphere; each tap made while the counter
			// is at or above 15 starts another toomany run.
			if(hit.transform.gameObject.tag == "gameTronNoiseSphere"){
				obj = hit.transform.gameObject;
				pitchnum.text = obj.audio.pitch.ToString("f2");
				if(counter<15){counter++;
					clone = Instantiate(Indicator, hit.transform.position, hit.transform.rotation) as ParticleSystem;
					clone.transform.parent = hit.transform;
					clone.startColor = GetRandomColor();
					clone.Emit(30);
					
					if(obj.name == "Sphere"){
						sphere.gameObject.audio.PlayOneShot(aud1);
					}
					if(obj.name == "Sphere1"){
						sphere1.gameObject.audio.PlayOneShot(aud2);
					}
					if(obj.name == "Sphere2"){
						sphere2.gameObject.audio.PlayOneShot(aud3);
					}
					if(obj.name == "Sphere3"){
						sphere3.gameObject.audio.PlayOneShot(aud4);
					}
					if(obj.name == "Sphere4"){
						sphere4.gameObject.audio.PlayOneShot(aud5);
					}
					StartCoroutine(destroyclone());
				}
				
				if(counter>=15){
					StartCoroutine(toomany());
				}
			}
		}
	}
	
	/// <summary>
	/// Plays all five clips without changing the counter or spawning particles.
	/// </summary>
	public void playall(){
		sphere.gameObject.audio.PlayOneShot(aud1);
		sphere1.gameObject.audio.PlayOneShot(aud2);
		sphere2.gameObject.audio.PlayOneShot(aud3);
		sphere3.gameObject.audio.PlayOneShot(aud4);
		sphere4.gameObject.audio.PlayOneShot(aud5);
	}
	
	public void stopaudio(){
		sphere.gameObject.audio.Stop();
		sphere1.gameObject.audio.Stop();
		sphere2.gameObject.audio.Stop();
		sphere3.gameObject.audio.Stop();
		sphere4.gameObject.audio.Stop();
	}
	
	public void changevolume(float volume){
		sphere.gameObject.audio.volume = volume;
		sphere1.gameObject.audio.volume = volume;
		sphere2.gameObject.audio.volume = volume;
		sphere3.gameObject.audio.volume = volume;
		sphere4.gameObject.audio.volume = volume;
	}
	
	public IEnumerator destroyclone(){
		// Destroy is scheduled at once, while clone still refers to the burst just spawned, so
		// later spawns don't change which one goes; the counter slot is freed after the same 2
		// seconds.
		Destroy(clone.transform.gameObject, 2f);
		yield return new WaitForSeconds(2f);
		counter--;
	}
	
	public IEnumerator toomany(){
		// Flashes the message three times over 5 seconds (1 + 0.5 + 1 + 0.5 + 1 + 1) before
		// restoring the title and clearing the counter.
		NoiseMakerLogo.text = "OVERLOAD!!";
		yield return new WaitForSeconds(1f);
		NoiseMakerLogo.text = "_";
		yield return new WaitForSeconds(0.5f);
		NoiseMakerLogo.text = "OVERLOAD!!";
		yield return new WaitForSeconds(1f);
		NoiseMakerLogo.text = "_";
		yield return new WaitForSeconds(0.5f);
		NoiseMakerLogo.text = "OVERLOAD!!";
		yield return new WaitForSeconds(1f);
		NoiseMakerLogo.text = "_";
		yield return new WaitForSeconds(1f);
		NoiseMakerLogo.text = "- Noise Maker -";
		counter = 0;
	}
	
	private Color GetRandomColor() {
		Color color = new Color(Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f));
		return color;
	}
	
	/// <summary>
	/// Runs from drag start. The clip is picked by the object's name, Sphere through Sphere4
	/// mapping to aud1 through aud5, and any other name still spawns the burst and counts without
	/// sound.
	/// </summary>
	private void playsound(RaycastHit hit){
		obj = hit.transform.gameObject;
		pitchnum.text = obj.audio.pitch.ToString("f2");
		if(counter<15){
			counter++;
			clone = Instantiate(Indicator, hit.transform.position, hit.transform.rotation) as ParticleSystem;
			clone.transform.parent = hit.transform;
			clone.startColor = GetRandomColor();
			clone.Emit(30);
			
			if(obj.name == "Sphere"){
				sphere.gameObject.audio.PlayOneShot(aud1);
			}
			if(obj.name == "Sphere1"){
				sphere1.gameObject.audio.PlayOneShot(aud2);
			}
			if(obj.name == "Sphere2"){
				sphere2.gameObject.audio.PlayOneShot(aud3);
			}
			if(obj.name == "Sphere3"){
				sphere3.gameObject.audio.PlayOneShot(aud4);
			}
			if(obj.name == "Sphere4"){
				sphere4.gameObject.audio.PlayOneShot(aud5);
			}
			StartCoroutine(destroyclone());
		}
		
		if(counter>=15){
			StartCoroutine(toomany());
		}
	}
	
	private void OnDraggingStart(DragInfo dragInfo) {
		Ray ray = cam.ScreenPointToRay(dragInfo.pos);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, float.PositiveInfinity)) {
			if(hit.transform.gameObject.tag == "gameTronNoiseSphere"){
				obj = hit.transform.gameObject;
				tempnum = cam.WorldToScreenPoint(obj.transform.position);
				draggringobj = true;
				Obj1ToCursor(dragInfo);
				playsound(hit);
			}
		}
	}
	
	private void OnDragging(DragInfo dragInfo) {
		if(draggringobj == true){
			Obj1ToCursor(dragInfo);
		}
	}
	
	private void OnDraggingEnd(DragInfo dragInfo) {
		draggringobj = false;
	}
	
	private void Obj1ToCursor(DragInfo dragInfo){
		// Keeps the screen x and depth stored at drag start and takes only the finger's y, so the
		// sphere moves vertically.
		obj.transform.position = cam.ScreenToWorldPoint(new Vector3(tempnum.x, dragInfo.pos.y, tempnum.z));
		// Clamps local height to -20..40, the range the pitch formula expects.
		if(obj.transform.localPosition.y>40){
			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, 40, obj.transform.localPosition.z);
		}
		if(obj.transform.localPosition.y<-20){
			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, -20, obj.transform.localPosition.z);
		}
		
		float num = obj.transform.localPosition.y;
		// Maps height -20..40 linearly to pitch 0..3; at y = 10, (10 + 20) / 60 * 3 = 1.5.
		pitch = ((num - -20)/(60))*3;
		
		obj.audio.pitch = pitch;
		pitchnum.text = pitch.ToString("f2");
	}
}
