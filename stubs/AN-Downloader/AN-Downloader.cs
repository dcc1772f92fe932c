// Stand-in for the download site's downloader (My.Resources AN_Downloader), a vendor program that is not
// in this code: the plainest form of what /INSTALL runs it for. Built into obj/AN-Downloader.exe and
// embedded as the byte[] resource.
using System;
using System.Net;

namespace AssystNotesChecker.Downloader
{
    /// <summary>
    /// AN-Downloader.exe /prj=PROJECT /url=URL /downdir=FILE: downloads URL into FILE.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Returns 0 once the file is written, 1 when the download fails.
        /// </summary>
        private static int Main()
        {
            // The caller does not quote /downdir=, so the file is the rest of the command line.
            string commandLine = Environment.CommandLine;
            int urlPos = commandLine.IndexOf("/url=", StringComparison.OrdinalIgnoreCase);
            int dirPos = commandLine.IndexOf("/downdir=", StringComparison.OrdinalIgnoreCase);
            if (urlPos < 0 || dirPos < urlPos)
            {
                Console.Error.WriteLine("usage: AN-Downloader /prj=PROJECT /url=URL /downdir=FILE");
                return 1;
            }

            string url = commandLine.Substring(urlPos + 5, dirPos - urlPos - 5).Trim();
            string file = commandLine.Substring(dirPos + 9).Trim();
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(url, file);
                }

                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("AN-Downloader: " + url + ": " + ex.Message);
                return 1;
            }
        }
    }
}
