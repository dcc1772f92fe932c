/*
 * Turns a stored file's bytes into a WPF BitmapImage for preview. Image files are decoded directly
 * and documents are rendered from the first page through PDFConverter. A null contract, missing
 * FileData or any other file type yields null.
 */
using System.IO;
using System.Windows.Media.Imaging;
using Pharmacy.Common.Converter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.Common.Business.File
{
    public static class FileInfoDataContractExtensions
    {
        public static BitmapImage RetrieveImage(this FileInfoDataContract fileInfo)
        {
            if (fileInfo != null && fileInfo.FileData != null)
            {
                if (fileInfo.Type == FileType.Image)
                {
                    return fileInfo.FileData.Data.GetBitmapImage();
                }
                else if (fileInfo.Type == FileType.Document)
                {
                    // The stream wraps the byte array only for this conversion; GetBitmapImage
                    // runs before the using block disposes it.
                    using (var ms = new MemoryStream(fileInfo.FileData.Data))
                    {
                        return PDFConverter.GetFirstPageBitmap(ms).GetBitmapImage();
                    }
                }
            }

            return null;
        }
    }
}
