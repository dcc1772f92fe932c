using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class CompressionTests
    {
        private static readonly string Text = string.Concat(Enumerable.Repeat("Ordonnance 123 — posologie: 1 co. die. ", 50));

        [Fact]
        public void GZip_RoundTrips()
        {
            var compressed = GZipUtility.Compress(Text);

            Assert.True(compressed.Length < Text.Length);
            Assert.Equal(Text, GZipUtility.Decompress(compressed));
            Assert.Equal(Text, Encoding.UTF8.GetString(GZipUtility.DecompressToBytes(compressed)));
            Assert.Null(GZipUtility.Decompress(new byte[0]));
        }

        [Fact]
        public void GZipData_IsReadByTheGZipReaders()
        {
            var gzip = new MemoryStream();
            using (var writer = new GZipStream(gzip, CompressionMode.Compress))
            {
                var bytes = Encoding.UTF8.GetBytes(Text);
                writer.Write(bytes, 0, bytes.Length);
            }

            Assert.Equal(Text, Encoding.UTF8.GetString(GZipUtility.DecompressGZipToBytes(gzip.ToArray())));
            Assert.Equal(Text, GZipUtility.Decompress(new MemoryStream(gzip.ToArray())));
            Assert.Equal(Text, ZipUtility.Decompress(new MemoryStream(gzip.ToArray())));
        }

        [Fact]
        public void Zip_RoundTrips()
        {
            var compressed = ZipUtility.Compress(Text);

            Assert.True(compressed.Length < Text.Length);
            Assert.Equal(Text, ZipUtility.Decompress(compressed));
            Assert.Equal(Text, Encoding.UTF8.GetString(ZipUtility.DecompressToBytes(compressed)));
        }
    }
}
