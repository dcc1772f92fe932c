namespace Pharmacy.Common.Tests
{
    using System;
    using System.IO;
    using Eltarel.Pharmacy.Common;
    using Xunit;

    /// <summary>
    /// The INI reader on a file the test writes.
    /// </summary>
    public class IniFileHandlerTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void LoadAllValues_ReadsTheKeysOfEverySectionIntoOneDictionary()
        {
            File.WriteAllLines(_path, new[] { "[Database]", "Server=127.0.0.1", "[Printing]", "Copies=2" });

            var values = new IniFileHandler().LoadAllValues(_path);

            Assert.Equal(2, values.Count);
            Assert.Equal("127.0.0.1", values["Server"]);
            Assert.Equal("2", values["Copies"]);
        }

        [Fact]
        public void LoadAllValues_KeepsOnlyLinesAfterASectionAndTheTextAroundTheFirstEqualSign()
        {
            File.WriteAllLines(_path, new[] { "Orphan=1", "[Main]", "no equal sign", "a=b=c", "k = v" });

            var values = new IniFileHandler().LoadAllValues(_path);

            Assert.False(values.ContainsKey("Orphan"));
            Assert.Equal("b=c", values["a"]);
            Assert.Equal(" v", values["k "]);
            Assert.Equal(2, values.Count);
        }

        [Fact]
        public void LoadAllValues_AKeyRepeatedInTheSameOrAnotherSectionKeepsTheLastValue()
        {
            File.WriteAllLines(_path, new[] { "[One]", "Key=1", "Key=2", "[Two]", "Key=3", "Other=4" });

            var values = new IniFileHandler().LoadAllValues(_path);

            Assert.Equal("3", values["Key"]);
            Assert.Equal("4", values["Other"]);
        }
    }
}
