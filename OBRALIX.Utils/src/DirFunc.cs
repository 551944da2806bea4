using System.Windows.Forms;
using Microsoft.Win32;
using OBRALIX.Resources;

namespace OBRALIX.Utils
{
    /// <summary>
    /// Description résumée de DirFunc.
    /// </summary>
    public class DirFunc
    {
        public DirFunc(){}

        /// <summary>
        /// Boîte de dialogue permettant de sélectionner un répertoire
        /// </summary>
        /// <returns>Répertoire sélectionné</returns>	
        public static string GetFolderBrowser()
        {
            // Stays Strings.None when the dialog is closed without OK, so callers get that value
            // on cancel.
            string strFolderBrowser = Strings.None;
            FolderBrowserDialog FolderBrowser = new FolderBrowserDialog();
            FolderBrowser.Description = "Select the directory that you want to use as .";
            FolderBrowser.ShowNewFolderButton = false;
            // The dialog starts in the application's startup folder, and creating new folders from
            // it is turned off.
            FolderBrowser.SelectedPath = Application.StartupPath;

            // Show the FolderBrowserDialog.
            DialogResult result = FolderBrowser.ShowDialog();
            if(result == DialogResult.OK)
                strFolderBrowser = FolderBrowser.SelectedPath;
            return strFolderBrowser;
        }
    }
}
