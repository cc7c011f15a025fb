/*
 * Places an object against an edge or the centre of the chosen camera's viewport, keeping its y,
 * and re-aligns it on resolution changes once shown. Align subscribes to
 * CameraZoom.ResolutionChange only once, guarded by subscribed, and Hide and OnDestroy
 * unsubscribe. Hide marks the object hidden and pushes it 2000 units out on x and z. After that,
 * ReAlign does nothing until Align is called again.
 */
using UnityEngine;

public class AlignObjectBase : MonoBehaviour {

	private bool _hidden = true;
	public float zPosPadding, xPosPadding;
	public bool alignAtStart;
	private bool subscribed;
	
	public bool hidden { get { return _hidden; }}
	
	public enum VertAlignment{
		None = 0,
		Top = 1,
		Center = 2,
		Bottom = 3
	}
	
	public enum HorzAlignment{
		None = 0,
		Left = 1,
		Center = 2,
		Right = 3
	}
	
	public enum Cam
	{
		Camera2D = 0,
		PointerCam = 1,
	}
	
	public Cam cameraChoice = Cam.PointerCam;
	
	public VertAlignment verticalAlign;

	public HorzAlignment horizontalAlign;

	void Start () {
		if(alignAtStart)
		{
			Align();
		}
	}
	
	public void ReAlign(){	if(!_hidden){
			Align();}
		}
	public void Align(){
		Camera cam;
		switch(cameraChoice)
		{
		case Cam.PointerCam:
			cam = AO.pCam;
			break;
		case Cam.Camera2D:
			cam = AO.camera2d;
			break;
		default:
			cam = AO.pCam;
			break;
		}
		float posX, posZ, posY;
		
		switch(verticalAlign) {
		case VertAlignment.Top:
			// Viewport y is read back as world z, so vertical alignment moves the object on z. The
			// padding pulls it inward from the top edge.
			posZ = cam.ViewportToWorldPoint( new Vector3(0f,1f,0f)).z;
			posZ -=	zPosPadding;
			break;
		case VertAlignment.Bottom:
			posZ = cam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).z;
			posZ += zPosPadding;
			break;
		case VertAlignment.Center:
			posZ = cam.ViewportToWorldPoint( new Vector3(0f,0.5f,0f)).z;
			break;
		// None keeps the object's current coordinate on that axis.
		default:
			posZ = transform.position.z;
			break;
		}
		
		switch(horizontalAlign) {
		case HorzAlignment.Left:
			posX = cam.ViewportToWorldPoint( new Vector3(0f,0f,0f)).x;
			posX += xPosPadding;
			break;
		case HorzAlignment.Right:
			posX = cam.ViewportToWorldPoint( new Vector3(1f,0f,0f)).x;
			posX -=	xPosPadding;
			break;
		case HorzAlignment.Center:
			posX = cam.ViewportToWorldPoint( new Vector3(0.5f,0f,0f)).x;
			break;
		default:
			posX = transform.position.x;
			break;
		}
		// Clearing _hidden here is what lets later resolution changes re-run Align through
		// ReAlign.
		_hidden = false;
		posY = transform.position.y;
		transform.position = new Vector3( posX ,posY , posZ );

		if(!subscribed)
		{
			CameraZoom.ResolutionChange += ReAlign;
			subscribed = true;
		}
	}
	
	public void Hide()
	{
		CameraZoom.ResolutionChange -= ReAlign;
		subscribed = false;
		_hidden = true;
		transform.position += new Vector3(2000f,0f,2000);
	}
	
	/// <summary>
	/// Objects still on the Default tag are retagged pointer when enabled.
	/// </summary>
	void OnEnable() {
		if(tag=="Default")
		{
			tag = "pointer";
		}
	}
	
	public virtual void OnDisable()
	{
		
	}
	
	void OnDestroy() {
		CameraZoom.ResolutionChange -= ReAlign;
		subscribed = false;
	}
}
