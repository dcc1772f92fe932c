// Stand-in for SevenZipSharp (assembly SevenZipSharp, namespace SevenZip), written from the callers
// in this project: makes zip archives from streams, in managed code (deflate, and the zip format's
// traditional password encryption when a password is given).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace SevenZip
{
    /// <summary>The archive formats written.</summary>
    public enum OutArchiveFormat
    {
        Zip
    }

    /// <summary>How hard the data is compressed.</summary>
    public enum CompressionLevel
    {
        Ultra
    }

    /// <summary>Whether a new archive is made.</summary>
    public enum CompressionMode
    {
        Create
    }

    /// <summary>
    /// Compresses streams into an archive.
    /// </summary>
    public class SevenZipCompressor
    {
        private static string _libraryPath;

        public SevenZipCompressor()
        {
            CompressionLevel = CompressionLevel.Ultra;
            CompressionMode = CompressionMode.Create;
            ArchiveFormat = OutArchiveFormat.Zip;
        }

        /// <summary>
        /// The path of the native 7-Zip library. This managed compressor does not need it; the path
        /// is only kept.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
            _libraryPath = libraryPath;
        }

        public CompressionLevel CompressionLevel { get; set; }

        public CompressionMode CompressionMode { get; set; }

        public OutArchiveFormat ArchiveFormat { get; set; }

        /// <summary>
        /// Writes an archive holding one entry per dictionary item (the key is the entry's name)
        /// to <paramref name="archive"/>; each source stream is read from its current position.
        /// </summary>
        public void CompressStreamDictionary(IDictionary<string, Stream> streamDictionary, Stream archive)
        {
            CompressStreamDictionary(streamDictionary, archive, null);
        }

        /// <summary>
        /// As <see cref="CompressStreamDictionary(IDictionary{string, Stream}, Stream)"/>, every
        /// entry encrypted with <paramref name="password"/> when one is given.
        /// </summary>
        public void CompressStreamDictionary(IDictionary<string, Stream> streamDictionary, Stream archive, string password)
        {
            if (streamDictionary == null)
            {
                throw new ArgumentNullException("streamDictionary");
            }

            if (archive == null)
            {
                throw new ArgumentNullException("archive");
            }

            var writer = new ZipWriter(archive, string.IsNullOrEmpty(password) ? null : password);
            foreach (var item in streamDictionary)
            {
                writer.AddEntry(item.Key.Replace('\\', '/'), ReadAll(item.Value));
            }

            writer.Finish();
        }

        private static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
            {
                return new byte[0];
            }

            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }

    /// <summary>Writes the zip format: local entries, then the central directory.</summary>
    internal sealed class ZipWriter
    {
        private readonly Stream _output;
        private readonly string _password;
        private readonly MemoryStream _centralDirectory = new MemoryStream();
        private readonly long _start;
        private int _entryCount;

        public ZipWriter(Stream output, string password)
        {
            _output = output;
            _password = password;
            _start = output.Position;
        }

        public void AddEntry(string name, byte[] data)
        {
            var nameBytes = Encoding.UTF8.GetBytes(name);
            var crc = Crc32.Compute(data);
            var compressed = Deflate(data);
            ushort flags = 1 << 11; // names in UTF-8
            if (_password != null)
            {
                flags |= 1;
                compressed = ZipCrypto.Encrypt(compressed, _password, (byte)(crc >> 24));
            }

            var dosTime = ToDosDateTime(DateTime.Now);
            var offset = (uint)(_output.Position - _start);

            var local = new BinaryWriter(_output, Encoding.UTF8, true);
            local.Write(0x04034b50u);
            local.Write((ushort)20);
            local.Write(flags);
            local.Write((ushort)8);
            local.Write(dosTime);
            local.Write(crc);
            local.Write((uint)compressed.Length);
            local.Write((uint)data.Length);
            local.Write((ushort)nameBytes.Length);
            local.Write((ushort)0);
            local.Write(nameBytes);
            local.Write(compressed);
            local.Flush();

            var central = new BinaryWriter(_centralDirectory, Encoding.UTF8, true);
            central.Write(0x02014b50u);
            central.Write((ushort)20);
            central.Write((ushort)20);
            central.Write(flags);
            central.Write((ushort)8);
            central.Write(dosTime);
            central.Write(crc);
            central.Write((uint)compressed.Length);
            central.Write((uint)data.Length);
            central.Write((ushort)nameBytes.Length);
            central.Write((ushort)0);
            central.Write((ushort)0);
            central.Write((ushort)0);
            central.Write((ushort)0);
            central.Write(0u);
            central.Write(offset);
            central.Write(nameBytes);
            central.Flush();

            _entryCount++;
        }

        public void Finish()
        {
            var directoryOffset = (uint)(_output.Position - _start);
            _centralDirectory.Position = 0;
            _centralDirectory.CopyTo(_output);

            var end = new BinaryWriter(_output, Encoding.UTF8, true);
            end.Write(0x06054b50u);
            end.Write((ushort)0);
            end.Write((ushort)0);
            end.Write((ushort)_entryCount);
            end.Write((ushort)_entryCount);
            end.Write((uint)_centralDirectory.Length);
            end.Write(directoryOffset);
            end.Write((ushort)0);
            end.Flush();
        }

        private static byte[] Deflate(byte[] data)
        {
            using (var buffer = new MemoryStream())
            {
                using (var deflate = new DeflateStream(buffer, System.IO.Compression.CompressionLevel.Optimal, true))
                {
                    deflate.Write(data, 0, data.Length);
                }

                return buffer.ToArray();
            }
        }

        private static uint ToDosDateTime(DateTime value)
        {
            if (value.Year < 1980)
            {
                value = new DateTime(1980, 1, 1);
            }

            var date = ((value.Year - 1980) << 9) | (value.Month << 5) | value.Day;
            var time = (value.Hour << 11) | (value.Minute << 5) | (value.Second / 2);
            return (uint)((date << 16) | time);
        }
    }

    /// <summary>The zip format's traditional (PKWARE) password encryption.</summary>
    internal static class ZipCrypto
    {
        public static byte[] Encrypt(byte[] data, string password, byte checkByte)
        {
            uint key0 = 0x12345678, key1 = 0x23456789, key2 = 0x34567890;
            foreach (var b in Encoding.UTF8.GetBytes(password))
            {
                UpdateKeys(ref key0, ref key1, ref key2, b);
            }

            // A 12-byte header of random bytes ending with the check byte goes before the data.
            var header = new byte[12];
            new Random().NextBytes(header);
            header[11] = checkByte;

            var result = new byte[header.Length + data.Length];
            Buffer.BlockCopy(header, 0, result, 0, header.Length);
            Buffer.BlockCopy(data, 0, result, header.Length, data.Length);
            for (var i = 0; i < result.Length; i++)
            {
                var temp = (ushort)((key2 | 2) & 0xFFFF);
                var keyByte = (byte)((temp * (temp ^ 1)) >> 8);
                var plain = result[i];
                result[i] = (byte)(plain ^ keyByte);
                UpdateKeys(ref key0, ref key1, ref key2, plain);
            }

            return result;
        }

        private static void UpdateKeys(ref uint key0, ref uint key1, ref uint key2, byte b)
        {
            key0 = Crc32.Update(key0, b);
            key1 = (key1 + (key0 & 0xFF)) * 134775813 + 1;
            key2 = Crc32.Update(key2, (byte)(key1 >> 24));
        }
    }

    /// <summary>CRC-32 (IEEE 802.3), as the zip format uses.</summary>
    internal static class Crc32
    {
        private static readonly uint[] Table = CreateTable();

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }

                table[n] = c;
            }

            return table;
        }

        public static uint Update(uint crc, byte b)
        {
            return Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
        }

        public static uint Compute(byte[] data)
        {
            var crc = 0xFFFFFFFF;
            foreach (var b in data)
            {
                crc = Update(crc, b);
            }

            return crc ^ 0xFFFFFFFF;
        }
    }
}
