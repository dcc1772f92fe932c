using System;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Data;
using Xunit;
using SpecialConsiderationDataContract = Infrastructure.DataContract.CDM.SpecialConsiderationDataContract;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// What the printouts' contracts give the templates: the agenda's entries, the justifications'
    /// dates and a prescription service's label fields.
    /// </summary>
    public class PrintableContractTests
    {
        // 02:00 UTC on March 5 is still March 4 five hours west of UTC, whatever the machine's
        // own zone.
        private static readonly TimeZoneInfo PrintZone = TimeZoneInfo.CreateCustomTimeZone("Print zone", TimeSpan.FromHours(-5), "Print zone", "Print zone");
        private static readonly DateTime March5At2Utc = new DateTime(2024, 3, 5, 2, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The label fields of a prescription service printout.
        /// </summary>
        private static PrintablePrescriptionServiceDataContract Printable(PrescriptionServiceDataContract service)
        {
            return new PrintablePrescriptionServiceDataContract(service, null, false, null, CultureInfo.InvariantCulture, TimeZoneInfo.Utc);
        }

        /// <summary>
        /// The agenda printout: its entries in print order, each told whether it opens its date.
        /// </summary>
        [Fact]
        public void AgendaEntries_AreGroupedByDate_WithFullDayEntriesFirstWithinEachDate()
        {
            var monday = new DateTime(2024, 3, 4);
            var tuesday = monday.AddDays(1);
            var appointments = new AppointmentsCollectionDataContract
            {
                new AppointmentDataContract { Subject = "Tuesday, all day", StartDate = tuesday, EndDate = tuesday.AddDays(1), IsFullDay = true },
                new AppointmentDataContract { Subject = "Monday at 10", StartDate = monday.AddHours(10), EndDate = monday.AddHours(11) },
                new AppointmentDataContract { Subject = "Monday, all day", StartDate = monday, EndDate = tuesday, IsFullDay = true }
            };

            var agenda = new PrintableAgendaDataContract(monday, tuesday.AddDays(1), null, null, appointments, false,
                CultureInfo.InvariantCulture, TimeZoneInfo.Utc);

            // Monday's timed entry stays under Monday's heading, before Tuesday's full-day entry.
            Assert.Equal(new[] { "Monday, all day", "Monday at 10", "Tuesday, all day" }, agenda.AgendaEntries.Select(e => e.AgendaSubject));
            Assert.Equal(new[] { true, false, true }, agenda.AgendaEntries.Select(e => e.IsFirstAppointmentOfDay));
        }

        [Fact]
        public void ChronicServiceJustificationDates_ArePrintedInTheGivenTimeZone()
        {
            var justification = new ChronicServiceJustificationDataContract { StartDate = March5At2Utc, ReminderDate = March5At2Utc, EndDate = March5At2Utc };

            var printable = new PrintableChronicServiceJustificationDataContract(justification, CultureInfo.InvariantCulture, PrintZone);

            Assert.Equal("03/04/2024", printable.JustificationDate);
            Assert.Equal("03/04/2024", printable.ReEvaluationDate);
            Assert.Equal("03/04/2024", printable.EndDate);
        }

        [Fact]
        public void PillboxJustificationDates_ArePrintedInTheGivenTimeZone()
        {
            var justification = new PillboxJustificationDataContract { StartDate = March5At2Utc, ReminderDate = March5At2Utc, EndDate = March5At2Utc };

            var printable = new PrintablePillboxJustificationDataContract(justification, CultureInfo.InvariantCulture, PrintZone);

            Assert.Equal("03/04/2024", printable.JustificationDate);
            Assert.Equal("03/04/2024", printable.ReEvaluationDate);
            Assert.Equal("03/04/2024", printable.EndDate);
        }

        [Fact]
        public void FormatMedicationName_OnALineNarrowerThanTheStrength_KeepsTheNameToTheLineWidth()
        {
            var service = new PrescriptionServiceDataContract();
            service.Common.ProductName = "Amoxicillin";
            service.Common.MedicationStrength = "500 mg";

            // 15 subtracted characters leave a 5-character line.
            Assert.Equal("Amoxi ", Printable(service).FormatMedicationName(15));
        }

        [Fact]
        public void RamqOdbExceptionCodes_AreSeparatedByAComma()
        {
            var service = new PrescriptionServiceDataContract();
            service.PrescriptionServiceSpecific.SpecialConsiderations = new[]
            {
                new ThirdPartySpecialConsiderationDataContract
                {
                    ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId,
                    SpecialConsideration = new SpecialConsiderationDataContract { Type = SpecialConsiderationType.SpecialPrograms },
                    ExceptionDrugCode = "RQ1"
                },
                new ThirdPartySpecialConsiderationDataContract
                {
                    ThirdPartyUniqueId = ConstantUniqueIds.OdbThirdPartyUniqueId,
                    SpecialConsideration = new SpecialConsiderationDataContract { Type = SpecialConsiderationType.StatAddInfo29OutsideProvince },
                    SpecialConsiderationCode = "OD1"
                }
            };

            Assert.EndsWith(" RQ1,OD1", Printable(service).PrescriptionRamqOdbAllExceptionCode);
        }
    }
}
