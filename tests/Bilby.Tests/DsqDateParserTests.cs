using System;
using Syrafen.Shared.DSQ;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// DSQ dates: the format is chosen from the length (8, 14 or 19) and seconds are dropped.
    /// </summary>
    public class DsqDateParserTests
    {
        [Theory]
        [InlineData("20240115", 2024, 1, 15, 0, 0)]
        [InlineData("20240115103045", 2024, 1, 15, 10, 30)]
        public void Parse_ReadsDateAndDropsSeconds(string value, int year, int month, int day, int hour, int minute)
        {
            Assert.Equal(new DateTime(year, month, day, hour, minute, 0), DsqDateParser.Parse(value));
        }

        [Fact]
        public void Parse_ConvertsOffsetAndUtcValuesToLocalTime()
        {
            var expected = new DateTimeOffset(2024, 1, 15, 15, 30, 0, TimeSpan.Zero).LocalDateTime;

            Assert.Equal(expected, DsqDateParser.Parse("20240115103059-0500"));
            Assert.Equal(expected, DsqDateParser.Parse("20240115153059", true));
        }

        [Theory]
        [InlineData(null)]
        [InlineData(" ")]
        [InlineData("2024011510")]
        [InlineData("20241315")]
        public void Parse_RefusesOtherValues(string value)
        {
            Assert.ThrowsAny<Exception>(() => DsqDateParser.Parse(value));
        }
    }
}
