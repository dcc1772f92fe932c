/*
 * Lets the user pick several files in a dialog, reads each supported one into a file contract, and
 * hands the batch to the view model. The click handler checks each file's extension against the
 * image and document extension lists, marks the file as an image or a document, and reads its
 * bytes. A failure on one file is reported to the view model and in a message box, and the loop
 * goes on to the next file. The dialog's filter is built from the same two lists.
 */
using Infrastructure.Image;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for AttachScannedImagesView.xaml
    /// </summary>
    public partial class AttachScannedImagesView : System.Windows.Controls.UserControl
    {
        public AttachScannedImagesView()
        {
            // The view model is set before InitializeComponent so that the XAML bindings see it
            // from the start.
            this.DataContext = Helpers.ViewModelCreator.TryCreate<AttachScannedImagesViewModel>();
            InitializeComponent();
        }
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Multiselect = true, Title = Pharmacy.Presentation.Views.Resources.AttachScannedImagesView.ImportButton_ToolTip, Filter = BuildFileFilters(), FilterIndex = 0 };

            using (dialog)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    List<FileInfoDataContract> filesToImport = new List<FileInfoDataContract>();
                    foreach (string filePath in dialog.FileNames)
                    {
                        try
                        {
                            string fileName = Path.GetFileName(filePath);
                            string fileExtension = Path.GetExtension(fileName);
                            // Files are documents by default and become images only when the
                            // extension is in the image list.
                            FileType fileType = FileType.Document;
                            if (!IsFileExtensionSupported(fileExtension))
                            {
                                // This goes to the catch below, so an unsupported file is reported
                                // and skipped instead of stopping the whole batch.
                                throw new Exception("Invalid file extension.");
                            }

                            if (ImageFileProcessor.SupportedImageExtensions.Any(i => i.Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                fileType = FileType.Image;
                                // Image names lose their extension but document names keep it, so
                                // "scan.PNG" becomes "scan" and "report.pdf" stays "report.pdf".
                                fileName = Path.GetFileNameWithoutExtension(fileName);
                            }

                            // Read errors also land in the catch, so the file is left out of the
                            // batch.
                            byte[] data = File.ReadAllBytes(filePath);
                            filesToImport.Add(new FileInfoDataContract()
                            {
                                Name = fileName,
                                Type = fileType,
                                CreationDate = DateTime.UtcNow,
                                FileData = new FileDataContract() { Data = data }
                            });
                        }
                        catch (Exception ex)
                        {
                            (this.DataContext as AttachScannedImagesViewModel).OnImportFileException(ex);
                            System.Windows.Forms.MessageBox.Show(string.Format(Pharmacy.Presentation.Resources.Global.FileIoException, Path.GetFileName(filePath)) + Environment.NewLine + ex.Message, Pharmacy.Presentation.Resources.Global.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // If every chosen file failed, the view model is not called.
                    if (filesToImport.Any())
                    {
                        (this.DataContext as AttachScannedImagesViewModel).OnImportFiles(filesToImport);
                    }
                }
            }
        }

        private bool IsFileExtensionSupported(string fileExtension)
        {
            // The match ignores case across both lists, so ".JPG" matches ".jpg".
            return ImageFileProcessor
                    .SupportedImageExtensions
                    .Union(ImageFileProcessor.SupportedDocumentExtensions)
                    .Any(i => i.Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Builds alternating description and pattern entries joined by "|", as the WinForms dialog
        /// filter expects.
        /// </summary>
        private string BuildFileFilters()
        {
            var filter = string.Empty;

            var extensions = ImageFileProcessor
                .SupportedImageExtensions
                .Union(ImageFileProcessor.SupportedDocumentExtensions)
                .OrderBy(i => i);

            // The first entry groups every pattern, joined by ";", under one description, for
            // example "*.jpg;*.pdf".
            var allSupportedFiles = string.Join(";", extensions.Select(i => "*" + i.ToLower()));
            filter += Pharmacy.Presentation.Resources.Global.OpenDialogAllSupportedFiles + "|" + allSupportedFiles;
            foreach (var extension in extensions)
            {
                // Each extension then gets its own entry, so ".pdf" adds "|PDF|*.pdf".
                filter += "|" + extension.Replace(".", string.Empty).ToUpper() + "|*" + extension.ToLower();
            }

            return filter;
        }
    }
}
