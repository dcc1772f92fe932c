using System;
using System.Linq;
using Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha;
using Infrastructure.Common.Helpers;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class CphaTests
    {
        private const string Header = "0123]";

        private static string BuildClaim()
        {
            var a = new CphaSectionA(string.Empty);
            a.A0101Bin.Value = 610047;
            a.A0203VersionNumber.Value = 3;
            a.A0303TransactionCode.Value = "01";
            a.A0403ProviderSoftwareId.Value = "AB";
            a.A0503ProviderSoftwareVersion.Value = "10";
            a.A0703ActiveDeviceId.Value = "DEV1";

            var b = new CphaSectionB(string.Empty);
            b.B2103PharmacyIdCode.Value = "PH123";
            b.B2203ProviderTransactionDate.Value = new DateTime(2024, 3, 15);
            b.B2303TraceNumber.Value = 42;

            var c = new CphaSectionC(string.Empty);
            c.C3003CarrierId.Value = "ON";
            c.C3401PatientBirthDate.Value = new DateTime(1950, 7, 1);
            c.C3701PatientFirstName.Value = "JEAN";
            c.C3801PatientLastName.Value = "TREMBLAY";
            c.C4003PatientGender.Value = "M";

            var d = new CphaSectionD(string.Empty);
            d.D5303OriginalRxNumber.Value = 1234567;
            d.D5603Din.Value = 2242;
            d.D5803Quantity.Value = 30.5m;
            d.D6603DrugCost.Value = 12.5m;
            d.D7703AdjudicationDate.Value = new DateTime(2024, 3, 15);

            return Header + a.ToMessage() + b.ToMessage() + c.ToMessage() + d.ToMessage();
        }

        [Fact]
        public void ClaimMessage_IsBuiltAndReadBack()
        {
            var message = BuildClaim();
            var helper = new CphaHelper();

            var sections = helper.GetCphaSections(message).ToList();

            Assert.Equal(message.Length - Header.Length, sections.Sum(s => s.MessageLength()));
            var a = sections.OfType<CphaSectionA>().Single();
            var b = sections.OfType<CphaSectionB>().Single();
            var c = sections.OfType<CphaSectionC>().Single();
            var d = sections.OfType<CphaSectionD>().Single();
            Assert.Equal(610047, a.A0101Bin.Value);
            Assert.Equal("01", a.A0303TransactionCode.Value);
            Assert.Equal(new DateTime(2024, 3, 15), b.B2203ProviderTransactionDate.Value);
            Assert.Equal(42, b.B2303TraceNumber.Value);
            Assert.Equal(new DateTime(1950, 7, 1), c.C3401PatientBirthDate.Value);
            Assert.Equal("TREMBLAY", c.C3801PatientLastName.Value);
            Assert.Equal(2242, d.D5603Din.Value);
            Assert.Equal(30.5m, d.D5803Quantity.Value);
            Assert.Equal(12.5m, d.D6603DrugCost.Value);

            var fields = helper.GetFields(message);
            Assert.Equal("001250", fields["D6603DrugCost"]);
            Assert.Equal("00002242", fields["D5603Din"]);
        }

        [Fact]
        public void ParsedMessage_IsRebuiltIntoTheSameMessage()
        {
            var message = BuildClaim();
            var helper = new CphaHelper();

            var parsed = helper.Parse(message);
            var rebuilt = helper.GetCphaMessageFromParsedMessage("01", message, parsed, Environment.NewLine, ":");

            Assert.Equal(message, rebuilt);
            Assert.Null(helper.GetCphaMessageFromParsedMessage("01", message, string.Empty, Environment.NewLine, ":"));
        }

        [Fact]
        public void ReversalCode_ReadsTheClaimSections_AndUnknownCodeReadsNone()
        {
            var helper = new CphaHelper();
            var reversal = BuildClaim().Replace("610047" + "03" + "01", "610047" + "03" + helper.ReversalTransactionCode);

            Assert.Equal(4, helper.GetCphaSections(reversal).Count());
            Assert.Empty(helper.GetCphaSectionsFromTranscationCode("99"));
        }

        [Fact]
        public void PaymentSection_ReadsAsManyDetailsAsItsCount()
        {
            var detail1 = new CphaSectionHDetail();
            detail1.H6603CurrentRxNumber.Value = 11;
            detail1.H6703Amount.Value = 1.25m;
            var detail2 = new CphaSectionHDetail();
            detail2.H6603CurrentRxNumber.Value = 22;
            detail2.H6703Amount.Value = 100m;
            var header = new CphaSectionH(string.Empty);
            header.E0303TransactionCode.Value = "30";
            header.H6503NumberOfDetailRecords.Value = 2;

            var section = new CphaSectionH(header.ToMessage() + detail1.ToMessage() + detail2.ToMessage());

            Assert.Equal(2, section.PaymentDetail.Count);
            Assert.Equal(22, section.PaymentDetail[1].H6603CurrentRxNumber.Value);
            Assert.Equal(100m, section.PaymentDetail[1].H6703Amount.Value);
        }

        [Fact]
        public void Fields_FollowTheirFixedWidthRules()
        {
            var nullableDate = new CphaFieldNullableDateTime(6);
            Assert.Equal("000000", nullableDate.ToMessage());
            nullableDate.SetValue("000000");
            Assert.Null(nullableDate.Value);
            nullableDate.SetValue("991231");
            Assert.Equal(new DateTime(2099, 12, 31), nullableDate.Value);
            nullableDate.SetValue("991399");
            Assert.Equal(new DateTime(2000, 1, 1), nullableDate.Value);

            var date = new CphaFieldDateTime(8);
            Assert.Equal("00000000", date.ToMessage());
            date.SetValue("19500701");
            Assert.Equal("19500701", date.ToMessage());

            var nullableAmount = new CphaFieldNullableDecimal(5, 2);
            Assert.Equal("     ", nullableAmount.ToMessage());
            nullableAmount.SetValue("     ");
            Assert.Null(nullableAmount.Value);
            nullableAmount.SetValue("01999");
            Assert.Equal(19.99m, nullableAmount.Value);

            var text = new CphaFieldString(4) { Value = "ABCDEF" };
            Assert.Equal("ABCD", text.ToMessage());
            Assert.Equal("ABCDEF", (string)text);

            var number = new CphaFieldInt(5) { Value = 42 };
            Assert.Equal("00042", number.ToMessage());
        }
    }
}
