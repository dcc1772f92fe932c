using System.IO;
using System.IO.Compression;
using System.Text;
using System;

namespace Infrastructure.Common
{
    /// <summary>
    /// Byte and Base64 methods use raw Deflate with no GZip header, so their output cannot be read
    /// by the GZip methods below, and the reverse holds too.
    /// </summary>
    public static class ZipUtility
    {


        /// <summary>
        /// Method to compress and returns byte array.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] CompressToByte(string value)
        {
            // Text is always encoded as UTF-8 so that Decompress, which decodes as UTF-8, returns
            // the same string.
            return CompressToByte(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Method to compress and returns byte array.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static byte[] CompressToByte(byte[] value)
        {
            using (var outputStream = new MemoryStream())
            {
                using (var zip = new DeflateStream(outputStream, CompressionMode.Compress))
                {
                    // The DeflateStream must be disposed before ToArray, because only disposal
                    // flushes the final compressed block; reading inside the inner using would
                    // return truncated data.
                    zip.Write(value, 0, value.Length);
                }
                return outputStream.ToArray();
            }
        }

        /// <summary>
        /// Method to compress and base64 encode.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Compress(string value)
        {
            // A null value throws from GetBytes, not null in return.
            return Convert.ToBase64String(CompressToByte(value));
        }

        /// <summary>
        /// Method to compress and base64 encode.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Compress(byte[] value)
        {
            return Convert.ToBase64String(CompressToByte(value));
        }


        /// <summary>
        /// Method to decompress and base64 decode.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Decompress(string value)
        {
            return Decompress(Convert.FromBase64String(value));
        }

        /// <summary>
        /// Method to decompress and returns a string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Decompress(byte[] value)
        {
            // Null or empty input yields null rather than an empty string, so callers must handle
            // null even for valid calls.
            if (value == null || value.Length == 0)
            {
                return null;
            }

            byte[] decodedBytes = DecompressToBytes(value);
            return Encoding.UTF8.GetString(decodedBytes);
        }

        /// <summary>
        /// Method to base64 decode, decompress and returns byte array.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] DecompressToBytes(string value)
        {
            // Unlike Decompress(byte[]), an empty array here is passed on to the Deflate reader
            // with no null check.
            return DecompressToBytes(Convert.FromBase64String(value));
        }

        /// <summary>
        /// Method to decompress and returns byte array.
        /// </summary>
        /// <param name="decodedBytes"></param>
        /// <returns></returns>
        private static byte[] DecompressToBytes(byte[] decodedBytes)
        {
            int bytesRead = 0;
            // Output is copied in 1024-byte chunks into a growing MemoryStream, so the result size
            // is not limited by the buffer.
            byte[] buffer = new byte[1024];

            using (var input = new DeflateStream(new MemoryStream(decodedBytes), CompressionMode.Decompress))
            {
                using (var memory = new MemoryStream())
                {
                    do
                    {
                        // Read returns 0 only at the end of the stream; writing 0 bytes on that
                        // last pass is harmless and ends the loop.
                        bytesRead = input.Read(buffer, 0, buffer.Length);
                        memory.Write(buffer, 0, bytesRead);
                    } while (bytesRead > 0);
                    return memory.ToArray();
                }
            }
        }

        /// <summary>
        /// Method to decompress and returns a string.
        /// </summary>
        /// <param name="msi"></param>
        /// <returns></returns>
        public static string Decompress(Stream msi)
        {
            using (var mso = new MemoryStream())
            {
                // Disposing the GZipStream also disposes the caller's stream msi, so the caller
                // cannot reuse it afterwards.
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }
                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }


        /// <summary>
        /// Method to decompress GZip data and returns byte array.
        /// </summary>
        /// <param name="decodedBytes"></param>
        /// <returns></returns>
        public static byte[] DecompressGZipToBytes(byte[] decodedBytes)
        {
            // Null passes through as null, while Decompress(byte[]) also turns empty input into
            // null; here an empty array reaches GZipStream.
            if (decodedBytes == null)
            {
                return decodedBytes;
            }

            using (var msi = new MemoryStream(decodedBytes))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                    return mso.ToArray();
                }
            }
        }
    }
}
