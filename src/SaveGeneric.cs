/*
 * Collects, from inspector flags, the SaveType handlers that should record this object, and caches
 * the components those handlers read. When Start runs, it builds the handler list, calls Setup on
 * each handler and registers the list with GenericSaveController under an ID. Handlers save and
 * restore in the order they are added here. Start reads GenericSaveController.Instance, so the
 * controller must already have run its Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveGeneric : MonoBehaviour {
	
	//pick wich things to save in odredr to only save the nessesary portions
	
	public string UniqueSaveID = string.Empty;
	
	/// <summary>
	/// Chooses the late list, which is restored by LateRestore after the LoadEarly event has fired.
	/// </summary>
	public bool lateRestore = false;
	
	public bool animationSave = false;
	
	public bool ex2dSave = false;
	
	public bool spriteAniSave = false;
	
	public bool rendererSave = false;
	
	public bool colliderSave = false;
	
	public bool lightSave = false;
	
	public bool transformLocalPosSave = false;

	public bool transformRotation = false;
	
	public bool aIFollowNewSave = false;
	
	public bool objectAudioSource = false;
	
	public bool cameraObject = false;
	
	public bool camFollowGeneric = false;
	
	public bool particleSystemSave = false;
	
	
	//should not need to be set only use them to see what is being saved on the instector in games
	public GameObject savedGameObject;
	
	public Animation ani;
	
	public SpriteAnimationTranslator spriteAni;
	
	public SpriteTranslator sprite;
	
	public Renderer rend;
	
	public AIFollowNew aiFollow;
	
	public AngleToTarget angleToTarg;
	
	public CharacterWalkingAnimation characWalkingAni;
	
	public Transform trans;
	
	public Collider col;
	
	public Light lt;
	
	public AudioSource aud;
	
	public Camera cam;
	
	public CameraFollowGeneric camFollow;
	
	public ParticleSystem partSys;
	
	GenericSaveController.RegesteredSaveObject newSaveObj;
	
	void Start () {		
		
		List<SaveType> saveTypes = new List<SaveType>();
		saveTypes.Clear();
		
		savedGameObject = gameObject;
		
		trans = transform;
		
		//generic type
		if(rendererSave){
			rend = renderer;
			saveTypes.Add(new RendererSave());
		}
		
		if(animationSave){
			ani = animation;
			saveTypes.Add(new AniSave());
		}
		
		if(ex2dSave){
			sprite = GetComponent<SpriteTranslator>();
			saveTypes.Add(new SpriteSave());
		}
		
		// Turning on follow saving also turns on the position and rotation flags, so those
		// handlers are added further down, after AiFollowSave.
		if(aIFollowNewSave){
			aiFollow = GetComponent<AIFollowNew>();
			angleToTarg = GetComponent<AngleToTarget>();
			characWalkingAni = GetComponent<CharacterWalkingAnimation>();
			saveTypes.Add(new AiFollowSave());
			transformLocalPosSave = true;
			transformRotation = true;
		}
		
		if(colliderSave){
			// Prefers a BoxCollider when the object has one, and otherwise falls back to the
			// collider property.
			if(GetComponent<BoxCollider>()){
				col = GetComponent<BoxCollider>();
			}else{
				col = collider;
			}
			saveTypes.Add(new ColliderSave());
		}
		
		if(lightSave){	
			lt = light;
			saveTypes.Add(new LightSave());
		}
		
		if(objectAudioSource){
			aud = audio;
			saveTypes.Add(new AudioSave());
		}
		
		if(cameraObject){
			cam = camera;
			saveTypes.Add(new CameraSave());
		}
		
		if(camFollowGeneric){
			camFollow = GetComponent<CameraFollowGeneric>();
			saveTypes.Add(new CamFollowSave());
		}
		
		if(particleSystemSave){
			partSys = particleSystem;
			saveTypes.Add(new PartSysSave());
		}
		
		//Screen space type
		if(transformLocalPosSave){
			saveTypes.Add(new TransformSave());
		}
		
		if(transformRotation){
			saveTypes.Add(new TransformRotationSave());
		}

		if(spriteAniSave){
			spriteAni = GetComponent<SpriteAnimationTranslator>();
			saveTypes.Add(new SpriteAniSave());
		}


		// Setup runs only after every cached component field has been filled.
		foreach(SaveType type in saveTypes){
			type.Setup(this);
		}
		
		// With the object named "Door", the ID is "DoorSaveGeneric"; with UniqueSaveID set to
		// "Door2", it is "Door2SaveGeneric". The controller ignores a duplicate ID.
		string iD = gameObject.name + "SaveGeneric";
		if(UniqueSaveID != string.Empty)
			iD = UniqueSaveID + "SaveGeneric";
		newSaveObj = new GenericSaveController.RegesteredSaveObject(	saveTypes,
				                        						iD,
				                        						gameObject
				                        						);
				                        						
		GenericSaveController.Instance.RegesterGameObjectSave(newSaveObj, lateRestore);

	}
}
