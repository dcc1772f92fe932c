/*
 * Extracts a zip archive entry by entry with a chosen overwrite policy. ExtractToDirectory opens
 * the archive and passes each entry to ExtractToFile. ExtractToFile resolves the target path,
 * refuses entries that land outside the destination, creates folders, and then applies Always,
 * IfNewer or Never.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Pharmacy.Presentation.Launcher.Helper {
    internal class ImprovedZipFile {
        /// <summary>
        /// To extract zip files with better control on overwrite. Exists only in .NET Core!
        /// </summary>
        /// <remarks>Based on https://github.com/dotnet/corefx/issues/36817</remarks>
        /// <param name="sourceArchiveFileName">Location of the zip archive containing the data to extract.</param>
        /// <param name="destinationDirectoryName">Folder in which to extract the zip content to.</param>
        /// <param name="overwriteMethod">How existing files with same names are handled.</param>
        public static void ExtractToDirectory(string sourceArchiveFileName, string destinationDirectoryName, Overwrite overwriteMethod = Overwrite.IfNewer) {
            using (ZipArchive archive = ZipFile.OpenRead(sourceArchiveFileName)) {
                foreach (ZipArchiveEntry file in archive.Entries) {
                    ExtractToFile(file, destinationDirectoryName, overwriteMethod);
                }
            }
        }

        public static void ExtractToFile(ZipArchiveEntry file, string destinationPath, Overwrite overwriteMethod = Overwrite.IfNewer) {
            // A null or empty destination means the current directory.
            string destinationFullPath = Path.GetFullPath(string.IsNullOrEmpty(destinationPath) ? "." : destinationPath);
            // The trailing separator makes the prefix test exact; without it, a destination of
            // C:\dest would also accept C:\destination\file.
            if (!destinationFullPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                destinationFullPath += Path.DirectorySeparatorChar;
            string filePath = Path.GetFullPath(Path.Combine(destinationFullPath, file.FullName));
            // An entry named like ..\x resolves above the folder and throws IOException, which
            // stops extraction of the remaining entries.
            if (!filePath.StartsWith(destinationFullPath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Extracting the zip entry '" + file.FullName + "' would place it outside the destination folder.");
            string directory = Path.GetDirectoryName(filePath);
            if (directory != null)
                Directory.CreateDirectory(directory);
            // Directory entries have an empty Name, so only their folder is created.
            if (string.IsNullOrEmpty(file.Name))
                return;
            switch (overwriteMethod) {
                // Values outside the enum skip the entry silently.
                default:
                    return;
                case Overwrite.Always:
                    file.ExtractToFile(filePath, true);
                    return;
                case Overwrite.IfNewer:
                    // Compares the local last write time with the entry's timestamp; when the
                    // times are equal, the existing file is kept.
                    if (!File.Exists(filePath) || File.GetLastWriteTime(filePath) < file.LastWriteTime)
                        file.ExtractToFile(filePath, true);
                    break;
                case Overwrite.Never:
                    if (File.Exists(filePath))
                        break;
                    // Called without the overwrite flag; an existing file was already skipped just
                    // above.
                    file.ExtractToFile(filePath);
                    break;
            }
        }

        public enum Overwrite {
            Always,
            IfNewer,
            Never,
        }
    }
}
