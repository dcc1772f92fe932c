/*
 * Backs up a configuration file and the executable beside it, and moves or copies whole directory
 * trees. The tree methods list every file under the source, group the files by folder, map each
 * folder from source to target, create it, and then move or copy its files. Folders with no files
 * form no group, so they are not recreated. MoveDirectory then deletes the source tree.
 */
using System.IO;
using System.Linq;

namespace Infrastructure.Common
{
    public class BackupHelper
    {
        public const string BackupDirectory = @"Backup\";

        public static void BackupConfiguration(System.Configuration.Configuration config)
        {
            // The trailing separator lets the plain concatenations below form paths such as
            // "<dir>\Backup\".
            var outputDir = Path.GetDirectoryName(config.FilePath) + Path.DirectorySeparatorChar;

            if (!Directory.Exists(outputDir + BackupDirectory))
            {
                Directory.CreateDirectory(outputDir + BackupDirectory);
            }

            var configFileName = Path.GetFileName(config.FilePath);
            // The executable name comes from the config name, e.g. "App.exe.config" becomes
            // "app.exe". The whole name is lowercased, and every ".config" in it is removed.
            var executablePath = outputDir + configFileName.ToLower().Replace(".config", string.Empty);

            File.Copy(config.FilePath, outputDir + BackupDirectory + configFileName, true);
            File.Copy(executablePath, outputDir + BackupDirectory + Path.GetFileName(executablePath), true);
        }

        public static void MoveDirectory(string source, string target)
        {
            var sourcePath = source.TrimEnd('\\', ' ');
            var targetPath = target.TrimEnd('\\', ' ');
            var dirs = Directory.EnumerateFiles(sourcePath, "*", SearchOption.AllDirectories).GroupBy(Path.GetDirectoryName);
            foreach (var directory in dirs)
            {
                // Replace swaps every occurrence of the source path, not only the prefix; e.g.
                // source C:\a, target D:\b: C:\a\sub becomes D:\b\sub.
                var dirpath = directory.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(dirpath);
                foreach (var file in directory)
                {
                    var targetFilePath = Path.Combine(dirpath, Path.GetFileName(file));
                    // File.Move throws if the destination exists, so an existing target file is
                    // deleted first.
                    if (File.Exists(targetFilePath)) File.Delete(targetFilePath);
                    File.Move(file, targetFilePath);
                }
            }
            // The recursive delete uses the untrimmed source string and also removes folders that
            // had no files.
            Directory.Delete(source, true);
        }

        public static void CopyDirectory(string source, string target, bool overwrite = false)
        {
            var sourcePath = source.TrimEnd('\\', ' ');
            var targetPath = target.TrimEnd('\\', ' ');
            var dirs = Directory.EnumerateFiles(sourcePath, "*", SearchOption.AllDirectories).GroupBy(Path.GetDirectoryName);
            foreach (var directory in dirs)
            {
                var dirpath = directory.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(dirpath);
                foreach (var file in directory)
                {
                    var targetFilePath = Path.Combine(dirpath, Path.GetFileName(file));
                    // When overwrite is false, existing target files are left unchanged and only
                    // missing ones are copied.
                    if (overwrite) File.Copy(file, targetFilePath, overwrite);
                    else if (!File.Exists(targetFilePath)) File.Copy(file, targetFilePath);
                }
            }
        }
    }
}
