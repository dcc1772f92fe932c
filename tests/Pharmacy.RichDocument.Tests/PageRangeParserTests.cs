using System.Collections.Generic;
using Xunit;

namespace Pharmacy.RichDocument.Tests
{
    public class PageRangeParserTests
    {
        [Fact]
        public void ParsePageRange_ValidRange_GivesSortedZeroBasedIndexesWithinTheDocument()
        {
            // "3-6,8,10" on a 9-page document: page 10 is past the end and dropped.
            Assert.Equal(new List<int> { 2, 3, 4, 5, 7 }, PageRangeParser.ParsePageRange("3-6, 8,10", 9));
        }

        [Fact]
        public void ParsePageRange_HugeUpperBound_GivesThePagesWithinTheDocument()
        {
            // An extra digit typed in the upper bound must not expand page by page.
            Assert.Equal(new List<int> { 1, 2 }, PageRangeParser.ParsePageRange("2-999999999", 3));
        }

        [Theory]
        [InlineData("")]
        [InlineData("a-b")]
        [InlineData("8-3")]
        public void ParsePageRange_EmptyOrUnusableRange_GivesAllPages(string pageRange)
        {
            Assert.Equal(new List<int> { 0, 1, 2 }, PageRangeParser.ParsePageRange(pageRange, 3));
        }

        [Fact]
        public void ParseContinuousRanges_MergesAdjacentPagesIntoRuns()
        {
            var items = PageRangeParser.ParseContinuousRanges("5-8,9-10,12");

            Assert.Equal(2, items.Count);
            Assert.Equal(5, items[0].FromPage);
            Assert.Equal(10, items[0].ToPage);
            Assert.Equal(12, items[1].FromPage);
            Assert.Equal(12, items[1].ToPage);
        }

        [Theory]
        [InlineData("1-3,5", 5, true, PageRangeParser.PageRangeValidationResult.None)]
        [InlineData(" ", 5, true, PageRangeParser.PageRangeValidationResult.None)]
        [InlineData("1,,3", 5, false, PageRangeParser.PageRangeValidationResult.Invalid)]
        [InlineData("0", 5, false, PageRangeParser.PageRangeValidationResult.Invalid)]
        [InlineData("2-7", 5, false, PageRangeParser.PageRangeValidationResult.OutOfRange)]
        public void ValidatePageRange_SortsRangesIntoValidInvalidAndOutOfRange(
            string pageRange, int pageCount, bool expectedValid, PageRangeParser.PageRangeValidationResult expectedResult)
        {
            PageRangeParser.PageRangeValidationResult result;

            Assert.Equal(expectedValid, PageRangeParser.ValidatePageRange(pageRange, pageCount, out result));
            Assert.Equal(expectedResult, result);
        }
    }
}
