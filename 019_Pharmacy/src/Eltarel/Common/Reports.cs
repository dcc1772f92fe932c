namespace Eltarel.Common
{
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Reports written from the Excel resources.
    /// </summary>
    public static class Reports
    {
        /// <summary>
        /// Asks where to save a copy of the Excel resource and writes it there. Returns the saved
        /// file opened for the report to be written, or null when the user cancels.
        /// </summary>
        public static FileStream SaveExcelReport(string resourceName, IWin32Window owner, SaveFileDialog dialog, string fileName, string title)
        {
            if (dialog == null)
            {
                dialog = new SaveFileDialog();
            }
            dialog.Title = title.Localizable();
            dialog.FileName = fileName;
            dialog.Filter = "Excel files (*.xlsx)|*.xlsx".Localizable();
            if (dialog.ShowDialog(owner) != DialogResult.OK)
            {
                return null;
            }
            File.Copy(Resources.ResourcePath(resourceName), dialog.FileName, true);
            return new FileStream(dialog.FileName, FileMode.Open, FileAccess.ReadWrite);
        }
    }
}
