/*
 * Keeps the game's achievement list in one persistent object: definitions are parsed from the XML
 * text resource "Achievements", the indices of earned entries are saved with ES2, and, off
 * Android, progress goes to the Social platform. Start loads the XML and either authenticates
 * first (off Android) or builds the list at once. Both paths end in CreateAchievementsList, which
 * rebuilds the entries and then calls RestoreAchievements to reapply saved indices and merge
 * completions the platform reports. SetAchievement marks one entry, saves, and unless silent shows
 * a pop-up, raises AchievementMade and reports to the platform. The entry flags and the achieved
 * index list are kept in step, and ClearAchievements resets both.
 */
using UnityEngine ;
using System.Collections.Generic ;
using System.Xml ;
using UnityEngine.SocialPlatforms;


public class Achievements : MonoBehaviour
{
	public delegate void AchievementDelegate(Achievement ach);
	/// <summary>
	/// Raised once for each newly earned entry when SetAchievement is not silent;
	/// AchievementsChanged is raised with null after every restore.
	/// </summary>
	public static event AchievementDelegate AchievementMade;
	public static event AchievementDelegate AchievementsChanged;
	
	public class Achievement
	{
		public Achievement()
		{
		}
		
		public int id {get; set;}
		public string title { get; set; }
		public string unAchievedDesc { get; set; }
		public string achievedDesc { get; set; }
		public bool hidden { get; set; }
		public bool displayPopUp { get; set; }
		public int points { get; set; }
		public Texture2D image { get; set; }
		public bool achieved { get; set;}
		public string googleID { get; set;}
		
	}
	
	
	/// <summary>
	/// Static, so only the first Achievements component to run Awake survives scene loads; later
	/// copies destroy their own game objects.
	/// </summary>
	static bool loadedAchievements;
	
	List<Achievement> achievementsList = new List<Achievement>() ;
	private TextAsset xmlfile ;
	private XmlNodeList nodeList ;
	
	private static Achievements instance = null;
	public static Achievements Instance
	{
		get
		{
			// Loads the XML on first access if Start has not run yet. The entries themselves are
			// still built only when GetAchievementList or another caller asks for them.
			if(instance.root == null)
			{
				instance.doc.Load(new System.IO.StringReader( (Resources.Load("Achievements") as TextAsset).text));
				instance.root = instance.doc.DocumentElement;
				instance.set = true;
				
			}
			return instance;
		}
		
	}
	
	public List<Achievement> GetAchievementList()
	{
		// Builds only when empty, so an XML with no readable nodes is parsed again on every call.
		if(achievementsList.Count == 0)
		{
			CreateAchievementsList() ;
		}
		return achievementsList ;
	}
	
	public int GetAchieved()
	{
		return achieved.Count;
	}
	
	
	private XmlDocument doc = new XmlDocument() ;
	private XmlNode root;
	/// <summary>
	/// Indices into achievementsList of earned entries; this list, not the flags, is what is saved,
	/// restored and counted by GetAchieved.
	/// </summary>
	List<int> achieved = new List<int> ();
	private string saveFile = "achList";
	private bool loggedIn;
	public bool set;
	
	void Awake()
	{
		if(!loadedAchievements)
		{
			DontDestroyOnLoad(gameObject);
			loadedAchievements = true;
			if(instance == null){
				instance = this;
			}
		}
		else
		{
			Destroy(gameObject);
		}
		
	}
	
	void ProccessAuthentication(bool success) {
		if (success) {
			Debug.Log("Success, " + Social.Active.localUser.userName);
			
			// loggedIn later decides whether restored achievements are re-reported; a successful
			// login whose user is not Online leaves it false.
			if(Social.Active.localUser.state == UserState.Online){
				loggedIn = true;
			}
			
		}
		else {
			Debug.Log("Failed social login");
		}
		// The list is built whether or not login succeeded.
		CreateAchievementsList();
	}
	
	void OnApplicationQuit()
	{
		instance = null;
	}
	
	// Use this for initialization
	void Start () 
	{
		
		doc.Load(new System.IO.StringReader( (Resources.Load("Achievements") as TextAsset).text));
		
		
		root = doc.DocumentElement ; 
		// On Android no authentication starts, so loggedIn stays false and no platform calls are
		// made from this class.
		if(Application.platform != RuntimePlatform.Android){
			Social.localUser.Authenticate(ProccessAuthentication);
		}else{
			CreateAchievementsList();
		}
		set = true;
	}
	
	
	public int getAchIDFromGoogleID(string googleID){
		foreach(Achievement a in achievementsList){
			if(a.googleID == googleID){
				return a.id;
			}
		}
		Debug.Log("Error, Google ID not found in achievements");
		// Returns 0 when no entry carries that platform id.
		return 0;
	}
	
	void CreateAchievementsList()
	{
		if(root == null){
			doc.Load(new System.IO.StringReader( (Resources.Load("Achievements") as TextAsset).text));
			
			
			root = doc.DocumentElement ; 
			set = true;
			enabled = true;
		}
		nodeList = root.SelectNodes("//Achievement");
		
		achievementsList.Clear();
		for(int i = 0 ; i < nodeList.Count ;i++)
		{
			// A node is read only when its id attribute equals its position in document order; for
			// example the third node must have id "2". Skipped nodes shift the list positions of
			// all later entries.
			if(nodeList[i].Attributes["id"].Value == i.ToString())
			{
				Achievement temp = new Achievement() ;
				temp.id = i;
				// Children are read by position: 0 title, 1 unearned text, 2 earned text, 3
				// hidden, 4 pop-up, 5 points, 6 image name under AchievementImages, 7 platform id.
				temp.title = nodeList[i].ChildNodes[0].InnerText ;
				temp.unAchievedDesc = nodeList[i].ChildNodes[1].InnerText ;
				temp.achievedDesc = nodeList[i].ChildNodes[2].InnerText ;
				
				// Compared case-insensitively with "true"; any other text gives false.
				if(nodeList[i].ChildNodes[3].InnerText.ToLower() == "true")
				{
					temp.hidden = true ;
				}
				else
				{
					temp.hidden = false ;
				}
				if(nodeList[i].ChildNodes[4].InnerText.ToLower() == "true")
				{
					temp.displayPopUp = true ;
				}
				else
				{
					temp.displayPopUp = false ;
				}
				
				
				string pointsTemp = nodeList[i].ChildNodes[5].InnerText ;
				
				temp.points = AO.parseStringToInt(pointsTemp) ;
				
				temp.image  = (Resources.Load("AchievementImages/"+ nodeList[i].ChildNodes[6].InnerText))as Texture2D ;
				// Every entry starts unearned; RestoreAchievements then sets the saved ones.
				temp.achieved = false ;
				temp.googleID = nodeList[i].ChildNodes[7].InnerText;
				
				achievementsList.Add(temp) ;
				
			}
		}
		
		RestoreAchievements();
	}
	
	
	public void SetAchievement(int ach, bool silent)
	{
		Debug.Log("Setting Achievement: "+ach.ToString());
		// An out-of-range id triggers a rebuild. A second miss returns quietly.
		if(achievementsList == null || ach >= achievementsList.Count)
		{
			if(achievementsList == null){
				Debug.Log("list is null");
			}else if(ach>= achievementsList.Count){
				Debug.Log("ACHIevementslist.count = "+achievementsList.Count.ToString());
			}
			CreateAchievementsList();
			if(achievementsList == null || ach >= achievementsList.Count)
			{
				return;
			}
		}
		// An already earned entry is ignored, so repeated calls neither save nor raise events
		// again.
		if(achievementsList[ach].achieved == false)
		{
			achievementsList[ach].achieved = true ;
			achieved.Add(ach);
			// Saved before the silent check, so silent calls still persist.
			SaveAchievements();
			if(silent){
				return ;
			}
			
			
			if(achievementsList[ach].displayPopUp){
				AchievementPopUp popUp = GameObject.Find("AchievementPopUp").GetComponent<AchievementPopUp>();
				popUp.SetAchievement(achievementsList[ach].achievedDesc, achievementsList[ach].title, achievementsList[ach].image.name);
			}
			
			if(AchievementMade != null)
				AchievementMade(achievementsList[ach]);
			
			if(Application.platform != RuntimePlatform.Android){
				// A progress of 100 marks full completion; the result is only logged.
				Social.ReportProgress(achievementsList[ach].googleID, 100.0f, SetAchResultCallback);
			}
			
			
		}
	}
	public void SetAchievement(int ach)
	{
		SetAchievement(ach, false);
	}
	
	
	void SetAchResultCallback(bool result){
		if(result){
			Debug.Log("Success report Achievement");
		}else{
			Debug.Log("Failed to report Achievement");
		}
	}
	
	public void ClearAchievements(){
		ES2.Delete(saveFile);
		achieved.Clear() ;
		for(int i = 0; i < achievementsList.Count ;i++)
		{
			achievementsList[i].achieved = false ;
		}
	}
	
	
	
	public void SaveAchievements()
	{
		// The whole index list is written under one tag of the save file; ClearAchievements
		// deletes that file.
		ES2.Save<int>(achieved, saveFile+"?tag=AchievedList");
	}
	
	void RestoreAchievements()
	{
		if(ES2.Exists(saveFile+"?tag=AchievedList")){
			// Replaces the in-memory list with the saved one, and each saved value is then used
			// directly as a position in achievementsList.
			achieved = ES2.LoadList<int>(saveFile+"?tag=AchievedList");
			
			for(int i = 0; i < achieved.Count; i++)
			{
				int achIndex = achieved[i];
				achievementsList[achIndex].achieved = true;
				if(loggedIn && Application.platform != RuntimePlatform.Android){
					Social.ReportProgress(achievementsList[achIndex].googleID, 100.0f, SetAchResultCallback);
				}
			}
		}
		if(AchievementsChanged != null){
			AchievementsChanged(null);
		}
		
		if(Application.platform != RuntimePlatform.Android){
			// Platform completions arrive later in ProcessLoadedAchievements, after
			// AchievementsChanged has already fired.
			Social.LoadAchievements(ProcessLoadedAchievements);
		}
	}
	
	void ProcessLoadedAchievements (IAchievement[] achs) {
		if (achs.Length == 0){
			return;
		}
		
		foreach(IAchievement ach in achs){
			
			foreach(Achievement a in achievementsList){
				if(ach.id == a.googleID){
					// Only completions the platform has and the local list lacks are added;
					// nothing is pushed back to the platform here.
					if(!achievementsList[a.id].achieved && ach.completed){
						achievementsList[a.id].achieved = true;
						achieved.Add(a.id);
					}
				}
			}
		}
		// Saved after merging so that platform completions persist locally.
		SaveAchievements();
	}
}
