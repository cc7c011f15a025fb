/*
 * Shows or hides an achievements panel by shifting it 1000 units along local x, building rows when
 * shown and destroying them when hidden. Each row is an achievement prefab filled from
 * Achievements.Instance, parented under the object named "achievements" and placed 40 units lower
 * than the previous one. In the scene "Opening Menu" showing the panel also pauses time and hiding
 * it resumes. Start must run first to find the parent, prefab and count label.
 */
using UnityEngine ;
using System.Collections.Generic ;

public class DisplayAchievements : MonoBehaviour 
{
	/// <summary>
	/// Distance of the last row below the parent; 11 rows give 400. An empty list leaves the
	/// previous value.
	/// </summary>
	public float scrollMax {get;set;}
	GameObject achievementObjPreFab ; 
	GameObject achievementsParent;
	exSpriteFont numberOfAchText;
	// Use this for initialization
	void Start () {
		achievementsParent = GameObject.Find("achievements");
		achievementObjPreFab = Resources.Load ("PreFabs/achievement") as GameObject ;
		numberOfAchText = GameObject.Find("NumberofAchievements").GetComponent<exSpriteFont>();
	}
	public void ToggleDisplayAchievements(bool on){
		
		if(on){
			
			BuildAchievmentObjects();
			
			// Moves are relative, so on and off calls must alternate for the panel to return to
			// its place.
			transform.localPosition -= new Vector3(1000f,0f,0f);
			if(Application.loadedLevelName == "Opening Menu"){
				// A timeScale of 0 pauses scaled time while the panel is open in that scene.
				Time.timeScale = 0;
			}
		}else{
			
			
			
			transform.localPosition += new Vector3(1000f,0f,0f);
			DestroyAchievementObjs();
			if(Application.loadedLevelName == "Opening Menu"){
				Time.timeScale = 1;
			}
		}
	}
	
	
	void BuildAchievmentObjects(){
		
		List<Achievements.Achievement> achievementsList = new List<Achievements.Achievement>();
		achievementsList = Achievements.Instance.GetAchievementList();
		
		
		numberOfAchText.text = Achievements.Instance.GetAchieved().ToString() + " out of " + achievementsList.Count.ToString() + " achievements.";
		
		
		
		
		for(int i = 0 ; i < achievementsList.Count;i++)
		{
			
			GameObject achievementPiece;
			
			achievementPiece= Instantiate(achievementObjPreFab) as GameObject;
			GameObject achievementDescBox = achievementPiece.transform.Find ("AchievementDesc").gameObject ;
			
			exSpriteFont achievementDesc = achievementDescBox.GetComponent<exSpriteFont>() ;
			exSpriteFont achievementTitle = achievementPiece.transform.Find("AchievementTitle").GetComponent<exSpriteFont>() ;
			SpriteTranslator illustratedAchievementImage  = achievementPiece.transform.Find("icon").GetComponent<SpriteTranslator>();
			SpriteTranslator checkMark = achievementPiece.transform.Find("CheckMark").GetComponent<SpriteTranslator>();
			GameObject achievementFade = achievementPiece.transform.Find("achievementFade").gameObject;
			
			Ex2dWrapText wrapText = achievementDescBox.GetComponent<Ex2dWrapText>();
			
			
			if(achievementsList[i].achieved == true )
			{
				achievementDesc.text = wrapText.WrapText(achievementsList[i].achievedDesc) ;
				
				
				achievementFade.transform.localPosition = new Vector3(0f,0f,1f);//off
				checkMark.enabled = true ;
				
				
				
				
			}
			else
			{
				achievementDesc.text = wrapText.WrapText(achievementsList[i].unAchievedDesc) ;
				
				checkMark.enabled = false ;
				
				
				achievementFade.transform.localPosition = new Vector3(0f,0f,-1f);//no fade
				
				
			}
			
			
			achievementTitle.text = achievementsList[i].title ;
			
			
			
			
			
			
			string colorString = achievementsList[i].image.name;//normal color
			illustratedAchievementImage.SetSprite(illustratedAchievementImage.GetSpriteIndex(colorString));
			
			
			
			
			
			
			
			
			achievementPiece.transform.parent = achievementsParent.transform;
			achievementPiece.transform.localPosition = new Vector3(0f,0f,-1f);
			achievementPiece.transform.localEulerAngles = new Vector3(0f,0f,0f);
			
			if(i > 0)
			{
				// Row i moves down 40*i units; row 3 ends at y -120 with z kept at -1.
				achievementPiece.transform.localPosition += new Vector3(0f,-40f*i,0f);
			}
			
			scrollMax = Mathf.Abs(achievementPiece.transform.localPosition.y);
		}
		
		
	}
	void DestroyAchievementObjs(){
		// Rows are found by tag, so the prefab must carry the "achievement" tag; any other object
		// with that tag is destroyed too.
		GameObject[] achievementObjectsArray = GameObject.FindGameObjectsWithTag("achievement") ;
		
		foreach(GameObject obj in achievementObjectsArray)
		{
			Destroy(obj);
		}
	}
}
