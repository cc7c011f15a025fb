/*
 * Runs a ship navigation console: Start parses the XML TextAsset, and each nav button looks up its
 * navsystem entry, stores it in a targetident and types its right and bottom lines letter by
 * letter into two sprite-font labels, ending with a blinking underscore. A sensor sweep plays an
 * animation, particle noise and a looping sound, and can step through the XML target entries,
 * lighting each one's sensor blip. Engage either runs the built-in engine check or sends the
 * stored func string as a message to BriberioFunctions. The typing, cursor and blip coroutines
 * stop when the readoutgen counter changes, and planetreadouton bumps it. The red alert flag is
 * saved and restored through SaveSystemV1 events.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class ComputerSystem : MonoBehaviour {
	
	/// <summary>
	/// Parsed only in Start, so root is null until Start has run and every XPath query depends on
	/// it.
	/// </summary>
	public TextAsset xmlfile;
	private XmlNodeList nodeList; 
	private XmlNode root;
	private XmlDocument doc = new XmlDocument();
	
	private string textright;
	private string textbottom;
	
	private float letterPause = 0.1f;
	private bool sweepsoundstatus = false;
	private bool breaktext;
	/// <summary>
	/// Generation counter: each readout coroutine copies it when it starts and stops once the field
	/// no longer matches that copy.
	/// </summary>
	private int readoutgen = 0;
	/// <summary>
	/// Shared by the TypeText cursor loop and blipsound; clearing it ends both.
	/// </summary>
	private bool blink = true;
	
	public AudioClip blip;	
	public AudioClip blip2;	
	public AudioClip blip3;	
	public AudioClip shipmalfunction;
	public AudioClip sensorsweepsound;
	
	private bool sensorstriggered = false;
	
	public AudioClip redalertsound;
	private bool redalerton = false;
	/// <summary>
	/// Each Redalert(true) takes a new number, so any earlier alarm loop sees a mismatch and exits.
	/// </summary>
	private int redalertgen = 0;
	
	private string plotcourseName;
	private bool courseplotted = false;
	
	/// <summary>
	/// Case picked on the last blip, so blipsound never repeats a case twice in a row; -1 leaves
	/// the first pick unrestricted.
	/// </summary>
	private int oldRandomNum = -1;
	
	private string temptargname;
	private targetident currenttarget;
	
	
	void OnEnable()
	{
		// Subscribing only while enabled means a disabled console takes no part in saves or loads.
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
	}
	
	// Use this for initialization
	void Start () {
		doc.Load(new System.IO.StringReader(xmlfile.text));
    	root = doc.DocumentElement;
		// Both sprites are found by name and used by planetreadouton, so readouts must not be
		// toggled before Start.
		sp = GameObject.Find("PlanetDisplay").GetComponent<SpriteTranslator>();
		planetcircles = GameObject.Find("PlanetCircles").GetComponent<SpriteTranslator>();
		currenttarget = new targetident();
	}
	
	/// <summary>
	/// Starts the coroutine with iconsout true, so the GameManager overlay is switched off at the
	/// end.
	/// </summary>
	public void Powerofffunc () {
		StartCoroutine(Powerofffunc(true));
	}
	
	
	public IEnumerator Powerofffunc (bool iconsout) {
		courseplotted = false;
		yield return StartCoroutine(Transition());
		AO.MouseWaitIcon(true);
	
		GameObject nav = GameObject.Find("NavBak");
		// Speed -1 with time set to the clip length plays the open animation backwards from its
		// last frame, closing the panel in the same length of time.
		nav.animation["NavsystemOnOffSize85"].speed = -1;
        nav.animation["NavsystemOnOffSize85"].time = nav.animation["NavsystemOnOffSize85"].length;
        nav.animation.Play ("NavsystemOnOffSize85");
		yield return new WaitForSeconds(nav.animation["NavsystemOnOffSize85"].length);
		if (iconsout)
		{
			GameManager.Instance.overlayEnabled = false;
		}
		AO.MouseWaitIcon(false);
	}
	
	public IEnumerator Transition () {
		blip2play();
		sweepon(false);	
		planetreadouton(false);
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1.0f);
		AO.MouseWaitIcon(false);
		AO.cursor.CursorPointerMode(true);
		
		
	}
	public void navbutton (string button) {
		// A sensor target label still showing is cleared first, so the nav readout replaces it.
		if(senstarg){
			sweepon(false);
			SensorTargetOnOff(false, "none");
		}
    	// Only the first navsystem entry whose name matches the button is read.
    	nodeList = root.SelectNodes("//navsystem[@name='"+button+"']");
		plotcourseName = nodeList[0].Attributes["realname"].Value;
		// The "func" attribute is stored as the target's function; "none" sends Engage down the
		// built-in navengage path, anything else is sent as a message name to BriberioFunctions.
		var outvariable = nodeList[0].Attributes["func"].Value;
		courseplotted = true;
		// Bumping readoutgen here stops any older typing, and textright and textbottom are emptied
		// before the new lines are appended.
		planetreadouton(true);
		nodeList = root.SelectNodes("//navsystem[@name='"+button+"']/rightdescription/line");
		int i = 0;
		for (i = 0; i < nodeList.Count; i++)
		{
			// Lines are joined with a trailing newline each, so lines "A" and "B" give "A\nB\n".
			textright = textright + nodeList[i].InnerText + "\n";
		}
		nodeList = root.SelectNodes("//navsystem[@name='"+button+"']/bottom/line");
		for (i = 0; i < nodeList.Count; i++)
		{
			textbottom = textbottom + nodeList[i].InnerText + "\n";
		}
		// Stored before typing starts so Engagefunc can later read the func string.
		currenttarget.SetTargetIdent(textright, textbottom, plotcourseName, button, outvariable);
		// Both labels type in parallel and share one generation value, so a single planetreadouton
		// call stops both.
		StartCoroutine(TypeText(textright, "planetdescriptive"));
		StartCoroutine(TypeText(textbottom, "addplanetdescriptive"));
	}
	
	IEnumerator TypeText (string text, string obj) {
		breaktext = false;
		int gen = readoutgen;
		GameObject tempobj = GameObject.Find(obj);
		tempobj.GetComponent<exSpriteFont>().text = string.Empty;
		
		// One letterPause (0.1 s) per character, so a 40-character text takes about 4 seconds.
		foreach (char letter in text.ToCharArray()) {
			if(breaktext == true || gen != readoutgen){
				break;
			}
			else{
				tempobj.GetComponent<exSpriteFont>().text += letter;
				yield return new WaitForSeconds(letterPause); // wait until next character
			}
		}
		if(breaktext == false && gen == readoutgen){
			// The final character, usually the trailing newline, is removed before the underscore
			// cursor starts blinking every 0.5 s.
			tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Remove(tempobj.GetComponent<exSpriteFont>().text.Length - 1, 1);
			blink = true;
			while(blink == true && gen == readoutgen){
				tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Insert(tempobj.GetComponent<exSpriteFont>().text.Length, "_");
				yield return new WaitForSeconds(0.5f);
				// Checked between adding and removing the underscore so a stopped readout does not
				// strip a character from newer text.
				if(gen != readoutgen) { break; }
				tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Remove(tempobj.GetComponent<exSpriteFont>().text.Length - 1, 1);
				yield return new WaitForSeconds(0.5f);
			}
		}
		
	}
	
	public void blip2play () {
		AudioSource.PlayClipAtPoint(blip2, transform.position, 0.35f);
	}
	
	private float randomnum;
	
	IEnumerator blipsound () {
		int gen = readoutgen;
		while(blink == true && gen == readoutgen) {
			
			var randomNumber = Random.Range(0,7);
			// Redrawn until it differs from the previous case.
			while(randomNumber == oldRandomNum){ randomNumber = Random.Range(0,7); }
	        oldRandomNum = randomNumber;

			// All seven cases play the same clip at the same volume and differ only in delay: 0
			// and 4 give 0.1 s, 1 and 3 give 0.3 s, 2 and 5 give 0.6 s, and 6 gives 1.0 s.
			switch (randomNumber) {
			case 0:
				randomnum = 0.1f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
	        case 1:
				randomnum = 0.3f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
	        case 2:
				randomnum = 0.6f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
	        case 3:
				randomnum = 0.3f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
	        case 4:
				randomnum = 0.1f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
	        case 5:
				randomnum = 0.6f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
			case 6:
				randomnum = 1.0f;
	            AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
	            break;
			}
			yield return new WaitForSeconds(randomnum);
		}
	}
	
	private bool planetsens = false;
	private bool senstarg = false;
	private SpriteTranslator planetcircles;
	private SpriteTranslator sp;
	
	/// <summary>
	/// Both branches bump readoutgen, so every running TypeText, cursor and blip coroutine exits at
	/// its next check.
	/// </summary>
	void planetreadouton(bool on) {
		if (on == true)
		{ 
			readoutgen++;
			planetsens = true;
			planetcircles.enabled = true;
			blink = true;
			StartCoroutine(blipsound());
			textright = string.Empty;
			textbottom = string.Empty;
		}
		else
		{
			readoutgen++;
			planetsens = false;
			planetcircles.enabled = false;
			sp.enabled = false;
			breaktext = true;
			blink = false;
			textright = string.Empty;
			textbottom = string.Empty;
			// The labels are cleared directly because a stopped TypeText leaves its partial text
			// behind.
			GameObject.Find("planetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
			GameObject.Find("addplanetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
		}
	}
	
	void Engagefunc () {
		
		// Readout and sweep are shut down before engaging; sweepon(false) clears sensorstriggered
		// while courseplotted keeps the value target1 gave it, so a target found by the sweep
		// passes the check below.
		if(planetsens){
			planetreadouton(false);
		}
		if(senstarg){
			sweepon(false);
		}
		
		AO.MouseWaitIcon(true);
		if(courseplotted == true && sensorstriggered == false)
		{ 
			if(currenttarget.func == "none")
			{
				StartCoroutine(navengage());
			}
			else
			{
				// The message name comes from the XML "func" attribute (or the target's func), so
				// the XML and the BriberioFunctions method names must match.
				AO.controlcenter.GetComponent<BriberioFunctions>().SendMessage(currenttarget.func);  // "Engage_XXX"
				// below in BriberioFunctions
			}
		}
		else
		{
			// With no plotted course, or while sensors sweep, the setcourseNoSelect lines are
			// typed instead.
			nodeList = root.SelectNodes("//setcourseNoSelect/bottom/line");
			int i = 0;
			for (i = 0; i < nodeList.Count; i++)
			{
				textbottom = textbottom + nodeList[i].InnerText + "\n";
			}
			AO.MouseWaitIcon(false);
			StartCoroutine(TypeText(textbottom, "addplanetdescriptive"));
		}

	}
	
	private IEnumerator navengage (){
		// Engine status 1 plays the malfunction clip, waits its full length, then types the error1
		// lines.
		if(ObjectstatesBriberio.Instance.enginestatus == 1)
		{
			nodeList = root.SelectNodes("//error1/bottom/line");
			int i = 0;
			for (i = 0; i < nodeList.Count; i++)
			{
				textbottom = textbottom + nodeList[i].InnerText + "\n";
			}
			AudioSource.PlayClipAtPoint(shipmalfunction, transform.position, 1.0f);
			yield return new WaitForSeconds(shipmalfunction.length);
			AO.MouseWaitIcon(false);
			StartCoroutine(TypeText(textbottom, "addplanetdescriptive"));
			sensorstriggered = false;
		}
		else if(ObjectstatesBriberio.Instance.enginestatus == 2)
		{
			
		}
		
	}
	
	private void Sensorsfunc () {
		courseplotted = false;
		// A second press while a sweep is running does nothing.
		if(sensorstriggered == false){
			sweepon(true);
		}
	}
	
	/// <summary>
	/// Hides the current blip and stops its beeps; Sensorsfunc then starts a sweep only if
	/// sensorstriggered is false.
	/// </summary>
	IEnumerator nextTargetfunc () {
		GameObject.Find(temptargname + " sensorblip").GetComponent<SpriteTranslator>().enabled = false;
		targetsoundstatus = false;
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1.0f);
		AO.MouseWaitIcon(false);
		
		Sensorsfunc();
	}
	
	private void sweepon (bool on) {
		GameObject temp = GameObject.Find("SensorSweep");
		GameObject temp2 = GameObject.Find("SensorSweepHorz");
		if (on)
		{
			courseplotted = false;
			sensorstriggered = true;
			// The nav readout is closed before sweeping, which also bumps readoutgen.
			planetreadouton(false);
			GameObject.Find("sensornoise").GetComponent<ParticleSystem>().Play();
        	temp.GetComponent<SpriteTranslator>().enabled = true;
			temp2.GetComponent<SpriteTranslator>().enabled = true;
			temp.animation.Play("sensorsweep");
        	temp2.animation.Play("sensorsweephorz");
			sweepsoundstatus = true;
			// When the flag is set, the next target is picked as soon as the sweep starts.
			if(ObjectstatesBriberio.Instance.targetonsensor1){
				target1(true);
			}
			StartCoroutine(PlaySweepSound());
		}
		else
		{
			if(senstarg){
				SensorTargetOnOff(false, string.Empty);
			}
			sensorstriggered = false;
			sweepsoundstatus = false;
			GameObject.Find("sensornoise").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("sensornoise").GetComponent<ParticleSystem>().Clear();
			temp.GetComponent<SpriteTranslator>().enabled = false;
			temp2.GetComponent<SpriteTranslator>().enabled = false;
			temp.animation.Stop();
			temp2.animation.Stop();
			if(ObjectstatesBriberio.Instance.targetonsensor1){
				target1(false);
			}
			// Closing the readout also clears any sensor target text that was being typed.
			planetreadouton(false);
		}
		
	}
	
	protected IEnumerator PlaySweepSound () {
		while (sweepsoundstatus == true) 
		{
			AudioSource.PlayClipAtPoint(sensorsweepsound, transform.position, 0.33f);
			if(sweepsoundstatus == false) { break; }
			// The flag is checked once per loop, so stopping takes effect after the clip wait in
			// progress.
			yield return StartCoroutine(AO.Instance.WaitExact(sensorsweepsound.length));
		}
	}
	
	/// <summary>
	/// Index of the next target entry to show; it advances on each target1(true) and wraps to 0.
	/// </summary>
	private int tempnum = 0;
	private bool targetsoundstatus = false;
	
	public void target1 (bool on) {
		if(on){
			nodeList = root.SelectNodes("//target");
			// With three targets, tempnum 3 resets to 0, so the entries cycle 0, 1, 2, 0.
			if(tempnum > nodeList.Count - 1) {
				tempnum = 0;
			}
			temptargname = nodeList[tempnum].Attributes["name"].Value;
			var tempshortname = nodeList[tempnum].Attributes["shortname"].Value;
			var tempfunc = nodeList[tempnum].Attributes["func"].Value;
			var tempescFunc = nodeList[tempnum].Attributes["escFunc"].Value;
			tempnum += 1;
			plotcourseName = temptargname;
			courseplotted = true;
			// The blip object is found by the target name plus " sensorblip".
			GameObject.Find(temptargname + " sensorblip").GetComponent<SpriteTranslator>().enabled = true;
			SensorTargetOnOff(true, temptargname);
				textbottom = string.Empty;
			nodeList = root.SelectNodes("//target[@name='"+temptargname+"']/bottom/line");
			int i = 0;
			for (i = 0; i < nodeList.Count; i++)
			{
				textbottom = textbottom + nodeList[i].InnerText + "\n";
			}
			// Right text is left empty; the target's shortname and func take the ident and func
			// slots.
			currenttarget.SetTargetIdent(string.Empty, textbottom, plotcourseName, tempshortname, tempfunc);
			StartCoroutine(TypeText(textbottom, "addplanetdescriptive"));
			targetsoundstatus = true;
			StartCoroutine(TargetAlertbeeps());
			
			
			// The value "none" sends nothing; any other escFunc is sent to BriberioFunctions as
			// soon as the target appears.
			if(tempescFunc != "none") 
			{
				AO.controlcenter.GetComponent<BriberioFunctions>().SendMessage(tempescFunc);
			}
		}
		else
		{
			targetsoundstatus = false;
			textbottom = string.Empty;
			if((GameObject.Find(temptargname + " sensorblip")) != null){
				GameObject.Find(temptargname + " sensorblip").GetComponent<SpriteTranslator>().enabled = false;
			}
		} 
	}
	IEnumerator TargetAlertbeeps () {
		
		// One cycle is three blips 0.2 s apart and then a 1.0 s pause, 1.4 s in all; the flag is
		// checked after each step.
		while(targetsoundstatus == true) {	
	        AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
			if(targetsoundstatus == false) { break; }
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
			if(targetsoundstatus == false) { break; }
			yield return new WaitForSeconds(0.2f);
			AudioSource.PlayClipAtPoint(blip, transform.position, 0.28f);
			if(targetsoundstatus == false) { break; }
			yield return new WaitForSeconds(1.0f);
			if(targetsoundstatus == false) { break; }
		}
	}
	
	private void SensorTargetOnOff (bool on, string label) {
		GameObject temporaryref = GameObject.Find("nextTarget");
		exSpriteFont textlabel = GameObject.Find("nextTargetlabel").GetComponent<exSpriteFont>();
		if(on) {
			senstarg = true;
			plotcourseName = label;
			// Enabling the collider makes the nextTarget button clickable; the label is shown
			// alongside it.
			temporaryref.GetComponent<BoxCollider>().collider.enabled = true;
			temporaryref.GetComponent<SpriteTranslator>().enabled = true;
			textlabel.enabled = true;
		}
		else {
			senstarg = false;
			temporaryref.GetComponent<BoxCollider>().collider.enabled = false;
			temporaryref.GetComponent<SpriteTranslator>().enabled = false;
			textlabel.enabled = false;
		}
	}		
	
	/// <summary>
	/// Confirms the sensor target: readout and sweep are closed while courseplotted and
	/// plotcourseName are kept for Engagefunc.
	/// </summary>
	private void SensorTargetfunc () {
		planetreadouton(false);
		sweepon(false);
		
		nodeList = root.SelectNodes("//setcourse/bottom/line");
		int i = 0;
		for (i = 0; i < nodeList.Count; i++)
		{
			textbottom = textbottom + nodeList[i].InnerText + "\n";
		}
		StartCoroutine(TypeText(textbottom, "addplanetdescriptive"));
		// The added space is the final character that TypeText removes, so the whole name stays
		// visible.
		StartCoroutine(TypeText(plotcourseName + " ", "planetdescriptive"));
	}

	public void StopRedalert(){
		// The alarm loop exits only after its current wait ends.
		redalerton = false;
	}
	
	public IEnumerator Redalert (bool on) {
		if (on == true)
		{ 
			redalerton = true;
			int gen = ++redalertgen;
			while(redalerton == true && gen == redalertgen) {
				AudioSource.PlayClipAtPoint(redalertsound, transform.position, 0.5f);
				// Each cycle waits the clip length plus one second, so a 2 s clip repeats every 3
				// s.
				yield return new WaitForSeconds(redalertsound.length + 1.0f);
			}
		}
		if (on == false)
		{ 
			redalerton = false;
		}
	}
	
	#region Save & Restore
	void Save()
	{		
		#region EasySave v2.0
		// The key is save file + "?tag=" + object name + field name, and RestoreContinue must
		// build the same string.
		ES2.Save<bool>(redalerton, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "redalerton");
		#endregion
	}
	
	void Restore()
	{
		// Initialize before restore
		redalerton = false;
		
		StartCoroutine(RestoreContinue());
	}
	
	IEnumerator RestoreContinue()
	{
		yield return new WaitForSeconds(1f);

		#region EasySave v2.0
		redalerton = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "redalerton");
		// A true value restarts the alarm loop, while false only sets the flag to false again.
		if(redalerton) {
			StartCoroutine(Redalert(true));
		}
		if(!redalerton) {
			StartCoroutine(Redalert(false));
		}
		#endregion
	}
	#endregion
}

/// <summary>
/// Holds the selected target's texts, names and func string; navbutton and target1 overwrite it and
/// Engagefunc reads func.
/// </summary>
public class targetident {
    public string righttext;
	public string bottext;
    public string displayname;
    public string shortname;
    public string func;
// and the constructor that gets the job done
    public targetident () {}
    public void SetTargetIdent(string rt, string bt, string dn, string sn, string fn) {
        this.righttext = rt;
		this.bottext = bt;
        this.displayname = dn;
        this.shortname = sn;
        this.func = fn;
    }
}
