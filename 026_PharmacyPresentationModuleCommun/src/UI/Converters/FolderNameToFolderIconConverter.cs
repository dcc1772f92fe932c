/*
 * Maps a folder name from a binding to a bitmap icon. The constructor fills a lookup table that
 * links the four system folder names to pack URIs in the module assembly. Convert looks up the
 * name, falls back to a generic folder icon when the name is not in the table, and builds a new
 * BitmapImage from the chosen URI on every call. The conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Communication.Common;
using StringComparer = System.StringComparer;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    public class FolderNameToFolderIconConverter : IValueConverter
    {
        private const string DefaultIconPath = "pack://application:,,,/Pharmacy.Presentation.Module.Communications;component/Resources/Images/folder.png";
        /// <summary>
        /// Keys compare with the invariant culture ignoring case, so a name that differs from a
        /// system folder name only in letter case still gets the special icon.
        /// </summary>
        private readonly Dictionary<string, string> _specialFoldersIconPaths = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public FolderNameToFolderIconConverter()
        {
            _specialFoldersIconPaths[SystemFolder.InboxFolderName] =
                "pack://application:,,,/Pharmacy.Presentation.Module.Communications;component/Resources/Images/inbox.png";
            _specialFoldersIconPaths[SystemFolder.SentFolderName] =
                "pack://application:,,,/Pharmacy.Presentation.Module.Communications;component/Resources/Images/sent.png";
            _specialFoldersIconPaths[SystemFolder.TrashFolderName] =
                "pack://application:,,,/Pharmacy.Presentation.Module.Communications;component/Resources/Images/trash.png";
            _specialFoldersIconPaths[SystemFolder.DraftsFolderName] =
                "pack://application:,,,/Pharmacy.Presentation.Module.Communications;component/Resources/Images/new-message.png";
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-string value fails this cast and keeps the default icon.
            var folderName = value as string;
            var imagePath = DefaultIconPath;
            if (folderName != null && _specialFoldersIconPaths.ContainsKey(folderName))
            {
                imagePath = _specialFoldersIconPaths[folderName];
            }
            // BitmapImage accepts UriSource only between BeginInit and EndInit, so the steps must
            // stay in this order.
            var bitmapDecoder = new System.Windows.Media.Imaging.BitmapImage();
            bitmapDecoder.BeginInit();
            bitmapDecoder.UriSource = new Uri(imagePath);
            bitmapDecoder.EndInit();

            return bitmapDecoder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
