using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Parata.Builders;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// The Parata fill request on a server whose culture writes dates with '-' and decimals with
    /// ',' (fr-CA): the machine fields keep the fixed MM/dd/yy dates and a point.
    /// </summary>
    public class FillRequestBuilderTests
    {
        [Fact]
        public void Build_UnderAFrenchCanadianServer_MachineDatesAndRemainingQuantityAreInvariant()
        {
            var service = new PrescriptionServiceDataContract { UniqueId = Guid.NewGuid() };
            service.PrescriptionSpecific.RxNumber = new RxNumber(1234);
            service.PrescriptionSpecific.WrittenDate = new DateTime(2024, 3, 15);
            service.PrescriptionSpecific.RxExpiryDate = new DateTime(2025, 3, 15);
            service.PrescriptionSpecific.DisPrescriptionSpecific = new DisPrescriptionSpecificDataContract { RemainingQty = 12.5m };
            service.PrescriptionServiceSpecific.ServiceIndex = 1;
            service.PrescriptionServiceSpecific.ServiceDate = new DateTime(2024, 3, 16);
            service.Common.CreationDate = new DateTime(2024, 3, 14, 12, 0, 0, DateTimeKind.Utc);
            var fillRequest = new FillRequestDataContract
            {
                PrescriptionService = service,
                Patient = new PatientDataContract { FirstName = "Jeanne", LastName = "Côté", PatientGroups = new PatientGroupDataContract[0] },
                Pharmacist = new HealthProfessionalDataContract { FirstName = "Paul", LastName = "Roy" },
                Prescriber = new HealthProfessionalDataContract { FirstName = "Anne", LastName = "Lee", ProfessionalType = new ProfessionalTypeDataContract { Description = new StringDataContract() } },
                Establishment = new EstablishmentDataContract { Name = "Pharmacie" }
            };
            fillRequest.PrintablePrescriptionService = new Pharmacy.DataContract.Printing.Data.PrintablePrescriptionServiceDataContract(
                service, null, false, null, CultureInfo.InvariantCulture, TimeZoneInfo.Local);

            var culture = Thread.CurrentThread.CurrentCulture;
            XElement message;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA");
                message = XElement.Parse(new FillRequestBuilder().Build(Guid.NewGuid(), fillRequest));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal("03/15/24", message.Descendants("RxStartDate").Single().Value);
            Assert.Equal("03/16/24", message.Descendants("FillDate").Single().Value);
            Assert.Equal("03/15/25", message.Descendants("RxExpirationDate").Single().Value);
            Assert.Equal("03/14/24", message.Descendants("EntryDate").Single().Value);
            Assert.Equal("12.5", message.Descendants("TotalPillsRemaining").Single().Value);
        }
    }
}
