/*
 * Builds the scrolling menu list of achievements. CreateItems clears the shared clipping helper
 * and any rows from an earlier call, instantiates one achievement prefab per entry from
 * Achievements.Instance, and registers each row's sprite planes with the clipper. Rows are stacked
 * 40 units apart along local z, and the final offset sets the scroller's bottom bound before the
 * scroll bar is found or created and bound to the ScrollingCSharp component. Start must run before
 * CreateItems, since it finds the scroll parent and the count label.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsBox : MonoBehaviour {
	
	SpriteFontTranslator numberOfAchText;
	Transform achievementsParent;
	/// <summary>
	/// Rows made by the last CreateItems call, kept so they can be destroyed before a rebuild.
	/// </summary>
	List<GameObject> achievGameObjs = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		achievementsParent = transform.Find("AchieveScroll");
		numberOfAchText = transform.Find("NumberofAchievements").GetComponent<SpriteFontTranslator>();
	}
	
	public void CreateItems(){
		SpriteClippingTranslator clipper =  MainMenuEx2d.Instance.GetComponent<SpriteClippingTranslator>();
		// Cleared first so planes of rows about to be destroyed are not clipped any more.
		clipper.Clear();
		
		DestroyObjs();
		GameObject achievementObjPreFab  = Resources.Load ("PreFabs/achievement") as GameObject;
		
		// Puts the scroll parent back at its start so a rebuilt list opens at the top.
		achievementsParent.localPosition= new Vector3(0f,0f,73f);
		List<Achievements.Achievement> achievementsList = new List<Achievements.Achievement>();
		achievementsList = Achievements.Instance.GetAchievementList();
		
		// The earned count comes from the saved index list; e.g. 3 earned of 12 reads "3 out of 12
		// achievements."
		numberOfAchText.text = Achievements.Instance.GetAchieved().ToString() + " out of " + achievementsList.Count.ToString() + " achievements.";
		
		float yPos = 0f;
		for(int i = 0 ; i < achievementsList.Count;i++)
		{
			
			GameObject achievementPiece;
			
			achievementPiece= Instantiate(achievementObjPreFab) as GameObject;
			achievGameObjs.Add(achievementPiece);
			achievementPiece.transform.parent = achievementsParent.transform;
			achievementPiece.transform.localEulerAngles = new Vector3(90f,0f,0f);
			achievementPiece.transform.localPosition = new Vector3(0f,0f,-yPos);
			// Row i sits at z = -40*i, so after n rows yPos is 40*n; 12 rows leave 480.
			yPos +=40f;
			
			GameObject achievementDescBox = achievementPiece.transform.Find ("AchievementDesc").gameObject ;
			
			SpriteFontTranslator achievementDesc = achievementDescBox.GetComponent<SpriteFontTranslator>() ;
			SpriteFontTranslator achievementTitle = achievementPiece.transform.Find("AchievementTitle").GetComponent<SpriteFontTranslator>() ;
			SpriteTranslator illustratedAchievementImage  = achievementPiece.transform.Find("icon").GetComponent<SpriteTranslator>();
			SpriteTranslator checkMark = achievementPiece.transform.Find("CheckMark").GetComponent<SpriteTranslator>();
			GameObject achievementFade = achievementPiece.transform.Find("achievementFade").gameObject;
			
			Ex2dWrapText wrapText = achievementDescBox.GetComponent<Ex2dWrapText>();
			
			
			SpriteTranslator tWitterFB = achievementPiece.transform.Find("TWMFBShare").GetComponent<SpriteTranslator>();
			clipper.AddSpritePlane(achievementDescBox.GetComponent<exPlane>());
			clipper.AddSpritePlane(achievementTitle.GetComponent<exPlane>());
			clipper.AddSpritePlane(illustratedAchievementImage.GetComponent<exPlane>());
			clipper.AddSpritePlane(checkMark.GetComponent<exPlane>());
			clipper.AddSpritePlane(achievementFade.GetComponent<exPlane>());
			clipper.AddSpritePlane(tWitterFB.GetComponent<exPlane>());
			
			
			// Earned rows show the earned text, push the fade plane behind (z 1) and enable the
			// share button unless in demo mode; unearned rows hide the check mark, bring the fade
			// forward and disable sharing.
			if(achievementsList[i].achieved == true )
			{
				achievementDesc.text = wrapText.WrapText(achievementsList[i].achievedDesc) ;
				achievementFade.transform.localPosition = new Vector3(0f,0f,1f);//off
				if(!GlobalVariablesHolder.demoMode){
					tWitterFB.enabled = true;
					tWitterFB.GetComponent<Collider>().enabled = true;
				}
			}
			else
			{
				achievementDesc.text = wrapText.WrapText(achievementsList[i].unAchievedDesc) ;
				checkMark.enabled = false ;
				achievementFade.transform.localPosition = new Vector3(0f,0f,-1f);//no fade
				tWitterFB.enabled = false;
				tWitterFB.GetComponent<Collider>().enabled = false;
			}
			achievementTitle.text = achievementsList[i].title ;
			
			
			
			
			
			// The icon sprite is looked up by the texture's name, so the sprite set must hold a
			// sprite named like each image resource.
			string colorString = achievementsList[i].image.name;//normal color
			illustratedAchievementImage.SetSprite(illustratedAchievementImage.GetSpriteIndex(colorString));
			
			
			
			
			
			
			
			
			
		}
		
		ScrollingCSharp scroller = GetComponent<ScrollingCSharp>();
		// One row past the last offset; for 12 rows that is 480 + 40 = 520.
		scroller.botOfList =  yPos +40f;
		scroller.topOfList = 58f;
		GetComponent<BoxCollider>().size = new Vector3(254f, 10f, 148f);
		GetComponent<BoxCollider>().center = new Vector3(-13f, 0f, -3f);
		
		Transform scrollBar = transform.Find("AchScrollBar");
		// The bar is created only on the first call; setting its name lets later calls find and
		// reuse it.
		if(scrollBar == null){
			GameObject tempObj = Instantiate(Resources.Load<GameObject>("PreFabs/AllScenes/Menu/AchScrollBar"))as GameObject;
			scrollBar = tempObj.transform;
			scrollBar.parent = transform ;
			scrollBar.gameObject.name = "AchScrollBar";
			scrollBar.localPosition = new Vector3(143f,-1f,-1f);
		}
		Transform scrollblock = scrollBar.Find("ScrollBlock"); 
		
		// Binds the bar to the scroller after its bounds are set above.
		scrollblock.GetComponent<ScrollingCSharpScrollBar>().Create(GetComponent<ScrollingCSharp>());
		
		
	}
	void DestroyObjs(){
		foreach(GameObject obj in achievGameObjs){
			Destroy(obj);
		}
		achievGameObjs.Clear();
	}
}
