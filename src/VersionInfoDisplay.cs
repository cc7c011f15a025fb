/*
 * Shows the build version, date and time, taken from a text asset split at '-'.
 */
using UnityEngine;

public class VersionInfoDisplay : MonoBehaviour 
{
    public TextAsset versionFile;

    string version = string.Empty;
    string buildDate = string.Empty;
    string buildTime = string.Empty;

	void Start ()
	{
        GetVersionInfo();
        SpriteFontTranslator spFont = GetComponent<SpriteFontTranslator>();

        spFont.text = version + "\nBuild Date: " + buildDate + "\nBuild Time: " + buildTime;
	}
	
    void GetVersionInfo()
    {
        // Expects three parts: the first is kept as it is, and the other two lose all their
        // spaces, so 'v3 - A B - C D' gives 'v3 ', 'AB' and 'CD'. Any extra '-' shifts the parts,
        // and fewer than three parts throws.
        string[] versionString = versionFile.text.Split('-');
        version = versionString[0];
        buildDate = versionString[1].Replace(" ", string.Empty);
        buildTime = versionString[2].Replace(" ", string.Empty);
    }
}
