/*
 * Loads the computer XML, builds the planet and sensor-target tables from it, lays out the planet
 * buttons and drives the computer's screen states. Awake must read the XML before the two Build
 * methods, and those must finish before SetupPlanets and each state's SetupState run. Other
 * scripts reach the live component through the static Instance and switch screens with SetState,
 * which ends the current state component before beginning the next. The deactivated-name lists are
 * what Save and Restore handle, and the shared breaktext and blink flags let running text and
 * sound coroutines be stopped from outside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;

public class ComputerSystemV2 : MonoBehaviour
{
    private TextAsset xmlfile;
	
	//computer system data
	private XmlDocument doc = new XmlDocument();
	/// <summary>
	/// Compared with setDestination by EngageCourse, and with the planet key passed to the readout
	/// state.
	/// </summary>
	private string currentShipLocation = "Pelusiac";
	/// <summary>
	/// Keyed by each system's realname attribute, which PlanetLocation stores as longname (see
	/// BuildPlanetListFromXML).
	/// </summary>
	private Dictionary<string, PlanetLocation> planets = new Dictionary<string, PlanetLocation>();
    /// <summary> Use a system's longName to add them to the list of planets that the player should no longer see </summary>
    public List<string> deactivePlanets = new List<string>();
	/// <summary>
	/// Keyed by each target's name attribute (its longname); Scan in the sensor state matches
	/// targets by shortname instead.
	/// </summary>
	private Dictionary<string, SensorTarget> _sensorTargets = new Dictionary<string, SensorTarget>();
    /// <summary> Use a target's longName to add them to the list of targets that the player should no longer see </summary>
    public List<string> deactiveTargets = new List<string>();
    //available computer states
    public enum States {
        Computer_State_PlanetList,
        Computer_State_EngageCourse,
        Computer_State_PlanetReadout,
        Computer_State_Sensors,
        Computer_State_Exit,
        Computer_State_ExitNoMouseWait,
        Computer_State_PowerOn
    }
    /// <summary>
    /// Keys come from state.ToString(), so each enum member name must equal a state component's
    /// class name, because SetupStates registers components under GetType().Name.
    /// </summary>
    private Dictionary<string, Computer_State_DefaultClass> stateDictionary = new Dictionary<string, Computer_State_DefaultClass>();
    /// <summary>
    /// Starts at the enum's default, Computer_State_PlanetList, so the first SetState ends the
    /// PlanetList component before its BeginState has run, and a first request for PlanetList
    /// itself is refused as already set.
    /// </summary>
    private States currentState;
    //other stuff
	private float letterPause= .07f;
    /// <summary>
    /// Set true by the readout state when the chosen system differs from the current location;
    /// EngageCourse refuses the jump while this is true and engine status is 1.
    /// </summary>
    public bool longRangeDestination;
	
	//sound effects
	public AudioClip blip;
	public AudioClip blip2;
	public AudioClip blip3;
	public AudioClip redalertsound;
	
    //text booleans
	public bool breaktext;
	public bool blink;
	
	//inteface to acces this from other scripts
	public XmlDocument publicDoc
	{
			get { return doc;}
	}
	public string GetCurrentShipLocation()
    {
        return currentShipLocation;
    }
    /// <summary>
    /// Holds the planet key chosen in the readout; empty means nothing is selected, which
    /// EngageCourse reports to the player.
    /// </summary>
    public string setDestination { get; set; }
    /// <summary>
    /// Sequence name EngageCourse starts; the string "none" (compared case-insensitively there)
    /// means there is no sequence.
    /// </summary>
    public string setDestFunc { get; set; }
    public Dictionary<string, PlanetLocation> _planets
    {
        get { return planets; }
    }
    public Dictionary<string, SensorTarget> sensorTargets
    {
        get { return _sensorTargets; }
    }
	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so it refers to the most recently enabled computer
	/// and is null while none is enabled.
	/// </summary>
	private static ComputerSystemV2 instance = null;
	public static ComputerSystemV2 Instance
	{
		get { 
			return instance;	
			}
	}	
	//safety instance handling functions
	void OnEnable(){
		// Subscribes to the save system's early save and load events so the deactivated lists are
		// written and read with the rest of the save.
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
		instance = this;
	}
	void OnDisable(){
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
		instance = null;
	}
	void Awake(){
		// The file is read as text and parsed from a StringReader; with XmlResolver set to null
		// the document loads without fetching any external resources it references.
		string xmlPath = DialogueXmlReader.PathToXmlDir + "Briberio/ComputerXML.xml";
		string text = DialogueXmlReader.ReturnStringFromFile(xmlPath);
		doc.XmlResolver = null;
		doc.Load(new System.IO.StringReader(text));

        BuildPlanetListFromXML();
        BuildTargetListFromXML();

        SetupPlanets();
        SetupStates();

        // On a fresh game with no save loaded, every sensor target starts deactivated, so none
        // appears in the sensor list until ActivateTarget is called for it.
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            foreach (string targetName in sensorTargets.Keys)
            {
                DeactivateTarget(targetName);
            }
        }

        // Scaled to zero so the computer stays invisible until the PowerOn state scales or
        // animates it in.
        transform.localScale = Vector3.zero;
	}

	// Use this for initialization
	void Start ()
    {
        // Gives setDestFunc its "none" value before any state reads it; EngageCourse calls ToLower
        // on it.
        ResetDestAndFunc();
	}

    public void ResetDestAndFunc()
    {
        setDestination = string.Empty;
        setDestFunc = "none";
    }
    
    /// <summary>
    /// Each child of Systems must carry realname, name and func attributes plus rightdescription
    /// and bottom children; every child line of those two is appended with a newline, so lines "A"
    /// and "B" give "A\nB\n".
    /// </summary>
    void BuildPlanetListFromXML()
    {
        //get all of the planet locations from the planet location section of the XML and build lists out of XMLNodeList
        XmlNodeList nodeList = doc.DocumentElement.SelectSingleNode("Systems").ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            // lets grab the attributes first
            string realName = node.Attributes["realname"].Value;
            string longName = node.Attributes["name"].Value;
            string setDestinationFunction = node.Attributes["func"].Value;
            // now data
            string rText = string.Empty;
            string bText = string.Empty;

            XmlNodeList subBranchListRight = node.SelectSingleNode("rightdescription").ChildNodes;
            foreach (XmlNode subNodeRight in subBranchListRight)
            {
                rText += subNodeRight.InnerText + "\n";
            }
            XmlNodeList subNodeListBottom = node.SelectSingleNode("bottom").ChildNodes;
            foreach (XmlNode subNodeBottom in subNodeListBottom)
            {
                bText += subNodeBottom.InnerText + "\n";
            }
            // realname goes into the longname slot and name into the shortname slot, so the
            // dictionary key is the realname attribute; a repeated realname makes Add throw.
            PlanetLocation p = new PlanetLocation(rText, bText, realName, longName, setDestinationFunction);
            planets.Add(p.longname, p);
        }
    }
    /// <summary>
    /// Same layout as the Systems section, read from radarsystem, with extra shortname and escFunc
    /// attributes on each target.
    /// </summary>
    void BuildTargetListFromXML()
    {
        //get all of the sensor targets from the radar system section of the XML and build lists out of XMLNodeList
        XmlNodeList nodeList = doc.DocumentElement.SelectSingleNode("radarsystem").ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            // lets grab the attributes first
            string longName = node.Attributes["name"].Value;
            string shortName = node.Attributes["shortname"].Value;
            string setDestinationFunction = node.Attributes["func"].Value;
            string escFunction = node.Attributes["escFunc"].Value;
            // now data
            string rText = string.Empty;
            string bText = string.Empty;

            XmlNodeList subBranchListRight = node.SelectSingleNode("rightdescription").ChildNodes;
            foreach (XmlNode subNodeRight in subBranchListRight)
            {
                rText += subNodeRight.InnerText + "\n";
            }
            XmlNodeList subNodeListBottom = node.SelectSingleNode("bottom").ChildNodes;
            foreach (XmlNode subNodeBottom in subNodeListBottom)
            {
                bText += subNodeBottom.InnerText + "\n";
            }
            SensorTarget p = new SensorTarget(rText, bText, longName, shortName, setDestinationFunction, escFunction);
            _sensorTargets.Add(p.longname, p);
        }
    }
    public void SetCurrentShipLocation(string newLoc)
    {
        currentShipLocation = newLoc;
    }
	
	/// <summary>
	/// Removing the name lets the sensor state's SetupButtons build a button for this target the
	/// next time it runs.
	/// </summary>
	public void ActivateTarget(string targetLongName) {
		//called to add a target back to the list of available targets. Do this when we find it in-game and allow the player to jump to it.
        if (deactiveTargets.Contains(targetLongName)) {
			for (int i = 0; i < deactiveTargets.Count; i++) {
				if (deactiveTargets[i] == targetLongName){
					deactiveTargets.RemoveAt(i);
				}
			}
		}
	}
	
	/// <summary>
	/// The Contains check keeps repeats out of the list; names not in the target table are still
	/// added.
	/// </summary>
	public void DeactivateTarget(string targetLongName) {
		//called to remove a target from the list of available targets. Do this when the target is somehow unable to be used.
		if(!deactiveTargets.Contains(targetLongName)){
			deactiveTargets.Add(targetLongName);
		}
	}
	
	public void ActivatePlanet(string planetName) {
		//called to add a planet back to the list of available planets. Do this when we find it in-game and allow the player to jump to it.
		if(deactivePlanets.Contains(planetName)) {
			for(int i = 0; i < deactivePlanets.Count; i++) {
				if(deactivePlanets[i] == planetName){
					deactivePlanets.RemoveAt(i);
				}
			}
		}
	}
	
	public void DeactivatePlanet(string planetName) {
		//called to remove a planet from the list of available planets. Do this when the planet is somehow unable to be used.
		if(!deactivePlanets.Contains(planetName)){
			deactivePlanets.Add(planetName);
		}
	}
	
    /// <summary>
    /// Lays visible planets out three to a row, left to right; deactivated planets are skipped
    /// without taking a cell. Column sets x (-52.6216, 0, 52.6216) and colour (pink, blue, yellow),
    /// row sets y (0, -58, -116). Example: the fourth visible planet gets column 0, row 1, position
    /// (-52.6216, -58, -1), pink.
    /// </summary>
    void SetupPlanets()
    {
        int positionX = 0;
        int positionY = 0;
        foreach (PlanetLocation pl in planets.Values)
        {
            bool isBlocked = false;
            foreach (string blocked in deactivePlanets)
            {
                if(pl.longname == blocked){
                    isBlocked = true;
                }
            }
            if(isBlocked){
                continue;
            }
            // Each button is named after the planet key and parented under PlanetButtons, the
            // object PlanetList and PlanetReadout slide on and off screen.
            GameObject newButton = Instantiate(Resources.Load("PreFabs/briberio/Computer/ComputerPlanetButtons")) as GameObject;
            newButton.GetComponent<ComputerPlanetButton>().SetupButton(pl.longname, pl.longname);
            newButton.name = pl.longname;
            newButton.transform.parent = transform.Find("PlanetButtons");
            float localVarX = 0f;
            switch (positionX)
            {
                case 0:
                    localVarX = 0f - 52.6216f;
                    break;
                case 1:
                    localVarX = 0f;
                    break;
                case 2:
                    localVarX = 0f + 52.6216f;
                    break;
            }
            float localVarY = 0f;
            switch (positionY)
            {
                case 0:
                    localVarY = 0f;
                    break;
                case 1:
                    localVarY = 0f - 58f;
                    break;
                case 2:
                    localVarY = 0f - 116f;
                    break;
            }
            newButton.transform.localPosition = new Vector3(localVarX, localVarY, -1f);
            SpriteTranslator buttonColor = newButton.GetComponent<SpriteTranslator>();
            switch (positionX)
            {
                case 0:
                    buttonColor.SetSprite(buttonColor.GetSpriteIndex("NavButtonRoundPink"));
                    break;
                case 1:
                    buttonColor.SetSprite(buttonColor.GetSpriteIndex("NavButtonRoundBlue"));
                    break;
                case 2:
                    buttonColor.SetSprite(buttonColor.GetSpriteIndex("NavButtonRoundYellow"));
                    break;
            }
            // After the third column the row advances and the column wraps back to 0.
            if (positionX == 2)
            {
                positionY += 1;
            }
            positionX += 1;
            if (positionX > 2)
            {
                positionX = 0;
            }
        }
    }
	
	/// <summary>
	/// Raising breaktext and lowering blink ends typing, cursor blink and any blipsound loop,
	/// wherever they run, not only for this object.
	/// </summary>
	public void ClearText(string obj)
    {
        breaktext = true;
        blink = false;
        GameObject tempobj = GameObject.Find(obj);
        tempobj.GetComponent<exSpriteFont>().text = string.Empty;
    }
	/// <summary>
	/// The component that calls StartCoroutine owns this coroutine, so that component's
	/// StopAllCoroutines stops it. breaktext is raised for one frame, then cleared, and the text is
	/// typed into the named exSpriteFont one character every letterPause seconds.
	/// </summary>
	public IEnumerator TypeText(string text, string obj) {
		//send message using text and string.
		//strings will be found in data xml file and parsed here. letters will be put into one string at a time and displayed with help of this function.
		breaktext = true;
		yield return null;
		breaktext = false;
		GameObject tempobj = GameObject.Find(obj);
		tempobj.GetComponent<exSpriteFont>().text = string.Empty;
		foreach(char letter in text.ToCharArray()) {
			if(breaktext == true) {
				break;						
			}
			tempobj.GetComponent<exSpriteFont>().text += letter;
			yield return new WaitForSeconds(letterPause);
		}
		// Only after uninterrupted typing: the last character is dropped (for XML text, the
		// trailing newline), then an underscore blinks every 0.5 s until blink is lowered.
		// Example: "OK\n" ends as "OK", then alternates "OK_" and "OK".
		if(breaktext == false) {
			tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Remove(tempobj.GetComponent<exSpriteFont>().text.Length - 1, 1);
			blink = true;
			while(blink == true) {
				tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Insert(tempobj.GetComponent<exSpriteFont>().text.Length, "_");
				yield return new WaitForSeconds(0.5f);
				tempobj.GetComponent<exSpriteFont>().text = tempobj.GetComponent<exSpriteFont>().text.Remove(tempobj.GetComponent<exSpriteFont>().text.Length - 1, 1);
				yield return new WaitForSeconds(0.5f);
			}
		}
	}
	/// <summary>
	/// Plays the blip clip at volume 0.28 at the computer's position after each random gap until
	/// blink is lowered, as ClearText does.
	/// </summary>
	public IEnumerator blipsound() {
		blink = true;
		int oldRandomNum = 0;
		float randomnum = 0f;
		while(blink == true){
			// The gap before the next blip is 0.1, 0.3, 0.6 or 1 s.
			int num = UnityEngine.Random.Range(0,7);
			// Rerolls until the index differs from the last, so no case plays twice in a row,
			// though cases 0 and 4, or 1 and 3, share the same gap.
			while(num == oldRandomNum) {
				num = UnityEngine.Random.Range(0,7);
			}
			oldRandomNum = num;
			switch(num){
			case 0:
				randomnum = 0.1f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 1:
				randomnum = 0.3f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 2:
				randomnum = 0.6f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 3:
				randomnum = 0.3f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 4:
				randomnum = 0.1f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 5:
				randomnum = 0.6f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			case 6:
				randomnum = 1.0f;
				AudioSource.PlayClipAtPoint(blip, transform.position, .28f);
				break;
			}
			yield return new WaitForSeconds(randomnum);
		}
	}
	
    /// <summary>
    /// Ends the current state, then begins the requested one with optionalInput; a state with no
    /// registered component makes the dictionary lookup throw.
    /// </summary>
    public void SetState(States state, string optionalInput)
    {
        if (currentState == state)
        {
            Debug.Log("State already set");
            return;
        }
        else
        {
            EndCurrentState();
            this.currentState = state;
            this.stateDictionary[state.ToString()].BeginState(optionalInput);
            this.stateDictionary[state.ToString()].stateActive = true;
        }
    }

    void EndCurrentState()
    {
        this.stateDictionary[this.currentState.ToString()].EndState();
        this.stateDictionary[this.currentState.ToString()].stateActive = false;
    }

    /// <summary>
    /// Registers each Computer_State_DefaultClass component on this GameObject under its class
    /// name, with SetupStateName called before the key is read; two components of one class make
    /// Add throw.
    /// </summary>
    void SetupStates()
    {
        stateDictionary = new Dictionary<string, Computer_State_DefaultClass>();
        Component[] components = GetComponents(typeof(Computer_State_DefaultClass));
        Component[] array = components;
        for (int i = 0; i < array.Length; i++)
        {
            Component comp = array[i];
            Computer_State_DefaultClass c = comp as Computer_State_DefaultClass;
            c.SetupStateName();
            c.SetupState();
            this.stateDictionary.Add(c.stateName, comp as Computer_State_DefaultClass);
        }
    }
    /// <summary>
    /// Tags combine the GameObject name with the list name, so renaming the GameObject changes
    /// which saved entries Save and Restore use.
    /// </summary>
    void Save()
    {
        ES2.Save<string>(deactivePlanets, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "deactivePlanets");
        ES2.Save<string>(deactiveTargets, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "deactiveTargets");
    }
    void Restore()
    {
        deactivePlanets = ES2.LoadList<string>( SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "deactivePlanets");
        deactiveTargets = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "deactiveTargets");
    }
}

/// <summary>
/// Read-only record of one system: right and bottom text, names, and the sequence the readout
/// copies into setDestFunc.
/// </summary>
public class PlanetLocation
{
    public string righttext { get; private set; }
    public string bottext { get; private set; }
    public string longname { get; private set; }
    public string shortname { get; private set; }
    public string func { get; private set; }
    public PlanetLocation(string rt, string bt, string ln, string sn, string fn)
    {
        this.righttext = rt;
        this.bottext = bt;
        this.longname = ln;
        this.shortname = sn;
        this.func = fn;
    }
}
/// <summary>
/// Like PlanetLocation plus escFunc, a sequence Scan starts at once unless it is "none".
/// </summary>
public class SensorTarget
{
    public string righttext { get; private set; }
    public string bottext { get; private set; }
    public string longname { get; private set; }
    public string shortname { get; private set; }
    public string func { get; private set; }
    public string escFunc { get; private set; }
    public SensorTarget(string rt, string bt, string ln, string sn, string fn, string ef)
    {
        righttext = rt;
        bottext = bt;
        longname = ln;
        shortname = sn;
        func = fn;
        escFunc = ef;
    }
}
