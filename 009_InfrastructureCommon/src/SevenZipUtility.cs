/*
 * Builds a Zip archive in memory from named streams with SevenZipSharp, at the Ultra compression
 * level and with an optional password. SetLibraryPath passes the location of the native 7-Zip
 * library to the compressor.
 */
using System.Collections.Generic;
using System.IO;
using SevenZip;

namespace Infrastructure.Common
{
    public static class SevenZipUtility
    {
        public static void SetLibraryPath(string path)
        {
            SevenZipCompressor.SetLibraryPath(path);
        }

        public static MemoryStream CompressZip(Dictionary<string, Stream> files)
        {
            return CompressZip(files, null);
        }

        /// <summary>
        /// Each dictionary key is used as the entry name of its stream inside the archive.
        /// </summary>
        public static MemoryStream CompressZip(Dictionary<string, Stream> files, string password)
        {
            var compressor = new SevenZipCompressor();
            // this is the command line equivalent to the -mx switch
            compressor.CompressionLevel = CompressionLevel.Ultra;
            // create a new archive
            compressor.CompressionMode = CompressionMode.Create;
            // this is the command line equivalent to the -t switch
            compressor.ArchiveFormat = OutArchiveFormat.Zip;
            var outputStream = new MemoryStream();

            // A null or empty password gives an unencrypted archive.
            if(!string.IsNullOrEmpty(password))
            {
                compressor.CompressStreamDictionary(files, outputStream, password);
            }
            else
            {
                compressor.CompressStreamDictionary(files, outputStream);
            }
            // The stream is rewound so the caller reads the archive from the start; the caller
            // must dispose it.
            outputStream.Position = 0;

            return outputStream;
        }
    }
}
