/*
 * Links to a remote app folder through a BoxitClient, uploads and downloads save files there, and
 * shows progress on child text labels. DropBoxButton calls the public methods, and each client
 * request reports back through a success or failure callback. Transfers run one file at a time:
 * each success callback starts the next request, and currentFile is the shared cursor into
 * filesToUpload or filesToDownload. On desktop players and the Windows editor, files pass through
 * a TEMPSAVEDIR folder under persistentDataPath, and pcOrMac records whether that folder has to be
 * emptied and removed at the end or on failure.
 */
using UnityEngine;
using Boxit;
using System.Collections.Generic;
using System.IO;

public class DropBoxSyncing : MonoBehaviour
{
    BoxitClient client;

    Transform trans;

    /// <summary>
    /// Staging folder for the current transfer. It is TEMPSAVEDIR on desktop; otherwise it is the
    /// save directory for uploads or persistentDataPath for downloads.
    /// </summary>
    string tempDir;
    List<string> filesToUpload;
    List<string> filesToDownload;
    /// <summary>
    /// Index of the file in flight. Upload and Download reset it to 0.
    /// </summary>
    int currentFile;

    bool pcOrMac;
    /// <summary>
    /// Set by the failure callbacks so that no further request is queued after an error.
    /// </summary>
    bool cancelUpload;
    bool cancelDownload;

    void Awake()
    {
        client = GetComponent<BoxitClient>();
        trans = transform;
    }

    public void Start()
    {
        // A link kept by the client shows the linked layout at once, which also fetches account
        // info.
        if (client.IsLinked)
        {
            Toggle(true);
        }
        else
        {
            Toggle(false);
        }
    }

    void SuccessGetAcctInfo(long requestID, AccountInfo acctInfo)
    {
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Logged in as " + acctInfo.Email;
        // Clearing DBLoginStatus2 removes the text that GetInfo put there while linking.
        trans.Find("DBLoginStatus2").GetComponent<SpriteFontTranslator>().text = string.Empty;
    }

    void FailAccountInfo(long requestID, string error)
    {
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Could not connect.";
        // This callback also handles a failed Link. It hides the transfer buttons, brings back the
        // login button and label, and reruns GetInfo.
        ToggleForStatus(false);
        ToggleButton("DBLoginStatus", true);
        ToggleButton("DBLoginButton", true);
        GetInfo();
        trans.Find("DBLoginButton").GetComponent<SpriteFontTranslator>().text = "Login to dropbox";
    }

    /// <summary>
    /// Switches between the linked layout (transfer buttons, logout button and status label) and
    /// the unlinked layout (login button only). The linked case also requests account info, whose
    /// callback fills in the status label.
    /// </summary>
    void Toggle(bool toggle)
    {
        if (toggle)
        {
            ToggleButton("DBDownloadButton", true);
            ToggleButton("DBLogoutButton", true);
            ToggleButton("DBUploadButton", true);
            ToggleButton("DBLoginStatus", true);
            ToggleButton("DBLoginButton", false);
            client.GetAccountInfo(SuccessGetAcctInfo, FailAccountInfo);
        }
        else
        {
            ToggleButton("DBDownloadButton", false);
            ToggleButton("DBLogoutButton", false);
            ToggleButton("DBUploadButton", false);
            ToggleButton("DBLoginStatus", false);
            ToggleButton("DBLoginButton", true);
        }
    }

    /// <summary>
    /// Shows or hides only the three action buttons and leaves the login controls alone. It is used
    /// to block new clicks while a transfer runs.
    /// </summary>
    void ToggleForStatus(bool toggle)
    {
        if (toggle)
        {
            ToggleButton("DBDownloadButton", true);
            ToggleButton("DBLogoutButton", true);
            ToggleButton("DBUploadButton", true);
        }
        else
        {
            ToggleButton("DBDownloadButton", false);
            ToggleButton("DBLogoutButton", false);
            ToggleButton("DBUploadButton", false);
        }
    }

    void ToggleButton(string bttnName, bool toggle)
    {
        // Disabling both the label and its collider means a hidden button also stops receiving
        // clicks.
        trans.Find(bttnName).GetComponent<SpriteFontTranslator>().enabled = toggle;
        trans.Find(bttnName).collider.enabled = toggle;
    }

    public void LogOut()
    {
        trans.Find("DBLoginButton").GetComponent<SpriteFontTranslator>().text = "Login to dropbox";
        trans.Find("DBLoginButton").collider.enabled = true;
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = string.Empty;
        // The labels are reset before Unlink runs; Toggle(false) then shows only the login button.
        client.Unlink();
        Toggle(false);
    }

    public void Login()
    {
        if (client.IsLinked)
        {
            Toggle(true);
        }
        else
        {
            SpriteFontTranslator login = trans.Find("DBLoginButton").GetComponent<SpriteFontTranslator>();
            if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                // On the Linux player the button stays clickable. The first press starts Link and
                // shows this marker text, and a second press while the marker is shown calls
                // EndAuthorization instead.
                if (login.text == "Logging in...\nForce check authentication.")
                {
                    client.EndAuthorization();
                }
                else
                {
                    login.text = "Logging in...\nForce check authentication.";
                    client.Link(SuccessLink, FailAccountInfo, false);
                }
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Other platforms disable the button while linking. Link receives true as its
                // third argument only on iPhone.
                login.text = "Logging in...";
                login.collider.enabled = false;
                client.Link(SuccessLink, FailAccountInfo, true);
            }
            else
            {
                login.text = "Logging in...";
                login.collider.enabled = false;
                client.Link(SuccessLink, FailAccountInfo, false);
            }

            // GetInfo runs 0.2 seconds after Link is requested and copies client.ZotnipSyncURL
            // into DBLoginStatus2.
            this.Invoke("GetInfo", 0.2f);
        }
    }

    void GetInfo()
    {
        // Removes the fixed authorize-page prefix and shows only the text after it. If the prefix
        // is absent, the whole value is shown.
        trans.Find("DBLoginStatus2").GetComponent<SpriteFontTranslator>().text = client.ZotnipSyncURL.Replace("https://www.dropbox.com/1/oauth/authorize?oauth_token=", string.Empty);
    }

    void SuccessLink(long requestID, oAuthToken token)
    {
        Debug.Log("Success Dropbox link");
        trans.Find("DBLoginStatus2").GetComponent<SpriteFontTranslator>().text = string.Empty;
        Toggle(true);
    }

    void Upload()
    {
        cancelUpload = false;
        currentFile = 0;
        filesToUpload = new List<string>();

        ToggleForStatus(false);

        // Desktop players and the Windows editor copy the matching saves into TEMPSAVEDIR and
        // upload those copies. Other platforms upload straight from the save directory.
        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            pcOrMac = true;
            string[] files = Directory.GetFiles(SaveSystemV1.saveDirectory);

            tempDir = Application.persistentDataPath + "/TEMPSAVEDIR";
            if (!File.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }

            foreach (string file in files)
            {
                // Only names ending in .sav or achList are sent. The copy overwrites any staged
                // file of the same name.
                if (file.EndsWith(".sav") || file.EndsWith("achList"))
                {
                    filesToUpload.Add(file);

                    FileInfo info = new FileInfo(file);

                    File.Copy(file, tempDir + "/" + info.Name, true);
                }
            }
        }
        else
        {
            pcOrMac = false;
            tempDir = SaveSystemV1.saveDirectory;
            string[] files = Directory.GetFiles(SaveSystemV1.saveDirectory);
            foreach (string file in files)
            {
                if (file.EndsWith(".sav") || file.EndsWith("achList"))
                {
                    filesToUpload.Add(file);
                }
            }
        }
        // With nothing to send, the final callback runs at once: it reports success and, on
        // desktop, removes the staging folder.
        if (filesToUpload.Count == 0)
        {
            SuccessFinalUploadFile(0, null);
        }
        else
        {
            // Starts the chain at index 0, and each success callback advances currentFile.
            UploadOneFile(filesToUpload[currentFile]);
        }
    }

    void SuccessFinalUploadFile(long requestID, MetaData metaData)
    {
        Debug.Log("last file Uploaded");

        if (pcOrMac)
        {
            string[] files = Directory.GetFiles(tempDir);

            foreach (string file in files)
            {
                File.Delete(file);
            }
            Directory.Delete(tempDir);
        }

        ToggleForStatus(true);
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Uploads Successful";
    }

    void UploadOneFile(string file)
    {
        if (cancelUpload)
        {
            return;
        }
        ToggleForStatus(false);
        FileInfo info = new FileInfo(file);

        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Uploading...\n " + info.Name;

        // Only the last file uses SuccessFinalUploadFile, which cleans up the temporary folder and
        // reports success.
        if (currentFile != filesToUpload.Count - 1)
        {
            // The local path is rebuilt from tempDir and the file name, so on desktop it reads the
            // staged copy rather than the original. The remote path keeps only the name, under Bik
            // Save Games.
            client.UploadFile(ROOT.app_folder, tempDir + "/" + info.Name, "Bik Save Games/" + info.Name, SuccessUploadOneFile, FailUpload);
        }
        else
        {
            client.UploadFile(ROOT.app_folder, tempDir + "/" + info.Name, "Bik Save Games/" + info.Name, SuccessFinalUploadFile, FailUpload);
        }
    }

    void SuccessUploadOneFile(long requestID, MetaData metaData)
    {
        Debug.Log("file uploaded");
        // This callback never runs for the last file, so the next index stays in the list. With
        // three files, indexes 0 and 1 arrive here and index 2 goes to SuccessFinalUploadFile.
        currentFile++;
        UploadOneFile(filesToUpload[currentFile]);

    }

    void FailUpload(long requestID, string error)
    {
        Debug.Log("Failed");
        // cancelUpload makes any later UploadOneFile call return without sending.
        cancelUpload = true;

        if (pcOrMac)
        {
            string[] files = Directory.GetFiles(tempDir);

            foreach (string file in files)
            {
                File.Delete(file);
            }
            Directory.Delete(tempDir);
        }

        ToggleForStatus(true);
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Uploads failure";
    }

    public void ConfirmYesUpload()
    {
        // Returns to the DropBoxSync layer without remembering the confirm layer, then starts the
        // upload.
        MainMenuEx2d.Instance.ActivateLayerDontRememberCurrent(MainMenuEx2d.Instance.transform.Find("DropBoxSync"));
        Upload();
    }

    public void ActivateConfirmUp()
    {
        // Shows the upload confirmation layer, whose yes button leads to ConfirmYesUpload.
        MainMenuEx2d.Instance.ActivateLayer(MainMenuEx2d.Instance.transform.Find("DropBoxConfirmUpload"));
    }


    public void ConfirmYesDownload()
    {
        MainMenuEx2d.Instance.ActivateLayerDontRememberCurrent(MainMenuEx2d.Instance.transform.Find("DropBoxSync"));
        Download();
    }

    public void ActivateConfirm()
    {
        MainMenuEx2d.Instance.ActivateLayer(MainMenuEx2d.Instance.transform.Find("DropBoxConfirm"));
    }

    void Download()
    {
        currentFile = 0;
        // pcOrMac is cleared here, so a failure while fetching the listing deletes nothing.
        // SuccessGetRemoteMeta sets it again on desktop.
        pcOrMac = false;
        cancelDownload = false;
        filesToDownload = new List<string>();
        ToggleForStatus(false);

        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Downloading...";
        // Asks first for the listing of the remote Bik Save Games folder; the files themselves are
        // fetched in SuccessGetRemoteMeta.
        client.GetMetaData(ROOT.app_folder, "Bik Save Games", SuccessGetRemoteMeta, FailDownload);
    }

    void SuccessGetRemoteMeta(long requestID, MetaData metaData)
    {
        // A null listing ends the download with an error before any local folder is touched.
        if (metaData == null)
        {
            ToggleForStatus(true);
            trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Download error";
            return;
        }
        filesToDownload = new List<string>();
        foreach (MetaData data in metaData.Contents)
        {
            // Folders and entries marked as deleted are skipped, and Path keeps the full remote
            // path.
            if (!data.Is_Dir && !data.Is_Deleted)
            {
                filesToDownload.Add(data.Path);
            }
        }

        // Downloads on platforms other than desktop land directly in persistentDataPath.
        tempDir = Application.persistentDataPath;
        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            pcOrMac = true;

            tempDir = Application.persistentDataPath + "/TEMPSAVEDIR";
            if (!File.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            string[] files = Directory.GetFiles(tempDir);

            // Files left in the staging folder are cleared, so only this download is copied into
            // the save directory at the end.
            foreach (string file in files)
            {
                File.Delete(file); 
            }
        }

        // With no file in the remote folder the download ends at once.
        if (filesToDownload.Count == 0)
        {
            SuccessDownloadOneFile(0, null);
            return;
        }
        // Only the first file is requested here; SuccessDownloadOneFile requests each following
        // one.
        FileInfo fInfo = new FileInfo(filesToDownload[0]);

        client.DownloadFile(ROOT.app_folder, filesToDownload[0], tempDir + "/" + fInfo.Name, SuccessDownloadOneFile, FailDownload);
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Downloading...\n" + fInfo.Name;
    }

    void SuccessDownloadOneFile(long requestID, string localFilePath)
    {
        // currentFile counts finished files. With two files, the first success makes it 1 and
        // requests index 1, and the second makes it 2 and finishes. The empty case arrives with
        // currentFile raised to 1, past a count of 0.
        currentFile++;
        if (currentFile >= filesToDownload.Count)
        {
            if (pcOrMac)
            {
                string[] files = Directory.GetFiles(tempDir);

                foreach (string file in files)
                {
                    // Only .sav and achList files are copied over the save directory, replacing
                    // saves of the same name. Every staged file is deleted either way.
                    if (file.EndsWith(".sav") || file.EndsWith("achList"))
                    {
                        FileInfo info = new FileInfo(file);

                        File.Copy(file, SaveSystemV1.saveDirectory + "/" + info.Name, true);
                    }
                    File.Delete(file);
                }

                Directory.Delete(tempDir);
            }
            ToggleForStatus(true);
            trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Downloads Successful";
        }
        else
        {
            // Once FailDownload has set cancelDownload, a late success starts no further request.
            if (!cancelDownload)
            {
                ToggleForStatus(false);
                FileInfo info = new FileInfo(filesToDownload[currentFile]);
                client.DownloadFile(ROOT.app_folder, filesToDownload[currentFile], tempDir + "/" + info.Name, SuccessDownloadOneFile, FailDownload);
                trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Downloading...\n" + info.Name;
            }
        }
    }

    void FailDownload(long requestID, string error)
    {
        Debug.Log("Failed");
        cancelDownload = true;

        // Staged copies are discarded, so a failed desktop download leaves the save directory
        // unchanged.
        if (pcOrMac)
        {
            string[] files = Directory.GetFiles(tempDir);

            foreach (string file in files)
            {
                File.Delete(file);
            }
            Directory.Delete(tempDir);
        }

        ToggleForStatus(true);
        trans.Find("DBLoginStatus").GetComponent<SpriteFontTranslator>().text = "Download failure";
    }

}
