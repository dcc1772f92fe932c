using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Data;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// A prescription's contracts as the services and the printing use them: the quantities
    /// validated through their attributes, a converter between the record and its view, and the
    /// printing metadata of a compound ingredient.
    /// </summary>
    public class PrescriptionContractTests
    {
        public PrescriptionContractTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        private static List<string> InvalidKeys(RxOriginalPrescription prescription)
        {
            ValidationResults results = ValidationFactory.CreateValidator<RxOriginalPrescription>().Validate(prescription);
            return results.Select(r => r.Key).ToList();
        }

        [Fact]
        public void PrescribedQuantities_AreValidatedByTheirRanges()
        {
            // The quantity prescribed may be zero but not negative; the total, when given, must be
            // above zero.
            var prescription = new RxOriginalPrescription { WrittenDate = DateTime.UtcNow, QtyPrescribed = 0m, TotalQtyPrescribed = null };
            Assert.DoesNotContain("QtyPrescribed", InvalidKeys(prescription));
            Assert.DoesNotContain("TotalQtyPrescribed", InvalidKeys(prescription));

            prescription.QtyPrescribed = -1m;
            prescription.TotalQtyPrescribed = 0m;
            Assert.Contains("QtyPrescribed", InvalidKeys(prescription));
            Assert.Contains("TotalQtyPrescribed", InvalidKeys(prescription));
        }

        [Fact]
        public void DisObservations_AreCopiedBetweenTheRecordAndTheView()
        {
            var observation = new DisObservationDataContract();
            var view = new RxDisObservations { Observations = new[] { observation } };
            var record = new PrescriptionServiceDataContract();

            RxDisObservationsConverter.CopyTo(CultureInfo.InvariantCulture, view, record);
            Assert.Single(record.Observations);

            // A view without observations leaves the record with an empty list, never null, so the
            // way back still works.
            RxDisObservationsConverter.CopyTo(CultureInfo.InvariantCulture, new RxDisObservations(), record);
            Assert.NotNull(record.Observations);
            Assert.Empty(record.Observations);
            var back = new RxDisObservations();
            RxDisObservationsConverter.CopyTo(CultureInfo.InvariantCulture, record, back);
            Assert.Empty(back.Observations);
        }

        [Fact]
        public void PrescriptionScreen_WithoutDetail_IsStillCopiedToTheRecord()
        {
            // A deserialized screen model may come without its Detail section.
            var screen = new PrescriptionDataContext { Id = 7, Detail = null };
            var record = new PrescriptionServiceDataContract();

            PrescriptionDataContextConverter.CopyTo(CultureInfo.InvariantCulture, screen, record);

            Assert.Equal(7, record.PrescriptionServiceSpecific.Id);
        }

        [Fact]
        public void DisExceptionDrugCode_ClearedInTheView_IsClearedOnTheRecord()
        {
            var record = new PrescriptionServiceDataContract();
            record.PrescriptionSpecific.PrescriptionExtension = new PrescriptionExtensionDataContract
            {
                DisExceptionDrugCode = new DisSpecialProgramDataContract { Code = "X1" }
            };
            var view = new RxDisSummary();
            RxDisDetailsConverter.CopyTo(CultureInfo.InvariantCulture, record, view);
            Assert.Equal("X1", view.DisExceptionDrugCode);

            view.DisExceptionDrugCode = null;
            view.DisExceptionDrugCodeDescription = null;
            RxDisDetailsConverter.CopyTo(CultureInfo.InvariantCulture, view, record);

            Assert.Null(record.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode);
        }

        /// <summary>
        /// The values the printing templates receive for a compound ingredient (its
        /// [PrintingMetaData] properties). The metadata builder itself walks CultureInfo, whose
        /// CompareInfo.Version Mono does not implement, so the properties are read directly.
        /// </summary>
        [Fact]
        public void CompoundIngredient_PrintsItsJustificationCode_ProgramBeforeConsideration()
        {
            var ingredient = new PrescriptionCompoundCompositionDataContract
            {
                ActiveIngredient = true,
                SpecialProgram = new SpecialProgramDataContract { Code = "P12" },
                SpecialConsideration = new SpecialConsiderationDataContract { Code = "C34" }
            };
            var printable = new PrintableCompoundCompositionDataContract(ingredient, CultureInfo.InvariantCulture, TimeZoneInfo.Utc);

            Assert.Equal("P12", printable.CompoundIngredientExceptionJustification);
            Assert.Equal("Compound active ing yes", printable.ActiveIngredient);

            ingredient.SpecialProgram = null;
            Assert.Equal("C34", printable.CompoundIngredientExceptionJustification);
            ingredient.SpecialConsideration = null;
            Assert.Equal(string.Empty, printable.CompoundIngredientExceptionJustification);
        }
    }
}
