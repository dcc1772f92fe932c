/*
 * Compresses strings or bytes into raw Deflate data, either as bytes or as Base64 text, and
 * decompresses them back as UTF-8. Decompress(Stream) and DecompressGZipToBytes read the GZip
 * format instead. Data from Compress must therefore be read with the Deflate-based Decompress or
 * DecompressToBytes, not with the GZip methods.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Infrastructure.Common
{
    public static class GZipUtility
    {
        public static byte[] CompressToByte(string value)
        {
            return CompressToByte(Encoding.UTF8.GetBytes(value));
        }

        private static byte[] CompressToByte(byte[] value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The final compressed block is written only when the DeflateStream is disposed.
                // For that reason ms is read after the inner using ends; MemoryStream.ToArray
                // still works after the stream is closed.
                using (DeflateStream compressionStream = new DeflateStream(ms, CompressionMode.Compress))
                {
                    compressionStream.Write(value, 0, value.Length);
                }
                return ms.ToArray();
            }
        }

        public static string Compress(string value)
        {
            return Convert.ToBase64String(CompressToByte(value));
        }

        /// <summary>
        /// Compresses the raw bytes without any text encoding step.
        /// </summary>
        public static string Compress(byte[] value)
        {
            return Convert.ToBase64String(CompressToByte(value));
        }

        public static string Decompress(string value)
        {
            return Decompress(Convert.FromBase64String(value));
        }

        public static string Decompress(byte[] value)
        {
            // Null or empty input yields null, not an empty string.
            if (value == null || value.Length == 0)
                return null;

            var decompressedValue = DecompressToBytes(value);
            return Encoding.UTF8.GetString(decompressedValue);
        }

        public static byte[] DecompressToBytes(string value)
        {
            return DecompressToBytes(Convert.FromBase64String(value));
        }

        private static byte[] DecompressToBytes(byte[] decodedBytes)
        {
            using (DeflateStream decompressor = new DeflateStream(new MemoryStream(decodedBytes), CompressionMode.Decompress, false))
            {
                using (MemoryStream decompressedData = new MemoryStream())
                {
                    byte[] decompressionInputBuffer = new byte[1024];
                    int bytesDecompressed;

                    // Reads in 1024-byte chunks until Read returns 0; the last pass writes zero
                    // bytes.
                    do
                    {
                        bytesDecompressed = decompressor.Read(decompressionInputBuffer, 0, decompressionInputBuffer.Length);
                        decompressedData.Write(decompressionInputBuffer, 0, bytesDecompressed);
                    } while (bytesDecompressed > 0);

                    return decompressedData.ToArray();
                }
            }
        }

        /// <summary>
        /// Disposing the GZipStream also closes the caller's stream msi.
        /// </summary>
        public static string Decompress(Stream msi)
        {
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }
                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }

        public static byte[] DecompressGZipToBytes(byte[] decodedBytes)
        {
            // A null input is returned as null.
            if (decodedBytes == null)
                return decodedBytes;
            MemoryStream ms = new MemoryStream(decodedBytes);
            using (MemoryStream mso = new MemoryStream())
            {
                using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }
                return mso.ToArray();
            }
        }
    }
}
