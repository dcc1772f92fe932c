/*
 * Creates temp files. GetTempFileName makes an empty file through Path.GetTempFileName and renames
 * it when an extension is given. WithTempFile fills a new temp file through the caller's writer
 * action and returns its path once the stream is closed.
 */
using System;
using System.IO;

namespace Infrastructure.Image
{
    public class TempFile
    {
        public static String WithTempFile(Action<FileStream> act, String extension = null)
        {
            string tempfile = GetTempFileName(extension);
            using (FileStream fileStream = File.OpenWrite(tempfile))
            {   
                act(fileStream);
            }

            return tempfile;
        }

        public static string GetTempFileName(string extension = null)
        {
            var tmp = Path.GetTempFileName();

            if (extension != null)
            {
                var newName = Path.ChangeExtension(tmp, extension);
                File.Move(tmp, newName);

                tmp = newName;
            }

            return tmp;
        }
    }
}
