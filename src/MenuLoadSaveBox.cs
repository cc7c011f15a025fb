/*
 * Builds the scrolling list of save files used by the menu's load and save screens. The public
 * Activate methods choose a mode and a container depth; CreateButtons then reads the save
 * directory through BuildFileLists, replaces every row with a new prefab instance, registers each
 * row's sprites with the menu's clipping component, and sets up the scroll range, the scroll bar,
 * the new-save box in save mode and the load tabs in the load modes. Each SaveFile keeps its row
 * so that DestroyButton can remove one row, after which RefreshButtonLayout closes the gap. Rows
 * are spaced 28 units apart along negative local z.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class MenuLoadSaveBox : MonoBehaviour 
{

    /// <summary>
    /// Rebuilt on every CreateButtons call, with the newest files first.
    /// </summary>
    List<SaveFile> loadFilesList = new List<SaveFile>();
    List<GameObject> buttonsList = new List<GameObject>();
    
    public class SaveFile
    {
        public string fileName;
        public string date;
        public string time;
        public GameObject buttonObj;
    }

    /// <summary>
    /// Appends .sav when the name lacks it, then returns the first entry with that exact,
    /// case-sensitive name, or null; for example, slot1 is looked up as slot1.sav.
    /// </summary>
    public SaveFile getSaveFile(string fileName)
    {
        if (!fileName.Contains(".sav"))
            fileName += ".sav";
        foreach (SaveFile file in loadFilesList)
        {
            if (file.fileName == fileName)
            {
                return file;
            }
        }
        return null;
    }

    void BuildFileLists(SortMethod sortMethod)
    {
        DirectoryInfo d = new DirectoryInfo(SaveSystemV1.saveDirectory);

        //sort by last edit date
        FileInfo[] files = d.GetFiles().OrderByDescending(f => f.LastWriteTime).ToArray();

        loadFilesList.Clear();

        foreach (FileInfo file in files)
        {
            // Only files with a .sav extension count, and the comparison is case-sensitive.
            if (file.Extension == ".sav")
            {
                // Names starting with autosave or as_, in any letter case, are auto-saves: the
                // save and user-load modes skip them, and the auto-save mode keeps only them.
                if (sortMethod == SortMethod.Save && (file.Name.ToLower().StartsWith("autosave") || file.Name.ToLower().StartsWith("as_")))
                    continue;
                if (sortMethod == SortMethod.LoadUser && (file.Name.ToLower().StartsWith("autosave") || file.Name.ToLower().StartsWith("as_")))
                    continue;
                if (sortMethod == SortMethod.loadAutoSV &&  !file.Name.ToLower().StartsWith("autosave") && !file.Name.ToLower().StartsWith("as_"))
                    continue;

                SaveFile sf = new SaveFile();
                sf.fileName = file.Name;
                // Date and time use the current culture's short formats.
                sf.date = file.LastWriteTime.ToShortDateString();
                sf.time = file.LastWriteTime.ToShortTimeString();
                loadFilesList.Add(sf);
            }
        }
    }

    /// <summary>
    /// Restacks the remaining rows in list order at z = 0, -28, -56 and so on; used after a row is
    /// removed.
    /// </summary>
    public void RefreshButtonLayout()
    {
        float sum = 0;
        foreach(GameObject button in buttonsList)
        {
            button.transform.localPosition = Vector3.zero;
            button.transform.localPosition = new Vector3(0, 0, -sum);
            sum += 28;
        }
    }

    /// <summary>
    /// Removes only the row object; its SaveFile entry stays in loadFilesList until the next
    /// rebuild.
    /// </summary>
    public void DestroyButton(SaveFile file)
    {
        buttonsList.Remove(file.buttonObj);
        Destroy(file.buttonObj);
    }

    public void DestroyButtons()
    {
        foreach (GameObject button in buttonsList)
        {
            Destroy(button);
        }
        buttonsList.Clear();
    }

    void CreateButtons(SortMethod method)
    {
        // 77 is the container depth used when no mode-specific depth is given.
        CreateButtons(method, 77);
    }

    void CreateButtons(SortMethod method, float zPosContainer)
    {
        SpriteClippingTranslator spClipping = MainMenuEx2d.Instance.GetComponent<SpriteClippingTranslator>();
        // The registered planes are cleared before the rows they belong to are destroyed and
        // rebuilt.
        spClipping.Clear();

        BuildFileLists(method);

        DestroyButtons();

        GameObject prefab = Resources.Load("PreFabs/AllScenes/Menu/SaveItem") as GameObject;
        Transform container = transform.Find("LoadSaveScroll");
        // The container starts at the given depth, which also becomes the top of the scroll range
        // below.
        container.transform.localPosition = new Vector3(0, 0, zPosContainer);
        float sumZPos = 0;

        foreach (SaveFile file in loadFilesList)
        {
            GameObject createdButton = Instantiate(prefab) as GameObject;
            buttonsList.Add(createdButton);
            file.buttonObj = createdButton;

            Transform createdTransform = createdButton.transform;
            createdTransform.parent = container;
            createdTransform.localPosition = Vector3.zero;
            // Row n is placed at z = -28n, so the first row is at 0 and the third at -56.
            createdTransform.localPosition = new Vector3(0, 0, -sumZPos);
            sumZPos += 28;
            
            string fileName = file.fileName.Replace(".sav", string.Empty);
            // Names longer than 32 characters are cut to 27 characters plus an ellipsis, 30 in
            // all; a name of exactly 32 characters stays whole.
            if (fileName.Length > 32)
            {
                fileName = fileName.Substring(0, 27) + "...";
            }
            SpriteFontTranslator spFont = createdTransform.Find("SaveText").GetComponent<SpriteFontTranslator>();
            spFont.text = fileName;

            SpriteFontTranslator spDateFont = createdTransform.Find("DateText").GetComponent<SpriteFontTranslator>();
            spDateFont.text = file.date + " - " + file.time;

            spClipping.AddSpritePlane(spFont.GetComponent<exPlane>());
            spClipping.AddSpritePlane(spDateFont.GetComponent<exPlane>());
            spClipping.AddSpritePlane(createdTransform.Find("SaveItemBak").GetComponent<exPlane>());

            //Create load/save buttons
            if (method == SortMethod.loadAutoSV || method == SortMethod.LoadUser)
            {
                // The load modes enable the row's load button and bind it to this file, while save
                // mode enables the save button instead, so only one of the two is enabled here.
                Transform saveButtonTransform = createdTransform.Find("saveLoadButton");
                SpriteFontTranslator spLoadFont = saveButtonTransform.GetComponent<SpriteFontTranslator>();
                spLoadFont.enabled = true;
                saveButtonTransform.collider.enabled = true;
                spClipping.AddSpritePlane(spLoadFont.GetComponent<exPlane>());
                saveButtonTransform.GetComponent<MenuSaveLoadButton>().Create(MenuSaveLoadButton.type.Load, file);
            }
            else
            {
                Transform saveButtonTransform = createdTransform.Find("saveSaveButton");
                SpriteFontTranslator spSaveFont = saveButtonTransform.GetComponent<SpriteFontTranslator>();
                spSaveFont.enabled = true;
                saveButtonTransform.collider.enabled = true;
                spClipping.AddSpritePlane(spSaveFont.GetComponent<exPlane>());
                saveButtonTransform.GetComponent<MenuSaveLoadButton>().Create(MenuSaveLoadButton.type.Save, file);
            }

            //Create del buttons
            Transform delButtonTransform = createdTransform.Find("saveDelButton");
            // Every row gets a delete button bound to its file.
            delButtonTransform.GetComponent<MenuSaveLoadButton>().Create(MenuSaveLoadButton.type.Delete, file);

            spClipping.AddSpritePlane(delButtonTransform.GetComponent<exPlane>());
            spClipping.AddSpritePlane(createdTransform.Find("saveDelButBak").GetComponent<exPlane>());
            spClipping.AddSpritePlane(createdTransform.Find("DelButBak").GetComponent<exPlane>());
        }

        ScrollingCSharp scrollingCSharp = GetComponent<ScrollingCSharp>();
        // With three rows sumZPos ends at 84, so the bottom of the scroll range is 112.
        scrollingCSharp.botOfList = sumZPos + 28;
        scrollingCSharp.topOfList = zPosContainer;

        GetComponent<BoxCollider>().size = new Vector3(254, 10, 148);
        GetComponent<BoxCollider>().center = new Vector3(-13, 0, -3);

        //Create the scrollBar
        Transform scrollBarTransform = transform.Find("MenuScrollBar");
        // The scroll bar is created once and reused on later rebuilds; it is found by name, so its
        // name must be set.
        if (scrollBarTransform == null)
        {
            GameObject createdScrollBar = Instantiate(Resources.Load("PreFabs/AllScenes/Menu/MenuScrollBar") as GameObject) as GameObject;
            scrollBarTransform = createdScrollBar.transform;
            scrollBarTransform.parent = transform;
            createdScrollBar.name = "MenuScrollBar";
            scrollBarTransform.localPosition = new Vector3(118,-1,8);
        }

        Transform scrollBlock = scrollBarTransform.Find("ScrollBlock");
        // Gives the scroll bar this object's ScrollingCSharp again after every rebuild.
        scrollBlock.GetComponent<ScrollingCSharpScrollBar>().Create(GetComponent<ScrollingCSharp>());

        //Create the textInputBox for saving
        Transform newsaveBox = transform.Find("NewSaveBox");
        if (newsaveBox != null)
        {
            // Any earlier new-save box or load tabs are destroyed, and they are recreated only in
            // the mode that uses them. Unity carries out Destroy at the end of the frame, so the
            // old object is still present while the new one is added under the same name.
            Destroy(newsaveBox.gameObject);
        }

        if (method == SortMethod.Save)
        {
            GameObject createdNewSaveBox = Instantiate(Resources.Load("PreFabs/AllScenes/Menu/NewSaveBox") as GameObject) as GameObject;
            newsaveBox = createdNewSaveBox.transform;
            newsaveBox.parent = transform;

            spClipping.AddSpritePlane(newsaveBox.Find("SaveItemBak").GetComponent<exPlane>());
            spClipping.AddSpritePlane(newsaveBox.Find("SaveItemBak2").GetComponent<exPlane>());

            createdNewSaveBox.name = "NewSaveBox";
            newsaveBox.localPosition = new Vector3(0, 10, 72.5f);
        }
        Transform loadTabs = transform.Find("LoadTabs");
        if (loadTabs != null)
        {
            Destroy(loadTabs.gameObject);
        }
        if (method == SortMethod.loadAutoSV || method == SortMethod.LoadUser)
        {
            GameObject createdLoadTabs = Instantiate(Resources.Load("PreFabs/AllScenes/Menu/LoadTabs") as GameObject) as GameObject;
            createdLoadTabs.name = "LoadTabs";
            loadTabs = createdLoadTabs.transform;
            loadTabs.parent = transform;
            loadTabs.localPosition = new Vector3(0, 10, 78);
            // The tab that matches the current mode gets its active color.
            if (method == SortMethod.LoadUser)
            {
                loadTabs.Find("Tab1").GetComponent<LoadTabButton>().ActivateColor();
            }
            if (method == SortMethod.loadAutoSV)
            {
                loadTabs.Find("Tab2").GetComponent<LoadTabButton>().ActivateColor();
            }
        }
    }

    public void ActivateLoad()
    {
        // The load screens place the container at 49, and the save screen places it at 39.
        CreateButtons(SortMethod.LoadUser, 49);
    }

    public void ActivateLoadAutoSv()
    {
        CreateButtons(SortMethod.loadAutoSV, 49);
    }

    public void ActivateSaves()
    {
        CreateButtons(SortMethod.Save, 39);
    }

    /// <summary>
    /// Decides which files BuildFileLists keeps and which button each row enables.
    /// </summary>
    public enum SortMethod
    {
        loadAutoSV,
        LoadUser,
        Save,
    }
}
