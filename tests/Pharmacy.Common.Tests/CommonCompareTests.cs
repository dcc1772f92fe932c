namespace Pharmacy.Common.Tests
{
    using System;
    using SpecialConsiderationDataContract = Infrastructure.DataContract.CDM.SpecialConsiderationDataContract;
    using Pharmacy.Common.Business.Common;
    using Pharmacy.DataContract.Prescription;
    using Xunit;

    /// <summary>
    /// The comparer that decides whether an edited service must be priced or claimed again.
    /// </summary>
    public class CommonCompareTests
    {
        private static ThirdPartySpecialConsiderationDataContract Consideration(Guid id, string code)
        {
            return new ThirdPartySpecialConsiderationDataContract { SpecialConsideration = new SpecialConsiderationDataContract { UniqueId = id }, SpecialConsiderationCode = code };
        }

        [Fact]
        public void IsSpecialConsiderationFieldsEquals_MatchesByContentNotOrder()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();

            Assert.True(CommonCompare.IsSpecialConsiderationFieldsEquals(new[] { Consideration(a, "X1"), Consideration(b, null) }, new[] { Consideration(b, ""), Consideration(a, " x1 ") }));
            Assert.False(CommonCompare.IsSpecialConsiderationFieldsEquals(new[] { Consideration(a, "X1") }, new[] { Consideration(a, "X2") }));
            Assert.False(CommonCompare.IsSpecialConsiderationFieldsEquals(new[] { Consideration(a, "X1") }, null));
            Assert.True(CommonCompare.IsSpecialConsiderationFieldsEquals(null, new ThirdPartySpecialConsiderationDataContract[0]));
        }

        [Fact]
        public void IsSpecialConsiderationFieldsEquals_EmptyOldEqualsNullNew()
        {
            Assert.True(CommonCompare.IsSpecialConsiderationFieldsEquals(new ThirdPartySpecialConsiderationDataContract[0], null));
        }

        [Fact]
        public void IsDecimalEquals_TreatsNullAsZeroAndRoundsFirst()
        {
            Assert.True(CommonCompare.IsDecimalEquals(null, 0m, 2));
            Assert.True(CommonCompare.IsDecimalEquals(1.004m, 1.0m, 2));
            Assert.False(CommonCompare.IsDecimalEquals(1.01m, 1.0m, 2));
            Assert.False(CommonCompare.IsDecimalEquals(null, 1m, 2));
        }
    }
}
