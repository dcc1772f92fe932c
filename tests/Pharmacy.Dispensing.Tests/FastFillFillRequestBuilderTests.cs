using System;
using System.ComponentModel;
using System.Globalization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.Dispensing.FastFill.Builders;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// The FastFill standard record of a plain fill request (no sig, no group, no warnings).
    /// </summary>
    public class FastFillFillRequestBuilderTests
    {
        [Fact]
        public void BuildStandardFile_SendsThePharmacistAndTechnicianInitials()
        {
            var service = new PrescriptionServiceDataContract { UniqueId = Guid.NewGuid() };
            service.PrescriptionSpecific.RxNumber = new RxNumber(1234);
            service.PrescriptionSpecific.WrittenDate = new DateTime(2024, 3, 15);
            service.PrescriptionServiceSpecific.ServiceIndex = 1;
            service.PrescriptionServiceSpecific.QtyIssued = 30;
            service.PrescriptionServiceSpecific.ServiceDate = new DateTime(2024, 3, 16);
            service.PrescriptionServiceSpecific.TxNumber = 42;
            var fillRequest = new FillRequestDataContract
            {
                PrescriptionService = service,
                Patient = new PatientDataContract { FirstName = "Jeanne", LastName = "Côté", BirthDate = new DateTime(1950, 1, 2),
                    PatientGroups = new PatientGroupDataContract[0], ContactInfoCollection = new BindingList<ContactInfoDataContract>() },
                Pharmacist = new HealthProfessionalDataContract { FirstName = "Paul", LastName = "Roy" },
                Prescriber = new HealthProfessionalDataContract { FirstName = "Anne", LastName = "Lee" },
                Establishment = new EstablishmentDataContract { Name = "Pharmacie" },
                Product = new ProductDataContract { ProductIdentifier = new ProductIdentifierDataContract { Value = "00012345" }, Appearance = new StringDataContract() },
                ProductWarningCodes = new ProductWarningCodeDataContract[0],
                PrintablePrescriptionService = new PrintablePrescriptionServiceDataContract(service, null, false, null, CultureInfo.InvariantCulture, TimeZoneInfo.Local)
                {
                    PharmacyTechnicianFirstName = "Marie",
                    PharmacyTechnicianLastName = "Tremblay"
                }
            };

            var fields = new FastFillFillRequestBuilder().BuildStandardFile(fillRequest).Split('|');

            Assert.Equal("PR", fields[22]);
            Assert.Equal("MT", fields[23]);
        }
    }
}
