/*
 * Routes a click on a sync-menu text button to the DropBoxSyncing component on the main menu's
 * DropBoxSync child, choosing the action by this GameObject's name.
 */
using UnityEngine;
using Boxit;

public class DropBoxButton : TextButtonBase
{
    DropBoxSyncing syncMaster;

    void Awake()
    {
        syncMaster = MainMenuEx2d.Instance.transform.Find("DropBoxSync").GetComponent<DropBoxSyncing>();
    }

    public override void OnInputDown()
    {
        // A button whose name is not listed here does nothing when pressed.
        switch (name)
        {
            case "DBLoginButton":
                syncMaster.Login();
                break;

            case "DBDownloadButton":
                syncMaster.ActivateConfirm();
                break;

            case "DBUploadButton":
                syncMaster.ActivateConfirmUp();
                break;

            case "DBLogoutButton":
                syncMaster.LogOut();
                break;

            case "DBConfirmYes":
                syncMaster.ConfirmYesDownload();
                break;

            case "DBConfirmYesUp":
                syncMaster.ConfirmYesUpload();
                break;
        }
    }
}
