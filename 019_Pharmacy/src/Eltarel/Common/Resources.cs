namespace Eltarel.Common
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The Excel files (templates) the application keeps as resources: a file imported by the
    /// user stands in the user's resource folder; until then the file shipped beside the program
    /// (in its Resources folder) is used.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The user's resource folder.
        /// </summary>
        public static string UserResourcesPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.ProductName, "Resources"); }
        }

        /// <summary>
        /// The path of a resource: the user's copy when imported, else the shipped one.
        /// </summary>
        public static string ResourcePath(string resourceName)
        {
            string userPath = Path.Combine(UserResourcesPath, resourceName);
            return File.Exists(userPath) ? userPath : Path.Combine(Application.StartupPath, "Resources", resourceName);
        }

        /// <summary>
        /// Asks for an Excel file and keeps it as the resource; false when the user cancels.
        /// </summary>
        public static bool ImportExcelResource(IWin32Window owner, OpenFileDialog dialog, string resourceName)
        {
            dialog.Filter = "Excel files (*.xlsx)|*.xlsx".Localizable();
            if (dialog.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            Directory.CreateDirectory(UserResourcesPath);
            File.Copy(dialog.FileName, Path.Combine(UserResourcesPath, resourceName), true);
            return true;
        }
    }
}
