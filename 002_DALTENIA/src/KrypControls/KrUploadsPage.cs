using DALTENIA.Dialogs;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// The uploads module: what the signed-in user uploaded on each Online server, and the uploads
    /// that the upload wizard hands to it.
    /// </summary>
    public class KrUploadsPage : KrBasePanel
    {
        internal bool refreshRequired = false;

        internal void LogoutServer(string serverIP)
        {
        }

        internal void UploadFileRequest(frmUploadFile dlg)
        {
        }

        internal void RefreshGridItem(string fileId, string serverIP)
        {
        }
    }
}
