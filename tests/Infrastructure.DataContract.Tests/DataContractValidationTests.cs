using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Ssrs;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Xunit;
using DataAnnotations = System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// Data contracts validated through the attributes they carry: with the validator the facades
    /// build (<see cref="ValidationFactory"/>) and with the DataAnnotations check of the report
    /// components.
    /// </summary>
    public class DataContractValidationTests
    {
        public DataContractValidationTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        private static ValidationResults Validate<T>(T dataContract)
        {
            return ValidationFactory.CreateValidator<T>().Validate(dataContract);
        }

        /// <summary>
        /// The check of SsrsReportComponentBase.ValidateDataContract: every DataAnnotations message.
        /// </summary>
        private static List<string> ValidateAnnotations(object dataContract)
        {
            var results = new List<DataAnnotations.ValidationResult>();
            DataAnnotations.Validator.TryValidateObject(dataContract, new DataAnnotations.ValidationContext(dataContract), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        private static FeeCodeDataContract ValidFeeCode()
        {
            return new FeeCodeDataContract
            {
                Code = "A1",
                PricingGrid = "Standard",
                Scale = FeeCodeScale.Quantity,
                PercentageType = PercentageType.Cost,
                MinimumCost = 10m,
                Percentage = -12.5m,
                FixedFee = 3m,
                MinimumFee = 5m,
                MaximumFee = 100m
            };
        }

        [Fact]
        public void FeeCode_ValidPasses_AndAnEnumOutOfRangeGivesTheLocalizedMessage()
        {
            Assert.True(Validate(ValidFeeCode()).IsValid);

            var feeCode = ValidFeeCode();
            feeCode.Scale = (FeeCodeScale)42;
            var results = Validate(feeCode).ToList();

            var result = Assert.Single(results);
            Assert.Equal("Scale", result.Key);
            Assert.Equal("The field Scale is not valid.", result.Message);
        }

        [Fact]
        public void ReportPeriod_StartAfterEndOrLongerThanMaxDayRangeOrInTheFuture_Fails()
        {
            var today = DateTime.UtcNow.Date;
            var report = new ProfessionalServicesReportParametersDataContract { StartDate = today.AddDays(-30), EndDate = today };
            Assert.Empty(ValidateAnnotations(report));

            // 731 days at most between the start and the end.
            report.StartDate = today.AddDays(-731);
            Assert.Empty(ValidateAnnotations(report));
            report.StartDate = today.AddDays(-732);
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.ServiceStartDateGreaterThanEndDate }, ValidateAnnotations(report));

            report.StartDate = today.AddDays(-1);
            report.EndDate = today.AddDays(-2);
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.ServiceStartDateGreaterThanEndDate }, ValidateAnnotations(report));

            report.StartDate = today;
            report.EndDate = today.AddDays(2);
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.ServiceDateInFuture }, ValidateAnnotations(report));
        }

        [Fact]
        public void ReportPeriod_UnsetDates_FailTheDateRange()
        {
            var report = new ProfessionalServicesReportParametersDataContract();

            var messages = ValidateAnnotations(report);

            Assert.Contains(GlobalSsrsReportParametersDataContractRes.InvalidStartDate, messages);
            Assert.Contains(GlobalSsrsReportParametersDataContractRes.InvalidEndDate, messages);
        }

        [Fact]
        public void LocalizedName_IsRequiredInOneLanguage_AndLimitedInEach()
        {
            Assert.Equal("The field Name is required.", Validate(new EstablishmentTypeDataContract()).Single().Message);
            Assert.True(Validate(new EstablishmentTypeDataContract { Name = new StringDataContract { French = "Pharmacie" } }).IsValid);
            Assert.False(Validate(new EstablishmentTypeDataContract { Name = new StringDataContract { English = "  " } }).IsValid);

            var tooLong = new EstablishmentTypeDataContract { Name = new StringDataContract("Pharmacy", new string('x', 51)) };
            Assert.Equal("The field Name must not be longer than 50 characters.", Validate(tooLong).Single().Message);
        }

        [Fact]
        public void Mapping_NeedsOneSourceField_AndAnEmptyCodeCounts()
        {
            // The contract names its message in a resource class internal to the assembly.
            var expected = new ResourceManager("Infrastructure.DataContract.Resources.CDM.ReadMappingDataContractRes", typeof(GetMappingDataContract).Assembly)
                .GetString("OneSourceFieldRequired");

            var results = Validate(new GetMappingDataContract()).ToList();
            Assert.Equal(3, results.Count);
            Assert.NotEmpty(expected);
            Assert.All(results, r => Assert.Equal(expected, r.Message));

            Assert.True(Validate(new GetMappingDataContract { SourceCode = string.Empty }).IsValid);
            Assert.True(Validate(new GetMappingDataContract { SourceId = 12 }).IsValid);
        }

        [Fact]
        public void Address_StreetNumberSuffixAndCity_AreCheckedWithTheirMessages()
        {
            var address = new AddressDataContract { StreetNumber = 12, NumberSuffix = "1/2", City = "Montreal" };
            Assert.True(Validate(address).IsValid);

            // A missing street number, suffix or a blank city is allowed.
            Assert.True(Validate(new AddressDataContract { City = "   " }).IsValid);

            address.StreetNumber = 0;
            address.NumberSuffix = "ABCDEF";
            address.City = new string('x', 51);
            var results = Validate(address).ToDictionary(r => r.Key, r => r.Message);

            Assert.Equal(new[] { "City", "NumberSuffix", "StreetNumber" }, results.Keys.OrderBy(k => k));
            var cityLength = new ResourceManager("Infrastructure.DataContract.Resources.Address.AddressDataContractRes", typeof(AddressDataContract).Assembly)
                .GetString("CityLength");
            Assert.Equal(cityLength, results["City"]);
        }

        [Fact]
        public void SalesReportDaysSupply_BothBoundsOrNone_LowerNotAboveUpper_Within0To365()
        {
            var today = DateTime.UtcNow.Date;
            var report = new SalesReportParametersDataContract { StartDate = today.AddDays(-10), EndDate = today };
            Assert.Empty(ValidateAnnotations(report));

            report.DaysSupplyMin = "30";
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.DaysSupplyMaxMissing }, ValidateAnnotations(report));

            report.DaysSupplyMin = "40";
            report.DaysSupplyMax = "30";
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.DaysSupplyMinGreaterThanMax }, ValidateAnnotations(report));

            report.DaysSupplyMax = "366";
            Assert.Equal(new[] { GlobalSsrsReportParametersDataContractRes.DaysSupplyShortNeeded }, ValidateAnnotations(report));

            report.DaysSupplyMax = "40";
            Assert.Empty(ValidateAnnotations(report));
        }
    }
}
