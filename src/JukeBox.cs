/*
 * Drives an in-game music player. FillList builds an ordered catalogue of track paths that grows
 * as achievements are met, and StartJukeBox lays out one scrolling row per entry with Play and
 * Stop buttons. JukeBoxButton presses call back into PlaySong, Stop, FF and RW. Playback goes
 * through BackgroundMusic: PlaySongCon fades the current track, swaps the clip, updates the header
 * text and the row highlight, then restarts the AutoPlay coroutine, which advances when the clip
 * ends. currentlyPlaying is the key that highlighting, skipping and auto-advance all share, and
 * PlaySongCon indexes fileList with the requested key, so FillList must already hold it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JukeBox : MonoBehaviour 
{
	public JukeBoxButton mainStopBut;
	public JukeBoxButton mainPlayBut;
	public JukeBoxButton ffButton;
	public JukeBoxButton rwButton;
	public SpriteFontTranslator mainFileInf;
	private List<GameObject> musicItemObjs = new List<GameObject>();
	/// <summary>
	/// Keys are the resource paths handed to BackgroundMusic, and FF, RW and AutoPlay step through
	/// them in enumeration order. "UNLOCK" is a placeholder key that no button or step ever plays.
	/// </summary>
	private Dictionary<string,MusicFile> fileList = new Dictionary<string, MusicFile>();
	/// <summary>
	/// An empty string means nothing is selected, and SetDeactive is skipped in that case.
	/// </summary>
	public string currentlyPlaying = string.Empty;
	/// <summary>
	/// Holds the label data for one track. descSpFont is assigned only in StartJukeBox and only for
	/// non-UNLOCK rows, and SetActive and SetDeactive both need it.
	/// </summary>
	private class MusicFile
	{
		public string title;
		public string by;
		public SpriteFontTranslator descSpFont;
		
		public MusicFile( string newTitle, string newBy )
		{
			title = newTitle;
			by = newBy;
		}
		
		public void SetActive()
		{
			// Colours the playing row's title green; SetDeactive restores white.
			descSpFont.color = new Color32( 19, 255, 0, 255 );		
		}
		
		public void SetDeactive()
		{
			descSpFont.color = new Color( 1, 1, 1, 1 );		
		}
	}
	
	private void Start () 
	{
		// The main buttons start with no file, except Play, which starts on the first catalogue
		// key.
		mainStopBut.Create( JukeBoxButton.type.Stop, string.Empty, this );
		mainPlayBut.Create( JukeBoxButton.type.Play, "Music/BriberioFire", this );
		
		rwButton.Create( JukeBoxButton.type.RWD, string.Empty, this );
		ffButton.Create( JukeBoxButton.type.FF, string.Empty, this );
	}
	
	bool startedPlayingNewSong = false;
	public void PlaySong( string fileName )
	{
		// Any request that arrives while an earlier PlaySongCon is still running is dropped. The
		// flag is cleared only at the end of that coroutine, so rapid FF presses advance one track
		// at a time.
		if( startedPlayingNewSong ) return;
		
		startedPlayingNewSong = true;
		StartCoroutine( PlaySongCon( fileName ) );
	}	
	
	IEnumerator PlaySongCon( string fileName )
	{
		// Fades over 0.5 s and waits 0.6 s, slightly longer than the fade, before the clip is
		// swapped.
		if( BackgroundMusic.Instance.BgmOnePlaying )
		{
			BackgroundMusic.Instance.FadeOutBackgroundMusic(.5f);
		
			yield return new WaitForSeconds(.6f);
		}
		
		// Cancels the auto-advance that is waiting on the old clip, or it would see that clip stop
		// and jump ahead. The name must match StartCoroutine("AutoPlay"), because Unity's
		// name-based stop only finds coroutines started by name.
		StopCoroutine("AutoPlay");
	
		yield return null;
			
		BackgroundMusic.Instance.ChangeBackgroundMusic(fileName,false);
	
		mainFileInf.text = fileList[fileName].title;
	
		// Points the main Play and Stop buttons at the new track.
		mainPlayBut.Create( JukeBoxButton.type.Play, fileName, this );
		
		mainStopBut.Create( JukeBoxButton.type.Stop, fileName, this );

		// Moves the highlight: the old row goes back to white, then the new key becomes
		// currentlyPlaying and is lit.
		if( currentlyPlaying != string.Empty ) fileList[currentlyPlaying].SetDeactive();
		currentlyPlaying = fileName;		
		fileList[currentlyPlaying].SetActive();
		
		yield return null;
		
		StartCoroutine("AutoPlay");
		
		startedPlayingNewSong = false;
	}
	
	/// <summary>
	/// Waits for the current clip to end, then plays the next key in order. After the last track,
	/// or when the next key is the unlock placeholder, it plays nothing.
	/// </summary>
	IEnumerator AutoPlay()
	{
		GameObject bgm = GameObject.Find("Background Music");
		
		while( bgm.audio.isPlaying ) yield return null;
		
		yield return null;
		
		// If currentlyPlaying is not among the keys, the flag is never set and nothing plays.
		bool nextOne = false;
		foreach( KeyValuePair<string,MusicFile> file in fileList )
		{
			if( !nextOne )
			{
				if( file.Key == currentlyPlaying ) nextOne = true;
			}
			else if( file.Key != "UNLOCK" )
			{
				nextOne = false;
				PlaySong( file.Key );
				break;
			}
		}
	}
	
	/// <summary>
	/// Steps to the entry after currentlyPlaying and skips UNLOCK. For example, with keys
	/// BriberioFire, MainThemeTest1, UNLOCK and MainThemeTest1 playing, only UNLOCK follows, so
	/// nothing plays.
	/// </summary>
	public void FF()
	{
		bool nextOne = false;
		foreach( KeyValuePair<string,MusicFile> file in fileList )
		{
			if( !nextOne )
			{
				if( file.Key == currentlyPlaying ) nextOne = true;
			}
			else if( file.Key != "UNLOCK" )
			{
				nextOne = false;
				PlaySong( file.Key );
				break;
			}
		}	
	}
	 
	public void RW()
	{
		// Remembers the key seen just before currentlyPlaying. If the current key is first,
		// previous stays empty and nothing plays. UNLOCK is always appended last, so it is never
		// the previous key.
		string previous = string.Empty;
		foreach( KeyValuePair<string,MusicFile> file in fileList )
		{
			if( file.Key == currentlyPlaying )
			{
				if(previous!=string.Empty) PlaySong( previous );
				return;
			}
			
			previous = file.Key;
		}		
	}
	
	/// <summary>
	/// Fades out over one second and cancels auto-advance, so no next track follows.
	/// currentlyPlaying is left set, so FF and RW still step from it.
	/// </summary>
	public void Stop()
	{
		BackgroundMusic.Instance.FadeOutBackgroundMusic(1);
			
		StopCoroutine("AutoPlay");
		if( currentlyPlaying != string.Empty ) fileList[currentlyPlaying].SetDeactive();
	}
	
	/// <summary>
	/// Searches the achievement list by id. An id that is not in the list counts as not achieved.
	/// </summary>
	bool HasAchieved( int num )
	{
		List<Achievements.Achievement> achievementList = Achievements.Instance.GetAchievementList();
		foreach(Achievements.Achievement achievement in achievementList)
		{
			if( achievement.id == num ) return achievement.achieved;
		}
		
		return false;
	}
		
	public void FillList()
	{
		// Clears first because Dictionary.Add throws on a duplicate key, and this runs on every
		// StartJukeBox.
		fileList.Clear();
	
		fileList.Add("Music/BriberioFire", new MusicFile("Fire on the Briberio", "By Alex Rivera" ) );
		fileList.Add("Music/MainThemeTest1", new MusicFile("Bik Main theme", "By Alex Rivera" ) );
		
		// Tracks unlock in tiers. Each failed HasAchieved check appends one UNLOCK entry and
		// returns, so the list holds at most one UNLOCK and it is always last. For example,
		// achievement 3 met but 6 not gives two tracks, eight more, then UNLOCK: eleven entries.
		if( !HasAchieved( 3 ) )
		{
			fileList.Add("UNLOCK", new MusicFile("UNLOCK", string.Empty ) );
			return;
		}
		
		fileList.Add("Music/FireWorksTestTheme", new MusicFile("Fireworks", "By Alex Rivera" ) );
	
		fileList.Add("Music/AbductionSequence", new MusicFile("Abduction", "By Alex Rivera" ) );
		fileList.Add("Music/AbductionChairMusic", new MusicFile("Probe Chair", "By Alex Rivera" ) );
	
		fileList.Add("Music/BriberioTheme", new MusicFile("Briberio Theme", "By Alex Rivera" ) );
		
		fileList.Add("Music/AsteroidTheme", new MusicFile("Asteroids", "By Alex Rivera" ) );
		fileList.Add("Music/UFOInternalBikFreeOfCell-V2", new MusicFile("UFO Jailbreak", "By Alex Rivera" ) );
		fileList.Add("Music/PartsCollected", new MusicFile("Time to go", "By Alex Rivera" ) );
		
		fileList.Add("Music/WalkerCrazyTheme", new MusicFile("UFO Drone", "By Alex Rivera" ) );
	
		if( !HasAchieved( 6 ) )
		{
			fileList.Add("UNLOCK", new MusicFile("UNLOCK", string.Empty ) );
			return;
		}
		
		fileList.Add("Music/SandwichHeaven", new MusicFile("Sandwich Heaven", "By Alex Rivera" ) );
		
		if( !HasAchieved( 8 ) )
		{
			fileList.Add("UNLOCK", new MusicFile("UNLOCK", string.Empty ) );
			return;
		}
		
		fileList.Add("Music/RepairBriberioEscapeUFO", new MusicFile("Repair and Escape", "By Alex Rivera" ) );

		fileList.Add("Music/TalandraStowsAway", new MusicFile("Stowaway", "By Alex Rivera" ) );

		fileList.Add("Music/BrownieParty", new MusicFile("Brownie Party", "By Alex Rivera" ) );

		fileList.Add("Music/BikSpookySearching", new MusicFile("Space Hijacking", "By Alex Rivera" ) );

		fileList.Add("Music/UFOEncounterInSpace", new MusicFile("UFO Encounter", "By Alex Rivera" ) );

		fileList.Add("Music/SETIntro", new MusicFile("SET CEO", "By Alex Rivera" ) );
		
		fileList.Add("Music/BikLonging", new MusicFile("Bik Longing", "By Alex Rivera" ) );

		fileList.Add("Music/BasteTheme", new MusicFile("Planet Baste", "By Alex Rivera" ) );

		fileList.Add("Music/BasteOrbitingSpaceStation", new MusicFile("Squeegmart Station", "By Alex Rivera" ) );

		fileList.Add("Music/BasteOrbitingStationChaseSequence", new MusicFile("Squeegmart Escape", "By Alex Rivera" ) );

		fileList.Add("Music/BikBaste", new MusicFile("Distract the Umarians", "By Alex Rivera" ) );

		fileList.Add("Music/SETRuralAmmut", new MusicFile("SET Outskirts", "By Alex Rivera" ) );

		fileList.Add("Music/SETRuralAmutShirShirAttack", new MusicFile("Shir-Shir Attack", "By Alex Rivera" ) );

		fileList.Add("Music/SETCity1Explore", new MusicFile("Planet SET", "By Alex Rivera" ) );
		
		if( !HasAchieved( 11 ) )
		{
			fileList.Add("UNLOCK", new MusicFile("UNLOCK", string.Empty ) );
			return;
		}

		fileList.Add("Music/DistantCity", new MusicFile("Distant City", "By Sam Porter" ) );

		fileList.Add("Music/SETFlyUpBuilding", new MusicFile("Window Washing", "By Alex Rivera" ) );

		fileList.Add("Music/Bik_SET_Vents", new MusicFile("Vents", "By Alex Rivera" ) );
		
		if( !HasAchieved( 14 ) )
		{
			fileList.Add("UNLOCK", new MusicFile("UNLOCK", string.Empty ) );
			return;
		}
		
		fileList.Add("Music/BikBossBattle", new MusicFile("Boss Battle", "By Alex Rivera" ) );

		fileList.Add("Music/MysteriousWizard", new MusicFile("Mysterious Wizard", "By Sam Porter" ) );

		fileList.Add("Music/BikGravBoots", new MusicFile("Main Theme Reprise", "By Alex Rivera" ) );

		fileList.Add("Music/Credits", new MusicFile("Credits", "By Alex Rivera" ) );
	}
	
	public void StartJukeBox()
	{
		GetComponent<ZoomedInteractionToggle>().Align();
		
		// Runs before layout, since the rows are built from the refreshed fileList.
		FillList();
	
		Transform trans = transform;
		SpriteClippingTranslator clipping = trans.Find("JukeClipping").GetComponent<SpriteClippingTranslator>();
		
		// Clears the clipping component and destroys the earlier rows, so reopening does not stack
		// duplicates.
		clipping.Clear();
		
		DestroyObjs();
	
		float botBound = 0;
	
		// MusicItem is used for playable tracks and UnlockMusicItem for the placeholder.
		GameObject load = Resources.Load( "PreFabs/MusicItem" ) as GameObject;
		GameObject loadTut = Resources.Load( "PreFabs/UnlockMusicItem" ) as GameObject;
		GameObject newObj;
		Transform scrollArea = trans.Find("ScrollArea");
		
		bool unlockButton = false;
		foreach( string fileName in fileList.Keys )
		{
			unlockButton = false;
			if( fileName == "UNLOCK" )
			{
				newObj = Instantiate( loadTut ) as GameObject;
				unlockButton = true;
			}
			else
			{
				newObj = Instantiate( load ) as GameObject;
			}
			
			musicItemObjs.Add( newObj );
			
			Transform newTrans = newObj.transform;
	
			newTrans.parent = scrollArea;
			
			newTrans.localPosition = Vector3.zero;
	
			// Rows stack 28 units apart along negative local z: the first at 0, the second at -28,
			// the third at -56. botBound ends as 28 times the row count.
			newTrans.localPosition = new Vector3( 0, 0, -botBound );
			botBound += 28;
	
			string cutTitle = fileList[fileName].title;
			// Titles longer than 32 characters are cut to their first 27 plus "...", so a
			// 40-character title becomes 30 characters.
			if( cutTitle.Length > 32 ) cutTitle = cutTitle.Substring(0,27) + "...";
						
			if( !unlockButton )
			{
				SpriteFontTranslator titleText = 
					newTrans.Find("MusicItemText").GetComponent<SpriteFontTranslator>();
				titleText.text = cutTitle;
				// Kept so SetActive and SetDeactive can recolour this row's title later.
				fileList[fileName].descSpFont = titleText;
				
				SpriteFontTranslator byText = 
					newTrans.Find("MusicByText").GetComponent<SpriteFontTranslator>();
				byText.text = fileList[fileName].by;
		
				// Every sprite plane of the row, including the button backgrounds, is registered
				// with the clipping component.
				clipping.AddSpritePlane( titleText.GetComponent<exPlane>() );
				clipping.AddSpritePlane( byText.GetComponent<exPlane>() );
				
				Transform obj;
		
				// STOP
				Transform stopObj = newTrans.Find("StopButton");
				clipping.AddSpritePlane( stopObj.GetComponent<exPlane>() );

				// STOP
				obj = newTrans.Find("StopButtonBak");
				clipping.AddSpritePlane( obj.GetComponent<exPlane>() );
					
				// PLAY 
				Transform playObj = newTrans.Find("PlayButton");
				clipping.AddSpritePlane( playObj.GetComponent<exPlane>() );

				// PLAY 
				obj = newTrans.Find("PlayButtonBak");
				clipping.AddSpritePlane( obj.GetComponent<exPlane>() );

				// BAK
				obj = newTrans.Find("SaveItemBak");
				clipping.AddSpritePlane( obj.GetComponent<exPlane>() );
					
				// The row's buttons call PlaySong or Stop with this row's key.
				playObj.GetComponent<JukeBoxButton>().Create( 
							JukeBoxButton.type.Play, fileName, this );

				stopObj.GetComponent<JukeBoxButton>().Create( 
							JukeBoxButton.type.Stop, fileName, this );
			}
			// UNLOCK
			else 
			{
				// The placeholder row keeps its prefab text. Only its title and background are
				// registered, and it gets no buttons.
				SpriteFontTranslator titleText = 
					newTrans.Find("MusicItemText").GetComponent<SpriteFontTranslator>();
				clipping.AddSpritePlane( titleText.GetComponent<exPlane>() );
	
				Transform obj = newTrans.Find("SaveItemBak");
				clipping.AddSpritePlane( obj.GetComponent<exPlane>() );
			}
		}
		
		ScrollingCSharp scrollCont = trans.GetComponent<ScrollingCSharp>();
		// The list z runs from 17 to one row past the last row. With three rows, botBound is 84,
		// so botOfList is 112.
		scrollCont.botOfList = botBound + 28;
		scrollCont.topOfList = 17;
		
		// Reset every time, because ScrollingCSharp enlarges this same collider while dragging and
		// restores whatever size it saved.
		GetComponent<BoxCollider>().size = new Vector3( 254, 10, 148 );
		
		GetComponent<BoxCollider>().center = new Vector3( -13, 0, -3 );	
		
		Transform scrollBarObj = trans.Find("MenuScrollBar");
		
		// The scroll bar prefab is instantiated only once; later calls reuse the child named
		// MenuScrollBar.
		if( scrollBarObj == null )
		{
			GameObject newLoadObj = Instantiate( 
				Resources.Load( "PreFabs/AllScenes/Menu/MenuScrollBar" ) as GameObject ) as GameObject;
			scrollBarObj = newLoadObj.transform;
			scrollBarObj.parent = trans;
			scrollBarObj.gameObject.name = "MenuScrollBar";
			scrollBarObj.localPosition = new Vector3( 118, -1, -11 );
		}
		
		Transform scrollBlock = scrollBarObj.Find("ScrollBlock");
		scrollBlock.GetComponent<ScrollingCSharpScrollBar>().Create( scrollCont );
		
		// Starts at topOfList. ScrollUp(0) moves nothing but clamps the position and raises
		// IsScrolling, so the bar syncs.
		scrollArea.localPosition = new Vector3( 0, 0, scrollCont.topOfList );
		scrollCont.ScrollUp(0);	
	}
	
	private void DestroyObjs()
	{
		foreach( GameObject obj in musicItemObjs )
		{
			Destroy(obj);
		}
		
		// Unity defers Destroy to the end of the frame. The list is cleared at once, so new rows
		// are never destroyed with the old ones.
		musicItemObjs.Clear();
	}
	
}
