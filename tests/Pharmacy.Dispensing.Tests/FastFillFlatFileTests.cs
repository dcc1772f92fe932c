using Pharmacy.Dispensing.FastFill.Utilities;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// The FastFill frame as the builders fill it: an absent optional field is sent empty.
    /// </summary>
    public class FastFillFlatFileTests
    {
        [Fact]
        public void AddDelimitedField_AbsentValueIsSentAsAnEmptyField()
        {
            var frame = new FastFillFlatFile();

            frame.AddDelimitedField(null);
            frame.AddDelimitedField(null, 8);
            frame.AddDelimitedField("AB");
            frame.EndMessage();

            Assert.Equal("\u0002||AB|\u0003", frame.MessageData);
        }
    }
}
