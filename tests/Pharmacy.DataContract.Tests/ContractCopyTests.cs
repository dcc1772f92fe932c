using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.DIS.Compare;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Xunit;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// Copies, merges and comparisons of patient records, their notes and their DIS data, and
    /// copies of the task, prescription and calendar contracts.
    /// </summary>
    public class ContractCopyTests
    {
        [Fact]
        public void PatientClone_KeepsTheInitial()
        {
            var patient = new PatientDataContract { Initial = "M", FirstName = "Jeanne", LastName = "Tremblay" };

            var clone = (PatientDataContract)patient.Clone();

            Assert.Equal("M", clone.Initial);
            Assert.Equal("Jeanne", clone.FirstName);
        }

        [Fact]
        public void MergeExternal_KeepsOneDetailPerUniqueId_AndTakesNotesWithoutDetails()
        {
            var detailId = Guid.NewGuid();
            var local = new NoteDataContract { NoteDetails = new[] { new NoteDetailDataContract { UniqueId = detailId, Text = "Take with food" } } };
            var edited = new NoteDataContract { NoteDetails = new[] { new NoteDetailDataContract { UniqueId = detailId, Text = "Take with food and water" } } };

            // The registry's edit of a detail already in the note adds no second detail with the
            // same UniqueId.
            Assert.Single(local.MergeExternal(edited).NoteDetails);

            // A note or an external note without details merges, and imports, like an empty one.
            Assert.Single(new NoteDataContract().MergeExternal(edited).NoteDetails);
            Assert.Single(local.MergeExternal(new NoteDataContract()).NoteDetails);
            Assert.Null(new NoteDataContract().Import().NoteDetails);
        }

        [Fact]
        public void DisMedicalConditionComparer_TwoMissingConditionsAreEqual()
        {
            Assert.True(new DisMedicalConditionComparer().Compare(null, null));
        }

        [Fact]
        public void CompareNotes_WithIdentical_ReportsAMatchedNoteAsIdentical()
        {
            var noteId = Guid.NewGuid();
            var localNote = new NoteDetailDataContract { UniqueId = noteId, Status = Pharmacy.DataContract.Common.TypeState.Active, Text = "Take with food" };
            var disNote = new NoteDetailDataContract { UniqueId = noteId, Text = "Take with food" };

            var difference = Assert.Single(Pharmacy.DataContract.DIS.DisCompareUtil.CompareNotes(new List<NoteDetailDataContract> { localNote }, new[] { disNote }, true, n => false));

            Assert.Equal(Infrastructure.Common.Compare.DifferenceType.None, difference.Type);
            Assert.Same(disNote, difference.DataBefore);
            Assert.Same(localNote, difference.DataAfter);
        }

        /// <summary>
        /// Copies of a dashboard task.
        /// </summary>
        [Fact]
        public void TaskItemClone_KeepsTheCompoundFlagAndTheWorkOrderDueDate()
        {
            var dueDate = new DateTime(2024, 3, 15);
            var task = new TaskItemDataContract { IsPrescriptionCompound = true, WorkOrderDueDate = dueDate };

            var clone = (TaskItemDataContract)task.Clone();

            Assert.True(clone.IsPrescriptionCompound);
            Assert.Equal(dueDate, clone.WorkOrderDueDate);
        }

        /// <summary>
        /// Copies of a prescription service's own data, as made for editing.
        /// </summary>
        [Fact]
        public void PrescriptionServiceSpecificClone_KeepsThePackAndPricingOfTheService()
        {
            var prices = new[] { new PriceDataContract() };
            var serviceType = new ListItemDataContract();
            var service = new PrescriptionServiceSpecificDataContract { PackQuantity = 3m, PackUpc = "0123456789012", Prices = prices, ServiceType = serviceType };

            var clone = (PrescriptionServiceSpecificDataContract)service.Clone();

            Assert.Equal(3m, clone.PackQuantity);
            Assert.Equal("0123456789012", clone.PackUpc);
            Assert.Same(prices, clone.Prices);
            Assert.Same(serviceType, clone.ServiceType);
        }

        /// <summary>
        /// Copies of a prescription service summary.
        /// </summary>
        [Fact]
        public void PrescriptionServiceSummaryClone_KeepsTheTransferOutOfTheFirstService()
        {
            var summary = new PrescriptionServiceSummaryDataContract { HasAnyTransferOutAndItsFirstService = true };

            var clone = (PrescriptionServiceSummaryDataContract)summary.Clone();

            Assert.True(clone.HasAnyTransferOutAndItsFirstService);
        }

        /// <summary>
        /// Copies of a prescription handed over for conversion.
        /// </summary>
        [Fact]
        public void PrescriptionForConversionClone_KeepsTheIdentityOfThePrescription()
        {
            var prescriptionUniqueId = Guid.NewGuid();
            var conversion = new PrescriptionForConversionDataContract
            {
                Id = 1,
                UniqueId = Guid.NewGuid(),
                Prescription = new PrescriptionDataContract { Id = 42, UniqueId = prescriptionUniqueId },
                PrescriptionServices = new List<PrescriptionServiceDataContract>(),
                Transfers = new List<TransferDataContract>()
            };

            var clone = (PrescriptionForConversionDataContract)conversion.Clone();

            Assert.Equal(42, clone.Prescription.Id);
            Assert.Equal(prescriptionUniqueId, clone.Prescription.UniqueId);
        }

        /// <summary>
        /// Copies of a dosing calendar, whose values point at the calendar's own columns and rows.
        /// </summary>
        [Fact]
        public void HoaCalendarClone_PointsEveryValueAtTheCopiedColumnAndRow()
        {
            var morning = new HoaCalendarColumn { Hour = new TimeSpan(8, 0, 0) };
            var evening = new HoaCalendarColumn { Hour = new TimeSpan(20, 0, 0) };
            var day = new HoaCalendarRow { RowIndex = 0, CycleLength = 1 };
            var calendar = new HoaCalendarDataContract
            {
                Columns = new HoaCalendarColumns { morning, evening },
                Rows = new HoaCalendarRows { day },
                Values = new HoaCalendarValues
                {
                    new HoaCalendarValue { Column = morning, Row = day, Value = 1 },
                    new HoaCalendarValue { Column = evening, Row = day, Value = 2 },
                    new HoaCalendarValue { Column = morning, Row = day, Value = 3 }
                }
            };

            var clone = (HoaCalendarDataContract)calendar.Clone();

            Assert.Same(clone.Columns[0], clone.Values[0].Column);
            Assert.Same(clone.Columns[0], clone.Values[2].Column);
            Assert.Same(clone.Rows[0], clone.Values[1].Row);
            Assert.Same(clone.Rows[0], clone.Values[2].Row);
            Assert.NotSame(morning, clone.Columns[0]);
        }

        /// <summary>
        /// Copies of an insurer special consideration.
        /// </summary>
        [Fact]
        public void ThirdPartySpecialConsiderationClone_KeepsTheInsuranceCard()
        {
            var cardUniqueId = Guid.NewGuid();

            var clone = (ThirdPartySpecialConsiderationDataContract)new ThirdPartySpecialConsiderationDataContract { CardUniqueId = cardUniqueId }.Clone();

            Assert.Equal(cardUniqueId, clone.CardUniqueId);
        }

        /// <summary>
        /// Copies of a prescription service summary used by the vigilance services.
        /// </summary>
        [Fact]
        public void VigilancePrescriptionServiceClone_KeepsTheStatusDateTime()
        {
            var statusDateTime = new DateTime(2024, 3, 5, 14, 30, 0, DateTimeKind.Utc);

            var clone = (VigilancePrescriptionServiceDataContract)new VigilancePrescriptionServiceDataContract { RxStatusDateTime = statusDateTime }.Clone();

            Assert.Equal(statusDateTime, clone.RxStatusDateTime);
        }

        /// <summary>
        /// Copies of an administration record's print parameters, as the generic print code makes
        /// them through the base type.
        /// </summary>
        [Fact]
        public void MedicationAdministrationRecordParamClone_ThroughTheBaseType_KeepsItsOwnFields()
        {
            Pharmacy.DataContract.Printing.PrintingParamDataContract parameters = new Pharmacy.DataContract.Printing.PrintingMedicationAdministrationRecordParamDataContract { NumberOfDays = 7, Note = "Morning round" };

            var clone = Assert.IsType<Pharmacy.DataContract.Printing.PrintingMedicationAdministrationRecordParamDataContract>(parameters.Clone());

            Assert.Equal((short?)7, clone.NumberOfDays);
            Assert.Equal("Morning round", clone.Note);
        }
    }
}
