using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CompositeSearch;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Xunit;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// A composite search run on the server, the Quebec tax rates loaded from the configuration, a
    /// prescription sent through the data contract serializer, and a patient's health numbers and
    /// an attachment of a secure mail.
    /// </summary>
    public class SearchTaxAndMessageContractTests
    {
        public class SearchRow : ICompositeSearchEntity
        {
            public Guid UniqueId { get; set; }
            public string Name { get; set; }
            public bool Active { get; set; }
        }

        [Fact]
        public void CompositeSearch_StartsWithAndABooleanEqual_FilterTheRows()
        {
            var rows = new[]
            {
                new SearchRow { UniqueId = Guid.NewGuid(), Name = "Abel", Active = true },
                new SearchRow { UniqueId = Guid.NewGuid(), Name = "Abby", Active = false },
                new SearchRow { UniqueId = Guid.NewGuid(), Name = "Zoe", Active = true }
            };
            var criteria = new CompositeSearchCriteriaDataContract<SearchRow>().StartsWith(e => e.Name, "Ab").Equal(e => e.Active, true).And();

            var found = criteria.ApplyFilter(rows.AsQueryable()).ToList();

            Assert.Equal(new[] { "Abel" }, found.Select(r => r.Name));
        }

        [Fact]
        public void QuebecTaxRates_LoadFromTheConfiguration()
        {
            var configurations = new ConfigurationsDataContract
            {
                new ConfigurationDataContract { Parameter = new ParameterDataContract { UniqueId = ConfigurationProperty.FederalTaxRate }, Value = "5" },
                new ConfigurationDataContract { Parameter = new ParameterDataContract { UniqueId = ConfigurationProperty.ProvincialTaxRate }, Value = "9.975" }
            };

            HardcodedCollections.LoadTaxRateConfigurations(configurations, EnumCanadaProvince.Quebec);

            Assert.True(HardcodedCollections.IsTaxRatesConfigurationLoaded);
            Assert.Equal(new[] { 5m, 9.975m }, HardcodedCollections.GetTaxRates(EnumCanadaProvince.Quebec).Select(t => t.Rate).OrderBy(r => r));
        }

        [Fact]
        public void PrescriptionService_RoundTripsThroughTheDataContractSerializer()
        {
            var serializer = new DataContractSerializer(typeof(PrescriptionServiceDataContract));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new PrescriptionServiceDataContract { CompliancePack = 2 });
            stream.Position = 0;

            var copy = (PrescriptionServiceDataContract)serializer.ReadObject(stream);

            Assert.True(copy.IsInCompliancePack);
        }

        [Fact]
        public void PatientPhns_SkipAHealthNumberTypeWithoutProvince()
        {
            var identifiers = new SecureMailPatientIdentifiers
            {
                new SecureMailPatientIdentifier { SystemType = "PHN", Identifier = "LEEA01010101" },
                new SecureMailPatientIdentifier { SystemType = "PHN_QC", Identifier = "ROYB02020202" }
            };

            var phns = identifiers.GetPatientPhns();

            Assert.Equal(new Tuple<string, EnumCanadaProvince>("ROYB02020202", EnumCanadaProvince.Quebec), Assert.Single(phns));
            Assert.Equal("ROYB02020202", identifiers.PhnNumber);
        }

        [Fact]
        public void Attachment_FromAStreamJustWritten_KeepsEveryByte()
        {
            var data = new byte[] { 37, 80, 68, 70, 45, 49 };
            var stream = new MemoryStream();
            stream.Write(data, 0, data.Length);

            var attachment = new AttachmentDataContract(stream, "fax.pdf");

            Assert.Equal(data, attachment.ContentStream);
        }
    }
}
