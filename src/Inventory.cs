using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;



/// <summary>
/// This class is contains all of the global inventory lists, and all global inventory funtions as well
/// </summary>
public class Inventory : MonoBehaviour {
	
	/// <summary>
	/// An enum for the differing states the inventory can be in. This enabled the checking
	/// of different button states/interactions
	/// </summary>
	public enum InventoryModes { Use = 0, Examine = 1, Combine = 2}


	/// <summary>
	/// An class for the character inventory overwrite lists
	/// </summary>
	public class CharacterInventory
	{
		private string characterName;

		private List<string> characterInventory;

		public CharacterInventory(string charName, List<string> charInv)
		{
			characterName = charName;
			// The list passed in is copied, so later changes to the caller's list do not reach the
			// stored inventory. getCharInventory, however, returns the live list.
			characterInventory = new List<string>(charInv);
		}

		public string getCharName
		{
			get { return characterName; }
		}

		public List<string> getCharInventory
		{
			get { return characterInventory; }
		}

		public void SetNewInventory(List<string> newInv)
		{
			characterInventory = new List<string>(newInv);
		}

		public void InjectInvItem(string item)
		{
			characterInventory.Add(item);
		}


		public void PullOutInvItem(string item)
		{
			characterInventory.Remove(item);
		}
	}

	#region Internal Classes
	public class InvItem
	{
		public InvItem(string id, string realname, string lookdesc, Dictionary<string, subItem> subitems)
		{
			ID = id;
			realName = realname;
			lookDesc = lookdesc;
			subItems = new Dictionary<string, subItem>(subitems);
		}

		public string ID { get; private set; }
		public string realName { get; private set; }
		public string lookDesc { get; private set; }
		public Dictionary<string, subItem> subItems { get; private set; }



		public class subItem
		{
			public subItem(string id, string _fn, string speakchar, string spktype, string invcomb, string addinv, string speech)
			{
				ID = id;
				fn = _fn;
				speakChar = speakchar;
				spkType = spktype;
				invCombine = invcomb;
				addInv = addinv;
				_speech = speech;
			}

			public string ID { get; private set; }
			public string fn { get; private set; }
			public string speakChar { get; private set; }
			public string spkType { get; private set; }
			public string invCombine { get; private set; }
			public string addInv { get; private set; }
			public string _speech { get; private set; }
		}
	}
	#endregion
	// the delegate for the inventory events
	public delegate void InventoryAction();
	#region variables
		/// <summary>
		/// The loaded XML
		/// </summary>
		private XmlDocument doc = new XmlDocument();		
		/// <summary>
		///  The nodelist for the actual <scene> nodes
		/// </summary>
		private XmlNodeList nodeList;
		/// <summary>
		/// The root node, the <Dialogue> node
		/// </summary>
		private XmlNode root;
		/// <summary>
		/// the generic inventory dictionary, based on the id of the inventory item
		/// </summary>
		private Dictionary<string, InvItem> genericInvDictionary = new Dictionary<string, InvItem>();

		public XmlNode getGenericInventoryXml { get { return root; } }


		/// <summary>
		/// The prefab used for each inventory icon
		/// </summary>
		public GameObject invPrefab;
		
		/// <summary>
		/// reference to inventory singleton
		/// </summary>
		private static Inventory instance = null;

		/// <summary>
		/// Inventory icons pulled from choreographer are plucked from the various,
		/// pages they are stored in and sent here. This is a root parent transform
		/// </summary>
		public Transform poolParent;


		public static Inventory Instance
		{
			get 
			{
				return instance;
			}
		}
		
		/// <summary>
		/// If set to true the inventory will be available
		/// </summary>
		public bool iMode = false;
		
		/// <summary>
		/// This is the <read>text</read> element
		/// </summary>
		private SpriteFontTranslator descTextObj;
		
		/// <summary>
		/// list of filenames that represent the inventory the player has
		/// </summary>
		public List<string> inventory = new List<string>();
		
		/// <summary>
		/// list of real names for the real name version of the items (when some items are not present)
		/// </summary>
		public List<string> inventoryRealNames = new List<string>();		
		
		/// <summary>
		/// The current pages to display the inventory icons
		/// </summary>
		private List<Transform> ActivePages = new List<Transform>();

		
		/// <summary>
		/// A list of inventories attached to different characters
		/// </summary>
		static List<CharacterInventory> _Inventories = new List<CharacterInventory>()
		{
			new CharacterInventory("Ammut", new List<string>()),
			new CharacterInventory("Bik", new List<string>()),
			new CharacterInventory("Talandra", new List<string>())
		};
		
		/// <summary>
		/// default text for the description element
		/// </summary>
		public string defaultdesc;
		
		
		public bool rearrange = false;
		
		
		/// <summary>
		/// The current mode the inventory is set to
		/// </summary>
		private InventoryModes currentInventoryMode = InventoryModes.Examine;
		
		/// <summary>
		/// The current page of inventory icons that are displayed
		/// </summary>
		private int currentPage = 1;
		
		/// <summary>
		/// The control center object, very important, seems to always be pushed around a bit
		/// </summary>
		private GameObject controlCenter;
		
		/// <summary>
		/// the sequences inventory items
		/// </summary>
		public Dictionary<string,InvItem> _currentInventorySeq { get; private set; }
		
		
		public Dictionary<string,InvItem> currentInventorySeq	
		{
			get { return _currentInventorySeq; }
		}
	
		
		/// <summary>
		/// for the walkpopup menu to know that the inventory was brought up by clicking the pointer object menu.
		/// I know it's lame. It was a quick fix
		/// </summary>
		public bool fromMenuButton = false;
		
		/// <summary>
		/// Events turn on and off for the inventory
		/// </summary>
		public event InventoryAction TurnOn;
		public event InventoryAction TurnOff;

		private List<string> DeactiveItems = new List<string>();
		private int numberOfPages = 0;

		public List<string> GetDeactiveItems { get { return DeactiveItems; } }

		private static Dictionary<string, int> bsh;


		/// <summary>
		/// returns the last clicked interactor
		/// </summary>
		/// <value>
		/// The last clicked world object.
		/// </value>
		public Interactor lastClickedWorldObject { get; private set; }


		//====================================
		// Methods below
		//------------------------------------
		private void ClearAllInventories()
		{
		}
		
		
		/// <summary>
		/// Sets the current mode.
		/// </summary>
		/// <param name='newMode'>
		/// New mode.
		/// </param>
		public void SetCurrentMode(InventoryModes newMode)
		{
			currentInventoryMode = newMode;

            switch (newMode)
            {
				case InventoryModes.Examine:
					AO.cursor.SetMouseCursor("mouseLook");
					TurnOnAllInvIcons();
                    break;
				case InventoryModes.Combine:
					AO.cursor.SetMouseCursor("combineInv");
					TurnOnAllInvIcons();
                    break;
				case InventoryModes.Use:
					AO.cursor.SetMouseCursor("mouseHand");
					TurnOnAllInvIcons();
					TurnOffNonUsedItems();
					descTextObj.text = "Use an item with: \n" + (Instance.lastClickedWorldObject != null ? Instance.lastClickedWorldObject.objrealname : string.Empty);
                    break;
                    
			}
			
		}
		/// <summary>
		/// Gets the current inventory mode.
		/// </summary>
		/// <value>
		/// The getcurrent inv mode.
		/// </value>
		public InventoryModes getCurrentInvMode
		{ get { return currentInventoryMode; } }




		/// <summary>
		/// returns the list of inventories set for the player for particular characters
		/// </summary>
		public static List<CharacterInventory> GetInventoriesList
		{
			get
			{
				return _Inventories;
			}
		}

		
		/// <summary>
		/// Writes the currently loaded inventory to a specified character (for persistence)
		/// </summary>
		/// <param name='newInv'>
		/// the new inventory list
		/// </param>
		/// <param name='character'>
		/// the name of the character whose inventory you are overwriting
		/// </param>
		public static void SetInventory(List<string> newInv, string character)
		{
			// iterate through the character inventories
			foreach (CharacterInventory charInv in _Inventories)
			{
				if (charInv.getCharName == character)
				{

					charInv.SetNewInventory(newInv);
					return;
				}
			}
			
			
			// An unknown character name is only logged, and no inventory is changed.
			Debug.LogError("Character " + character + " Does not exist");
			return;
		}
			
		/// <summary>
		/// Gets the inventory.
		/// </summary>
		/// <returns>
		/// The inventory.
		/// </returns>
		/// <param name='character'>
		/// Character.
		/// </param>
		public static List<string> GetInventory(string character)
		{
			foreach (CharacterInventory charInv in _Inventories)
			{
				if (charInv.getCharName == character)
				{
					return charInv.getCharInventory;
				}
			}
			
			
			Debug.LogError("ERROR, " + character + " inventory not found");
			// An unknown character gets a new empty list, so changes made to it are not stored.
			return new List<string>();
		}




		/// <summary>
		/// removes a single string from character inventory
		/// </summary>
		/// <param name="character">the character name</param>
		/// <param name="item">the item</param>
		public static void RemoveSingleItem(string character, string item)
		{
			foreach (CharacterInventory charInv in _Inventories)
			{
				if (charInv.getCharName == character)
				{
					charInv.PullOutInvItem(item);
					break;
				}
			}
		}




		/// <summary>
		/// Injects the single item into a character's inventory
		/// </summary>
		/// <param name="character">the character name</param>
		/// <param name="item">the new item</param>
		public static void InjectSingleItem(string character, string item)
		{
			foreach (CharacterInventory charInv in _Inventories)
			{
				if (charInv.getCharName == character)
				{
					charInv.InjectInvItem(item);
					break;
				}
			}
		}



	
		/// <summary>
		/// returns the real name of the inventory item at the given index
		/// </summary>
		/// <returns>
		/// The inventory real names getter.
		/// </returns>
		/// <param name='num'>
		/// Num.
		/// </param>
		public string inventoryRealNamesGetter(int num)
		{
			return inventoryRealNames[num];
		}
		


		#region start methods
		/// <summary>
		/// set the instance of inventory
		/// </summary>
		void OnEnable()
		{
			// The static instance always points to the most recently enabled Inventory and becomes
			// null on disable. Static callers such as TurnOnAllInvIcons assume it is set.
			instance = this;
			
			IconInventory.selectedInv = null;
		}
		
		void OnDisable()
		{
			instance = null;
			
			IconInventory.selectedInv = null;	
		}


		void Awake()
		{
			loadCurrentPlayerInventory(false);
		}

		/// <summary>
		/// Sets up reference variables
		/// </summary>
		void Start()
		{
			String xmlString = DialogueXmlReader.ReturnStringFromFile(DialogueXmlReader.PathToXmlDir + "Inventory.xml");
			doc.Load(new StringReader(xmlString));
			root = doc.DocumentElement;		

			camera.enabled = false;
			this.GetComponent<TouchInteractionWithLayerSelect>().enabled = false;
			controlCenter = GameObject.Find("Control Center");
			iMode = controlCenter.GetComponent<GameManager>().iMode;
			this.descTextObj = this.transform.parent.Find("InventoryMenuButtons/Description").GetComponent<SpriteFontTranslator>();
		}
		#endregion
		
		
			/// <summary>
		/// used for passing inventory from Instructor to a character
		/// </summary>
		public void loadCurrentPlayerInventory(bool arrangeIcons)
		{
			if (AO.player == null)
			{
				AO.player = GameObject.FindGameObjectWithTag("Player");
			}
			// A copy is taken, so edits to inventory stay apart from the stored character list
			// until SaveCurrentInventoryToCurrentPlayer writes them back.
			inventory = new List<string>( GetInventory(AO.player.name));
			
			if (arrangeIcons)
			{
				rearrangeicons();
			}
						
		}

		public void loadCurrentPlayerInventory()
		{
			loadCurrentPlayerInventory(true);
		}
		
		
		public void SaveCurrentInventoryToCurrentPlayer()
		{
			SetInventory(this.inventory, AO.player.name);	
		}
		
		
		/// <summary>
		/// toggles off inventory mode
		/// </summary>
		public void ForceOff()
		{
			if(iMode)
				StartCoroutine(ToggleMode());
	
			
		}



		public void ForceOffNoMenuOut()
		{

			FastForward.Instance.ResetTime();

			this.camera.enabled = false;
			this.GetComponent<TouchInteractionWithLayerSelect>().enabled = false;
			GameObject.Find("Camera2d").GetComponent<testTouch>().enabled = true;
			AO.gamePointer.GetComponent<CustomCursor>().noClickevent = false;
			iMode = false;
			controlCenter.GetComponent<GameManager>().iMode = false;

			if (TurnOff != null)
			{
				TurnOff();
			}

			AO.cursor.CursorPointerMode(true);
		}

		
		
		/// <summary>
		/// Lower level methods for inventory turn on and off
		/// </summary>
		/// <returns>
		/// The mode.
		/// </returns>
		public IEnumerator ToggleMode()
		{
			if(iMode)
			{
				FastForward.Instance.ResetTime();
				
				ForceOffNoMenuOut();

				IconInventory.selectedInv = null;
				GameObject.Find("ZoomedViewObjects").GetComponent<ZoomedViewObjectsDefaultSetup>().Show();

				clearinv();
				yield break;
			}
			
			else
			{
				AO.Instance.cancelWait = true;

				this.camera.enabled = true;

				AO.MouseWaitIcon(true);

				if(TurnOn != null)
				{
					TurnOn();
				}
				
				GameObject useWithObj = GameObject.Find("InventoryUseWithButton");
				useWithObj.GetComponent<SpriteTranslator>().Transparency = .4f;
				useWithObj.collider.enabled = false;
				
				
				rearrangeicons();
				
				SyncScreenSize();
				yield return null;
				fromMenuButton = false;

    			// This runs after a frame has been yielded. It reads the object that was active
    			// when the inventory opened, and Use mode then shows its name.
    			lastClickedWorldObject = (InteractionDialogue.activeObject.GetComponent<Interactor>());
				
				
				
				this.GetComponent<TouchInteractionWithLayerSelect>().enabled = true;
				GameObject.Find("Camera2d").GetComponent<testTouch>().enabled = false;
				
				GameObject.Find("ZoomedViewObjects").GetComponent<ZoomedViewObjectsDefaultSetup>().Hide();
				
				AO.gamePointer.GetComponent<CustomCursor>().noClickevent = true;
				iMode = true;
				controlCenter.GetComponent<GameManager>().iMode = true;
				GameObject.Find("InventoryInteractButton").SendMessage("stateon");
				GameObject.Find("InventoryCurrentInv").SendMessage("stateoff");
				
				yield return null;
				AO.MouseWaitIcon(false);

				AO.cursor.SetMouseCursor("mouseHand");
				
				SetCurrentMode(InventoryModes.Use);
				
				// The game is paused only after the icons are built, the mode is set and two
				// frames have passed. ForceOffNoMenuOut undoes this through FastForward's
				// ResetTime.
				Time.timeScale = 0;
				yield break;
			}
		}
		
		private void SyncScreenSize()
		{
			Transform parent = this.transform.parent;
			// Viewport (0,0) and (1,1) give the world-space corners of this camera, which are used
			// to anchor the menu parts to the left edge.
			Vector3 tl = camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
			Vector3 br = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));

			// this is the x width
			float width = br.x - tl.x;

			// set the border to the base size and it's own sync screen size
			parent.Find("InventorySpriteBorder").
				GetComponent<SpriteBorderTranslator>().
					SyncToScreenSizePointerCam(AO.pCam);
			
			
			Transform interactionButtons = parent.Find("InventoryMenuButtons/InteractionButtonsInventory");
			interactionButtons.position = new Vector3(interactionButtons.position.x,
											interactionButtons.position.y,
											br.z - 5);
			
			Transform pages = parent.Find("Pages");
			
			float posX = 0;
			
			// On wide screens (aspect above 1.4) the pages are anchored from the right, 272 - 29
			// units in from the right edge. Otherwise they sit 60 units in from the left. Exactly
			// 3:2 gets another 27.5.
			if (AO.pCam.aspect > 1.4)
			{
				posX = tl.x + (width - 272) + 29;
			}
			else
			{
				posX = tl.x + 60;
			}
			
			if (AO.pCam.aspect == 1.5f)
			{
				posX += 27.5f;
			}
			
			
			pages.position = new Vector3(posX,
											pages.position.y,
											br.z - 60);
			
			Transform invCurrentBase = parent.Find("InventoryMenuButtons/InventoryCurrentInv");
			invCurrentBase.position = new Vector3(tl.x + 20,
											invCurrentBase.position.y,
											tl.z + 20);
			Transform invCurrUseWith = parent.Find("InventoryMenuButtons/UseWithTextInventory");
			invCurrUseWith.position = new Vector3(invCurrentBase.position.x + 30,
											invCurrUseWith.position.y, invCurrentBase.position.z + 10);	
			
			invCurrentBase.localPosition += new Vector3(0, 0, -5000);
			invCurrUseWith.localPosition += new Vector3(0, 0, -5000);
			
			Transform invDescription = parent.Find("InventoryMenuButtons/Description");
			invDescription.position = new Vector3(tl.x + 20,
											invDescription.position.y,
											tl.z + 20);
			
			invDescription.localPosition = new Vector3(0, invDescription.localPosition.y, invDescription.localPosition.z);
			
		}

		/// <summary>
		/// Rearrangeicons. Since the number of possible inventory icons would never fit on one page
		/// They are being forced into pages. The default is at a maximum 8 icons/page.
		/// The way it works is that the old parents are destroyed each time one menu closes and a new one opens.
		/// </summary>
		public void rearrangeicons()
		{
			// clearinv runs first so the icons of the previous layout go back to poolParent and
			// the old page objects are destroyed before new ones are built; without it pages would
			// pile up and page names would repeat.
			clearinv();
			inventoryRealNames.Clear();
			int pageint = 1;
			int iconsOnThisPage = 0;
			int maxIcons = 7;
			int row = 0;
			float posY = 0;
			bool instantiateNew = true;
			float posX = -29;
			
			currentPage = 1;
			
			DeactiveItems.Clear();
			numberOfPages = 0;
			
			for (int i = 0; i < inventory.Count; i++)
			{
				
				// we have exceeded the max icons per page
				// time to cycle to a new page object
				
				if (iconsOnThisPage > maxIcons)
				{
					iconsOnThisPage = 0;
					pageint++;
					instantiateNew = true;
				}
				
				// check to see if a new parent object needs to be added
				if (instantiateNew)
				{
					GameObject newparchild = new GameObject("page" + pageint.ToString());
					newparchild.transform.parent = this.transform.parent.Find("Pages");
					newparchild.transform.localPosition = new Vector3(0, 0, -5000);
					newparchild.transform.localScale = Vector3.one;
					ActivePages.Add(newparchild.transform);
					instantiateNew = false;

					// page 1 vs the rest				
					if (pageint == 1)
					{
						posY = 0;
					}
					
					else
					{
						posY = 47;
					}

					numberOfPages++;
				}
					
				// find the parent GameObject
				Transform parGO = this.transform.parent.Find("Pages/page" + pageint.ToString());

                string newName = "INV" + inventory[i];

                GameObject invGO = null;

				// Icons are reused from poolParent first, and only instantiated when the pool is
				// empty. clearinv is what returns icons to that pool.
				if(poolParent.childCount > 0)
				{
					invGO = poolParent.GetChild(0).gameObject;
					invGO.transform.rotation = this.transform.rotation;
				}
				else
				{
                	invGO = Instantiate(invPrefab,
                                        new Vector3(0,0,0),
                    				this.transform.rotation) as GameObject;
				}
				IconInventory iconInv = invGO.GetComponent<IconInventory>();
				
				invGO.transform.parent = parGO;
				
				// This position is only temporary. The real slot position is set further down,
				// after the row check.
				invGO.transform.localPosition =	new Vector3(0, 1, 0);
				
				invGO.GetComponent<BoxCollider>().size = new Vector3(58, 48, .2f);
				
				iconInv.iconName = inventory[i];
				
				// CheckInvForDeactive returns true when the item has no interaction with the
				// active object. Such an icon is faded, loses its collider, and is listed in
				// DeactiveItems.
				if (CheckInvForDeactive(InteractionDialogue.activeObjectName, inventory[i]) == true)
				{
					invGO.collider.enabled = false;
					invGO.transform.Find("choiceOutline").GetComponent<SpriteTranslator>().enabled = false;
					invGO.GetComponent<SpriteTranslator>().Transparency = TogglePopUpInteractionMenu.transparencyLevel;
					DeactiveItems.Add(inventory[i]);
				}
				else
				{
					SpriteTranslator outline = invGO.transform.Find("choiceOutline").GetComponent<SpriteTranslator>();
					outline.color = new Color32(38, 37, 37, 255);
					outline.enabled = true;
					invGO.collider.enabled = true;
					invGO.GetComponent<SpriteTranslator>().Transparency = 1f;
				}
				InvItem currentInvItem = null;

				// The item data is looked up in this order: the sequence overrides, then the
				// generic list, then the "default" entry. If Inventory.xml has no "default" entry,
				// an unknown item throws here.
				if (currentInventorySeq.ContainsKey(inventory[i]))
				{
					currentInvItem = currentInventorySeq[inventory[i]];
				}
				else if(genericInvDictionary.ContainsKey(inventory[i]))
				{
					currentInvItem = genericInvDictionary[inventory[i]];
				}
				else
				{
					currentInvItem = genericInvDictionary["default"];
				}

				iconInv.description = currentInvItem.lookDesc;

				iconInv.realName = currentInvItem.realName;
				
				// inventoryRealNames is refilled by each rearrange in the same order as inventory and
				// kept when the inventory closes, so inventoryRealNamesGetter(i) matches inventory[i]
				// as it was at the last rearrange.
				inventoryRealNames.Add(currentInvItem.realName);
				
				invGO.name = newName;

                int id = invGO.GetComponent<SpriteTranslator>().GetSpriteIndex(inventory[i]);
                invGO.GetComponent<SpriteTranslator>().SetSprite(id);
				
				// check to see if it's built up 4 times in a row
				if (row == 4)
				{
					posY -= 47;
					row = 0;
					posX = -29;
				}
				
				invGO.transform.localPosition = new Vector3 (posX, 1, posY);
				
				row++;
				iconsOnThisPage += 1;
				posX += 68;
				
			}
				
			
			// currentPage was set back to 1 above, so the first page is always the one shown after
			// a rearrange.
			ChangePage(1);
					
		}
		
		/// <summary>
		/// The result is inverted: true means the item should be deactivated. An item with no entry
		/// in the sequence overrides is always deactivated.
		/// </summary>
		public bool CheckInvForDeactive(string objectName, string invName)
		{
			
			InvItem currentInvItem = null;
			
			if (currentInventorySeq.ContainsKey(invName))
			{
				currentInvItem = currentInventorySeq[invName];
			}
			
			bool allChecked = false;
			bool onecheck = false;

			if (currentInvItem != null)
			{
				// objectState defaults to 1 when the active object has no Interactor. In state 1 a
				// sub-item ID equal to the bare object name counts as a match. In every state,
				// object name + "State" + state also counts, for example "DoorState2".
				int objectState = 1;
	
				if (InteractionDialogue.activeObject.GetComponent<Interactor>())
				{
					objectState = InteractionDialogue.activeObject.GetComponent<Interactor>().objectState;
				}
				
				
				foreach (InvItem.subItem sub in currentInvItem.subItems.Values)
				{
					if (objectState == 1)
					{
						if (sub.ID == objectName)
						{
							onecheck = true;
							break;
						}
					}
					
					if (sub.ID == objectName + "State" + objectState)
					{
						onecheck = true;
						break;
					}
				}
				
			}

			
			if (allChecked || onecheck)
			{
				return false;
			}
			else
			{
				return true;
			}
			
		}
		
		public void PageButton(string btnName)
		{
			switch (btnName)
			{
				case "pgDown":
					IncreasePage();
					break;
				case "pgUp":
					DecreasePage();
					break;
				case "pgDown2":
					IncreasePage();
					break;
				case "pgUp2":
					DecreasePage();
					break;
			}
		}
		
		private void IncreasePage()
		{
			if (currentPage < numberOfPages)
			{
				// The post-increment passes the old page number, but ChangePage reads the
				// currentPage field, which already holds the new value.
				ChangePage(currentPage++);
			}
		}

		private void DecreasePage()
		{
			if (currentPage > 1)
			{
				ChangePage(currentPage--);
			}
		}
		
		
		private void ChangePage(int page)
		{
		
			InvPagebutton pgUpButton = this.transform.parent.Find("InventoryMenuButtons/InteractionButtonsInventory/pgUp")
				.GetComponent<InvPagebutton>();
			InvPagebutton pgDownButton = this.transform.parent.Find("InventoryMenuButtons/InteractionButtonsInventory/pgDown")
				.GetComponent<InvPagebutton>();
			
			InvPagebutton pgUpButton2 = this.transform.parent.Find("InventoryMenuButtons/InteractionButtonsInventory/pgUp2")
				.GetComponent<InvPagebutton>();
			InvPagebutton pgDownButton2 = this.transform.parent.Find("InventoryMenuButtons/InteractionButtonsInventory/pgDown2")
				.GetComponent<InvPagebutton>();
			
			
			// The buttons are first all switched on or off by the page count. Then the down
			// buttons are disabled on the last page and the up buttons on the first page. With no
			// pages at all, currentPage 1 and numberOfPages 0 leave every button off.
			if (numberOfPages > 1)
			{
				pgUpButton.enabled = true;
				pgDownButton.enabled = true;
				
				pgUpButton2.enabled = true;
				pgDownButton2.enabled = true;
			}
			else
			{
				pgUpButton.enabled = false;
				pgDownButton.enabled = false;
				
				pgUpButton2.enabled = false;
				pgDownButton2.enabled = false;
			}
			
			if (currentPage == numberOfPages)
			{
				pgDownButton.enabled = false;
				pgDownButton2.enabled = false;
			}
			
			if (currentPage == 1)
			{
				pgUpButton.enabled = false;
				pgUpButton2.enabled = false;
			}
			
			string pgNum = currentPage.ToString();
			
			// The page number is read back from the page object's name. The current page is placed
			// at local z 0 and every other page is pushed to z 5000, out of view.
			foreach (Transform tr in ActivePages)
			{
				
				string pgNameCheck = tr.name.Replace("page", string.Empty);
				
				if (pgNum == pgNameCheck)
				{
					tr.localPosition = Vector3.zero;
				}
				else
				{
					tr.localPosition = new Vector3(0, 0, 5000);
				}
			}
		}
		
		protected void clearinv()
		{
			List<Transform> poolList = new List<Transform>();
			
			// preventive, in the game the parent pages (and their children) are attached as children to the
			// actual inventory parent. The test was you cannot detach the children from a parent while they are in 
			// inside a foreach loop themselves. Thus the temporary list was added.
			foreach (Transform page in ActivePages)
			{
				foreach (Transform parGO in page)
				{
					poolList.Add(parGO);
				}
			
				page.DetachChildren();
			}
			
			// Pooled icons are renamed and moved far away with colliders off, so they can be
			// neither found by their "INV" name nor clicked.
			foreach (Transform tr in poolList)
			{
				tr.name = "invItem";
				tr.parent = poolParent;
				tr.transform.localPosition = new Vector3(5000, 5000, 5000);
				tr.collider.enabled = false;
			}
			
			
			for (int i = 0; i < ActivePages.Count; i++)
			{
				GameObject deleteGO = ActivePages[i].gameObject;
				
				// DestroyImmediate removes the page now rather than at the end of the frame.
				// rearrangeicons then builds pages with the same names straight away and finds
				// them through transform.Find.
				DestroyImmediate(deleteGO);
			}
			
			ActivePages.Clear();
		}
		
		//used for combing inventory items
		private void changeMouse(string item)
		{
			// If a cursor that matches a removed item is in use, or is stored as the previous
			// cursor, it goes back to the plain pointer.
			if (AO.cursor.currentPointer == item)
			{
				AO.cursor.SetMouseCursor("mousePointer");
				AO.cursor.previousPointer = "mousePointer";
				
			}
			else if (AO.cursor.previousPointer == item)
			{
				AO.cursor.previousPointer = "mousePointer";	
			}
		}
		
		/// <summary>
		/// Invcombine. Combining two inventory items (item1 and item2) and adding a third (newitem)
		/// clearing the inventory destroys all icons in the inventory spread accross 4 pages. 
		/// The for loop iterates through these. Then all of the current items are removed. Then a new one added.
		/// </summary>
		/// <param name='item1'>
		/// Item1. Inventory item
		/// </param>
		/// <param name='item2'>
		/// Item2. Inventory item
		/// </param>
		/// <param name='newitem'>
		/// Newitem. New inventory item
		/// </param>
		public void invcombine(string item1, string item2, string newitem)
		{
			clearinv();
			
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			
			inventory.Remove(item1);
			inventory.Remove(item2);
			AO.PlaySuccessSound();
			if (!inventory.Contains(newitem))
			{
				inventory.Add(newitem);
			}
			
			// While the inventory is open, the clicked world object is made active again before
			// rearrangeicons, because the deactivation check reads
			// InteractionDialogue.activeObject. The active object is then set to the player
			// afterwards.
			if (iMode)
			{
				InteractionDialogue.SetActiveObject(lastClickedWorldObject.gameObject);
			}
						
			
			rearrangeicons();
			changeMouse(item1);
			changeMouse(item2);
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();
			InteractionDialogue.SetActiveObject(AO.player);
			IconInventory.selectedInv = null;
			
			if (iMode)
			{
				instance.SetCurrentMode(InventoryModes.Combine);
			}
			
		}
		
		/// <summary>
		/// Addinv. Adds a new inventory item to the old list, clears the old one and rearranges it
		/// </summary>
		/// <param name='item'>
		/// Item.
		/// </param>
		public void addinv(string item)
		{
			// A comma-separated string is treated as a list. Spaces are stripped before the split,
			// so "a, b" gives "a" and "b". Items already held are never added twice.
			if (item.Contains(","))
			{
				string[] itemList = item.Replace(" ", string.Empty).Split(',');
				addinv(itemList);
			}
			else {
				AO.PlaySuccessSound();
				AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
				if (!inventory.Contains(item))
				{
					inventory.Add(item);
				}
				
				rearrangeicons();
			}
		}
		
		/// <summary>
		/// Overwrite of addinv but this one just takes a collection if strings
		/// </summary>
		/// <param name='items'>
		/// Items.
		/// </param>
		public void addinv(string[] items)
		{
			AO.PlayAudioClip("Sounds/ding2", 0.2f);
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			foreach (string item in items)
			{
				if (!inventory.Contains(item))
				{
					inventory.Add(item);
				}
			}
			
			rearrangeicons();
		}
		
		public void pickupInv(string item, string worldObjectName)
		{
			GameObject itemWorldObj = GameObject.Find(worldObjectName);
			itemWorldObj.GetComponent<SpriteTranslator>().enabled = false;
			itemWorldObj.collider.enabled = false;
			addinv(item);
			
		}
		
		/// <summary>
		/// Overwrite ot hte addinv for one string with potentially comma ending strings
		/// </summary>
		/// <param name='item'>
		/// Item.
		/// </param>
		public void addinvSTART(string item)
		{
			// Same list rules as addinv, but with no sound and no icon rebuild, so the icons stay
			// stale until the next rearrangeicons.
			if (item.Contains(","))
			{
				string[] itemList = item.Replace(" ", string.Empty).Split(',');
				addinvSTART(itemList);
			}		
			else
			{
				if (!inventory.Contains(item))
				{
					inventory.Add(item);
				}
			}	
					
		}
		
		/// Overwrite ot hte addinv for one collection of strings with potentially comma ending strings
		public void addinvSTART(string[] items)
		{
			foreach (string item in items)
			{
				if (!inventory.Contains(item))
				{
					inventory.Add(item);
				}
			}
		}
		
		/// <summary>
		/// Tradeinv. Trades two items. Generally for choices and not truly existing within the game for fun. It doesn't occur.
		/// </summary>
		/// <param name='item1'>
		/// Item1.
		/// </param>
		/// <param name='item2'>
		/// Item2.
		/// </param>
		public void tradeinv(string item1, string item2)
		{
			clearinv();
			
			AO.PlaySuccessSound();
			
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			
			if (item1.Contains(","))
			{
				string[] newItems = item1.Replace(" ", string.Empty).Split(',');
				foreach (string newItem in newItems)
				{
					inventory.Remove(newItem);
				}
			}
			
			else
			{		
				inventory.Remove(item1);
			}
			
			// Every item named in item1 is removed before those in item2 are added, so an item
			// named on both sides ends up held.
			if (item2.Contains(","))
			{
				string[] newItems = item2.Replace(" ", string.Empty).Split(',');
				foreach (string newItem in newItems)
				{
					if(!inventory.Contains(newItem))
					{
						inventory.Add(newItem);
					}
				}
			}
			
			else
			{
				if (!inventory.Contains(item2))
				{
					inventory.Add(item2);
				}
			}
			
			rearrangeicons();
			changeMouse(item1);
			changeMouse(item2);
			
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();
			
		}
		
		/// <summary>
		/// Loseinv. An inventory item is destroyed
		/// </summary>
		/// <param name='item'>
		/// Item.
		/// </param>
		public void loseinv(string item)
		{
			
			AO.PlaySuccessSound();
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			clearinv();
			
			if (item.Contains(","))
			{
				string[] newItems = item.Replace(" ", string.Empty).Split(',');
				foreach (string newItem in newItems)
				{
					inventory.Remove(newItem);
				}
			}
			
			else
			{
				inventory.Remove(item);
			}
			
			rearrangeicons();
			changeMouse(item);
			
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();

		}


		/// <summary>
		/// overwrite for loseinv that specify whether or not you want a sound to be played
		/// </summary>
		/// <param name="item"></param>
		/// <param name="playSound"></param>
		public void loseinv(string item, bool playSound)
		{
			if (playSound)
				AO.PlaySuccessSound();

			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			clearinv();
			
			if (item.Contains(","))
			{
				string[] newItems = item.Replace(" ", string.Empty).Split(',');
				foreach (string newItem in newItems)
				{
					inventory.Remove(newItem);
				}
			}
			
			else
			{
				inventory.Remove(item);
			}
			
			rearrangeicons();
			changeMouse(item);
			
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();

		}
		
		/// <summary>
		/// completely clears the current inventory
		/// </summary>
		public void ClearCurrentInventory()
		{
			clearinv();
			inventory.Clear();
			
			GameObject.Find("InventoryCurrentInv").GetComponent<CurrentInvItem>().turnOff();
		}





		/// <summary>
		/// cycles the inventory icons
		/// </summary>
		/// <param name="forward">if true go to next icon</param>
		public void CycleInventoryItems(bool forward)
		{
			if (!AO.cursor.noMenuBarMode)
			{
				// don't do this in the inventory mode
				if (!AO.controlcenter.GetComponent<GameManager>().iMode)
				{
					// don't do this if the custom cursor si currently set to wait
					if (AO.cursor.currentPointer != "mouseWait")
					{
						if (inventory.Count == 0)
						{
							return;
						}

						// If the current cursor item is not held, IndexOf returns -1, so going
						// forward selects index 0 and going back selects the last item.
						int currInvItemIndex = inventory.IndexOf(AO.cursor.currentInvItem);
						if (forward)
						{
							currInvItemIndex++;
						}
						else
						{
							currInvItemIndex--;
						}

						// The index wraps at both ends. Going forward from the last of 5 items
						// gives index 5, which wraps to 0.
						if (currInvItemIndex == inventory.Count)
						{
							currInvItemIndex = 0;
						}

						if (currInvItemIndex < 0)
						{
							currInvItemIndex = inventory.Count - 1;
						}
						foreach (Transform page in this.transform.parent.Find("Pages"))
						{
							Transform invIcon = page.Find("INV" + inventory[currInvItemIndex]);
							if (invIcon != null)
							{
								invIcon.gameObject.GetComponent<IconInventory>().CycleSelect();
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// for instruction book menu, turn on all the icons in the current menu
		/// </summary>
		public static void TurnOnAllInvIcons()
		{
			Transform pages = Inventory.Instance.transform.parent.Find("Pages");
			
			foreach (Transform childPage in pages)
			{
				foreach (Transform invIcon in childPage)
				{
					invIcon.GetComponent<SpriteTranslator>().Transparency = 1f;
					invIcon.collider.enabled = true;
					invIcon.Find("choiceOutline").GetComponent<SpriteTranslator>().enabled = false;
				}
			}
		}
		
		
		/// <summary>
		/// for instruction book menu, toggle off the deactivated items in the current menu
		/// </summary>
		public static void TurnOffNonUsedItems()
		{
			Transform pages = Inventory.Instance.transform.parent.Find("Pages");
			
			foreach (Transform childPage in pages)
			{
				foreach (Transform invIcon in childPage)
				{
					IconInventory icon = invIcon.GetComponent<IconInventory>();
					if (Inventory.Instance.GetDeactiveItems.Contains(icon.iconName))
					{
						invIcon.GetComponent<SpriteTranslator>().Transparency = TogglePopUpInteractionMenu.transparencyLevel;
						invIcon.collider.enabled = false;
					}
					else
					{
						invIcon.Find("choiceOutline").GetComponent<SpriteTranslator>().enabled = true;
					}
				}
			}
		}





		// Checks an inventory list for a specific item, incase overwrite of generic inventory in sequence file
		/// <summary>
		/// Inventories the contains.
		/// </summary>
		/// <returns>
		/// The contains.
		/// </returns>
		/// <param name='invItem'>
		/// Inv item.
		/// </param>
		public bool InventoryContains(string invItem)
		{
			if (inventory.Contains(invItem))
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// grabs the <Inventory> node inside the sequence file for the sequence controller.
		/// this is instantiated by the SequenceController class inside the InitializeSequenceController method
		/// </summary>
		public void SetCurrentInvSeq()
		{
			// The dictionary is replaced before the null check, so currentInventorySeq is empty
			// rather than null when there is no sequence document. rearrangeicons relies on this.
			_currentInventorySeq = new Dictionary<string, InvItem>();

			if (SequenceController.Instance.sequenceDoc == null)
			{
				return;
			}

			XmlNode invSeqNode = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode("//Inventory");

			foreach (XmlNode invNode in invSeqNode.ChildNodes)
			{
				string invItemId = string.Empty;
				string realName = string.Empty;
				string lookDesc = string.Empty;
				Dictionary<string, InvItem.subItem> invSubDict = new Dictionary<string, InvItem.subItem>();
				
				// Nodes without an id are skipped. A repeated item id makes Add throw, while a
				// repeated sub-item id is only logged and the first one is kept.
				if (invNode.Attributes["id"] == null)
				{
				}
				else
				{
					invItemId = invNode.Attributes["id"].Value;	
					if (invNode.Attributes["realName"] != null)
					{
						realName = invNode.Attributes["realName"].Value;
					}
					
					if (invNode.Attributes["lookDesc"] != null)
					{
						lookDesc = invNode.Attributes["lookDesc"].Value;
					}

					foreach (XmlNode subItemNode in invNode.ChildNodes)
					{
						string id = string.Empty;
						string fn = string.Empty;
						string speakChar = string.Empty;
						string spktype = string.Empty;
						string invCombine = string.Empty;
						string addInv = string.Empty;

						if (subItemNode.Attributes["id"] == null)
						{
						}
						else
						{
							id = subItemNode.Attributes["id"].Value;
							
							if (subItemNode.Attributes["fn"] != null)
							{
								fn = subItemNode.Attributes["fn"].Value;
							}
							
							if (subItemNode.Attributes["spkChar"] != null)
							{
								speakChar = subItemNode.Attributes["spkChar"].Value;
							}
							
							if (subItemNode.Attributes["spkType"] != null)
							{
								spktype = subItemNode.Attributes["spkType"].Value;
							}
							
							if (subItemNode.Attributes["invCombine"] != null)
							{
								invCombine = subItemNode.Attributes["invCombine"].Value;
							}
							
							if (subItemNode.Attributes["addInv"] != null)
							{
								addInv = subItemNode.Attributes["addInv"].Value;
							}

							if (invSubDict.ContainsKey(id))
							{
								Debug.Log("ERROR Two inventory interactions with same name: " + id);
							}
							else
							{
								invSubDict.Add(id, new InvItem.subItem(id, fn, speakChar, spktype, invCombine, addInv, subItemNode.InnerText));
							}
						}
					}
					
					_currentInventorySeq.Add(invItemId, new InvItem(invItemId, realName, lookDesc, invSubDict));
				}
			}

			// The generic items are read from the AllScenes scene in Inventory.xml. Each entry
			// needs a realName attribute whenever it has a name, or .Value throws. Start must have
			// loaded root before this runs.
			XmlNode rootInvDefaultNode = root.SelectSingleNode("//scene[@name='AllScenes']");

			genericInvDictionary = new Dictionary<string, InvItem>();
			foreach (XmlNode invDefNode in rootInvDefaultNode.ChildNodes)
			{
				if (invDefNode.Attributes["name"] != null)
				{
					string invDefId = invDefNode.Attributes["name"].Value;
					string invDefRealName = invDefNode.Attributes["realName"].Value;
					string invDefLooKDesc = invDefNode.InnerText;
					Dictionary<string, InvItem.subItem> newInv = new Dictionary<string, InvItem.subItem>();
					genericInvDictionary.Add(invDefId, new InvItem(invDefId, invDefRealName, invDefLooKDesc, newInv));
				}
			}
		}

		/// <summary>
		/// Returns null when either the item or its sub-item is not in the current sequence
		/// overrides.
		/// </summary>
		public InvItem.subItem ReturnSubItem(string InvItemTop, string subItem)
		{
			if (_currentInventorySeq.ContainsKey(InvItemTop))
			{
				if (_currentInventorySeq[InvItemTop].subItems.ContainsKey(subItem))
				{
					return _currentInventorySeq[InvItemTop].subItems[subItem];
				}
			}

			return null;
		}



	#endregion
}
