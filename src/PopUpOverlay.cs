/*
 * Shows a news pop-up whose button text, link and picture are downloaded at start. Start parents
 * the overlay to AO.pCam, marks the pop-up active on the main-menu level, and launches setupPopup,
 * which waits for the text file, then starts the image download and fills the button from fields
 * separated by semicolons. Every frame, Update keeps the overlay 10 units below the cursor and,
 * while the menu is off, closes it on the start button. PopUpButton reads Button1Url when the link
 * button is pressed.
 */
using UnityEngine;
using System.Collections;

public class PopUpOverlay : MonoBehaviour 
{
    SpriteTranslator picSp;
    SpriteFontTranslator button1;

    Transform picTrans;
    Transform mouseTrans;
    Transform trans;
    
    string imageUrl = "http://news.example/popupimage.png";
    string txtUrl = "http://news.example/popuptext.txt";
    string textFile = string.Empty;

    public string Button1Url = string.Empty;

    void Start()
    {
        mouseTrans = AO.cursor.transform;
        trans = transform;

        picTrans = transform.Find("PopUpPic");
        picSp = picTrans.GetComponent<SpriteTranslator>();

        button1 = transform.Find("PopUpButton").GetComponent<SpriteFontTranslator>();

        StartCoroutine(setupPopup());

        trans.parent = AO.pCam.transform;
        // Zeroing the local position after reparenting places the overlay at the camera's origin;
        // Update then moves only its y.
        trans.localPosition = Vector3.zero;

        if (Application.loadedLevelName == "Bik_MainMenu")
        {
            Bik_MainMenuFunctions.Instance.popUpActive = true;
        }
        
    }

    void Update()
    {
        Vector3 pos = trans.position;
        // Follows the cursor only vertically, keeping the current world x and z.
        trans.position = new Vector3(pos.x, mouseTrans.position.y - 10f, pos.z);

        // While the menu is open, the start button is left to the menu.
        if (MainMenuEx2d.Instance.menuOn)
        {
            return;
        }
        
        if (cInput.GetButtonDown("StartButton"))
        {
            ForceOff();
            Bik_MainMenuFunctions.Instance.StartCoroutine(Bik_MainMenuFunctions.Instance.MainMenuOffExtra());
        }
    }

    IEnumerator setupPopup()
    {
        yield return StartCoroutine(GetTextFile());
        // A failed or empty download leaves the button text unchanged and Button1Url empty, and no
        // image is fetched.
        if (textFile == string.Empty)
        {
            yield break;
        }

        StartCoroutine(GetMainImage());

        // Newlines are removed before splitting, so only ';' separates the fields. The fourth
        // field holds the button text and the third holds the link, each with its key prefix
        // removed; a file with fewer than four fields throws here.
        string[] textArray = textFile.Replace("\n", string.Empty).Split(';');

        button1.text = textArray[3].Replace("button1Text = ", string.Empty);
        string link = textArray[2].Replace("button1Url = ", string.Empty);
        // Anything that is not an absolute http or https URL, such as a relative path or a mailto
        // link, is dropped.
        Button1Url = IsWebLink(link) ? link : string.Empty;
    }

    private static bool IsWebLink(string url)
    {
        System.Uri uri;
        // Whitespace is trimmed only for this check, and the untrimmed string is what gets stored.
        if (!System.Uri.TryCreate(url.Trim(), System.UriKind.Absolute, out uri))
        {
            return false;
        }
        return uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps;
    }

    IEnumerator GetTextFile()
    {
        // Cleared first so that setupPopup sees a failed request as an empty string.
        textFile = string.Empty;
        WWW www = new WWW(txtUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
            yield break;
        }
        textFile = www.text;
    }

    IEnumerator GetMainImage()
    {
        // customSize stays true unless the image download succeeds.
        picSp.customSize = true;
        yield return new WaitForEndOfFrame();
        Texture2D newText = new Texture2D(200, 150, TextureFormat.RGB24, false);
        WWW www = new WWW(imageUrl);
        yield return www;
        newText = www.texture;
        newText.filterMode = FilterMode.Point;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
            yield break;
        }
        picTrans.renderer.material.mainTexture = newText;

        picSp.customSize = false;
    }

    public void ForceOff()
    {
        Destroy(gameObject);
    }

}
