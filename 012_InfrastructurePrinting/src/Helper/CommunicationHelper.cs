/*
 * Writes mail attachments into a per-user folder under the system temp path, opens each one with
 * the shell, and later removes the whole folder. Each attachment gets its own Guid subfolder and
 * is written read-only. DeleteFiles must clear that flag on every file beneath the user folder
 * before the recursive delete, because a read-only file would make the delete throw. All cleanup
 * swallows exceptions, so files still held open are silently left behind.
 */
using Infrastructure.DataContract.Messaging.MailDataContract;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Infrastructure.Printing.Helper
{
    public static class CommunicationHelper
    {
        public static string DirectoryPathBase(Guid userUid)
        {
            // ShowAttachment and DeleteFiles both build their paths from this, so the two stay in
            // step only while this is the single source of the folder.
            return $"{Path.GetTempPath()}/{userUid}";
        }

        private static void TryRemoveReadOnlyAttributes(string file)
        {
            try
            {
                if (!File.Exists(file)) return;
                // Masks off only the ReadOnly bit, so any other attributes on the file are kept.
                File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
            }
            catch (Exception) { }
        }

        private static void TypeDeleteDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path)) return;
                var directory = new DirectoryInfo(path);
                directory.Delete(true);
            }
            catch (Exception) { }
        }

        public static void DeleteFiles(Guid userUid)
        {
            try
            {
                var correspondenceFileDirectory = DirectoryPathBase(userUid);

                if (!Directory.Exists(correspondenceFileDirectory)) return;
                // Searches all subdirectories because each attachment sits one level down in its
                // Guid folder.
                foreach (string f in Directory.GetFiles(correspondenceFileDirectory, "*.*", SearchOption.AllDirectories))
                {
                    TryRemoveReadOnlyAttributes(f);
                }

                TypeDeleteDirectory(correspondenceFileDirectory);
            }
            catch (Exception) { }
        }

        public static void ShowAttachment(Guid userUid, AttachmentDataContract attachment)
        {
            var attachmentUid = Guid.NewGuid();
            //첨부 파일마다 Guid 이름의 하위 폴더를 만들어 같은 이름의 파일끼리 충돌하지 않게 한다.
            var attachmentPath = $"{DirectoryPathBase(userUid)}/{attachmentUid}";
            Directory.CreateDirectory(attachmentPath);

            var fileName = attachment.Name;

            //fileName에 invalid한 charaction이 포함되어 있으면,, Exception이발생하기 떄문에,
            //Invalid 문자열 [\\/:*?\"<>]|]
            //C# 방식의 구현하였다.
            var invalid = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // The invalid characters are escaped and wrapped in one character class, so each one
            // matches on its own wherever it appears.
            var removeSpcialCharactor = new Regex(string.Format("[{0}]", Regex.Escape(invalid)));

            // Strips those characters rather than replacing them, so "a:b?.pdf" becomes "ab.pdf".
            fileName= removeSpcialCharactor.Replace(fileName, "");

            var filePath = $"{attachmentPath}/{fileName}";
            var stream = new MemoryStream(attachment.ContentStream);
            using (var fileStream = File.Create(filePath))
            {
                stream.CopyTo(fileStream);
            }
            // The flag is set only after the write stream is closed; it is the reason DeleteFiles
            // has to clear attributes first.
            File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.ReadOnly);

            // Opens the file with the application associated with its extension.
            Process.Start(filePath);
        }
    }
}
