/*
 * Copies and relocates files for backup. One routine saves a configuration file and a companion
 * file beside it into a Backup subfolder; two routines mirror a directory tree into another
 * location by moving or copying its files. The tree routines list every file recursively, group
 * the files by their containing folder, rebuild each folder under the target by swapping the path
 * prefix, and then handle the files one by one. No state is kept between calls.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;

namespace Infrastructure.Common
{
    public class BackupHelper
    {
        /// <summary>
        /// Relative folder name joined after the configuration file's directory; its trailing
        /// backslash lets a file name be appended directly.
        /// </summary>
        public const string BackupDirectory = @"Backup\";

        public static void BackupConfiguration(Configuration config)
        {
            var directoryPath = Path.GetDirectoryName (config.FilePath);
            if (!Directory.Exists(directoryPath + Path.DirectorySeparatorChar + BackupDirectory))
            {
                Directory.CreateDirectory(directoryPath + Path.DirectorySeparatorChar + BackupDirectory);
            }

            var configFileName = Path.GetFileName(config.FilePath);
            var backupedConfigFilePath = config.FilePath;
            // The companion name is the config file name lowercased with every ".config" removed,
            // so "Settings.Db.config" gives "settings.db" in the same folder; File.Copy throws if
            // that file is absent.
            var backupedDatabaseConfigFilePath = directoryPath + Path.DirectorySeparatorChar + configFileName.ToLower().Replace(".config", string.Empty);

            // Both copies overwrite any earlier backup with the same name.
            File.Copy(backupedConfigFilePath, directoryPath + Path.DirectorySeparatorChar + BackupDirectory + configFileName, true);
            File.Copy(backupedDatabaseConfigFilePath, directoryPath + Path.DirectorySeparatorChar + BackupDirectory + Path.GetFileName(backupedDatabaseConfigFilePath), true);
        }

        public static void MoveDirectory(string source, string target)
        {
            // Trailing backslashes and spaces are trimmed so the prefix lines up with the folder
            // names that GetDirectoryName returns for the enumerated files.
            var sourcePath = source.TrimEnd('\\', ' ');
            var targetPath = target.TrimEnd('\\', ' ');
            var files = Directory.EnumerateFiles(sourcePath, "*", SearchOption.AllDirectories).GroupBy(Path.GetDirectoryName);

            foreach (var folder in files)
            {
                var targetFolder = folder.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(targetFolder);

                foreach (var file in folder)
                {
                    var targetFile = Path.Combine(targetFolder, Path.GetFileName(file));
                    // An existing target file is deleted first because File.Move does not
                    // overwrite.
                    if (File.Exists(targetFile))
                    {
                        File.Delete(targetFile);
                    }
                    File.Move(file, targetFile);
                }
            }
            // Once the files have moved, the source tree and any empty folders left in it are
            // removed recursively.
            Directory.Delete(source, true);
        }

        /// <summary>
        /// Folders that contain no files are not recreated under the target. When overwrite is
        /// false, files already at the target are kept unchanged.
        /// </summary>
        public static void CopyDirectory(string source, string target, bool overwrite=false)
        {
            var sourcePath = source.TrimEnd('\\', ' ');
            var targetPath = target.TrimEnd('\\', ' ');
            var files = Directory.EnumerateFiles(sourcePath, "*", SearchOption.AllDirectories).GroupBy(Path.GetDirectoryName);

            foreach (var folder in files)
            {
                var targetFolder = folder.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(targetFolder);

                foreach (var file in folder)
                {
                    var targetFile = Path.Combine(targetFolder, Path.GetFileName(file));
                    if (overwrite)
                    {
                        File.Copy(file, targetFile, true);
                    }
                    else if(!File.Exists(targetFile))
                    {
                        File.Copy(file, targetFile);
                    }
                }
            }
        }
    }

}
