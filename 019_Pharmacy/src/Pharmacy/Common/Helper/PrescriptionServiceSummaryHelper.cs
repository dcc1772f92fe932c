/*
 * Converts prescription-service summaries into full prescription-service contracts and screen data
 * contexts, and converts full services back into summaries. Summaries of the DIS subtype get an
 * extra DIS-specific block. When a service is summarized, the result is built in a fixed order: a
 * base or transfer-out summary, field copies, special considerations, a note lookup through the
 * lazily created note client, then PrescriptionRules calculations. Separate checks report whether
 * a HOA calendar has content, whether a prescription counts as DIS-only for the active province,
 * and which EHR exclusion message applies to a prescription context.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Common.Business.Prescription;
using Pharmacy.Common.Resources;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// The helper's only state is the lazily created note client, so every other method's result
    /// depends only on its arguments and the note lookup.
    /// </summary>
    public class PrescriptionServiceSummaryHelper : IPrescriptionServiceSummaryHelper
    {
        /// <summary>
        /// The factory passed to the constructor is not run until the first note lookup.
        /// Conversions that never reach InternalFillHasNote, such as summary-to-service
        /// conversions, never create a note client.
        /// </summary>
        private readonly Lazy<INoteServiceSimpleClient> _noteServiceSimpleClient;

        /// <summary>
        /// Reading Value creates the client on first access. Later reads return the same instance,
        /// so one helper keeps one client for its lifetime.
        /// </summary>
        private INoteServiceSimpleClient NoteServiceSimpleClient
        {
            get { return _noteServiceSimpleClient.Value; }
        }

        /// <summary>
        /// Only the factory is stored here. Lazy&lt;T&gt; runs it at most once, on first access,
        /// with its default thread-safe mode.
        /// </summary>
        public PrescriptionServiceSummaryHelper(Func<INoteServiceSimpleClient> noteServiceSimpleClient)
        {
            _noteServiceSimpleClient = new Lazy<INoteServiceSimpleClient>(noteServiceSimpleClient);
        }

        /// <summary>
        /// Public entry point for the same calendar check that the summary conversion uses to fill
        /// HasHoaCalendar.
        /// </summary>
        public bool HasHoaCalendar(PrescriptionServiceDataContract service)
        {
            return InternalHasHoaCalendar(service);
        }

        /// <summary>
        /// Returns false when any link in the chain is null (service, PrescriptionSpecific,
        /// calendar). Otherwise it returns true only when the collection that matches the calendar
        /// type has at least one entry.
        /// </summary>
        private bool InternalHasHoaCalendar(PrescriptionServiceDataContract service)
        {
            if (service == null
                || service.PrescriptionSpecific == null
                || service.PrescriptionSpecific.HoaCalendar == null)
            {
                return false;
            }
            var hoaCalendar = service.PrescriptionSpecific.HoaCalendar;

            // Daily calendars keep their content in Rows, and every other calendar type keeps it
            // in Values. A daily calendar with only Values filled therefore counts as empty.
            if (hoaCalendar.Type == HoaCalendarType.Daily)
            {
                return hoaCalendar.Rows != null && hoaCalendar.Rows.Count > 0;
            }

            // Any non-daily type is judged on Values alone, so a null or empty Values list gives
            // false even if Rows has entries.
            return hoaCalendar.Values != null && hoaCalendar.Values.Count > 0;
        }

        /// <summary>
        /// Fetches the notes of the prescription and of this service in one remote call. Each note
        /// that survives the filter becomes a source-id and alert-flag pair, which
        /// InternalFillHasNote then matches against the summary's identifiers.
        /// </summary>
        private HashSet<HaveNoteResultDataContract> GetNoteResultData(Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId)
        {

            // A note counts as an alert only if one of its active details has one of these two
            // importance levels.
            var importanceCompareContainer = new[] { Importance.Alerte, Importance.AlerteAndPrivate };
            // Both identifiers go into a single request so the note service is called only once
            // per summary. The results are separated by SourceId afterwards.
            var messageNote = new NotePerModuleRequest()
            {
                Sources = new List<Guid>() { prescriptionIdentifier, prescriptionServiceUniqueId },
                ModuleType = ModuleType.Prescription
            };

            // The returned sequence is dereferenced right away by the LINQ chain below, so the
            // call must return a sequence and not null.
            var listHaveNoteResults = NoteServiceSimpleClient.ReadAllMultipleSources(messageNote);

            // A note is kept only if it is active, has a source, and has at least one active
            // non-null detail. HasAlert also needs the note's SourceType to be Prescription, so
            // alert-level notes from other module types still count as notes but never as alerts.
            var notes = listHaveNoteResults
                .Where(note => note != null && note.Status == TypeState.Active && note.NoteDetails != null && note.NoteDetails.Any(detail => detail != null && detail.Status == TypeState.Active) && note.Source != null)
                .Select(note => new HaveNoteResultDataContract
                {
                    SourceId = note.Source.UniqueId,
                    HasAlert = (note.SourceType == ModuleType.Prescription) && note.NoteDetails.Any(nd => nd.Status == TypeState.Active && importanceCompareContainer.Contains(nd.Importance))
                });

            // Duplicates are removed only as far as the equality of HaveNoteResultDataContract
            // allows. Callers use Any, so duplicates would not change the flags anyway.
            return new HashSet<HaveNoteResultDataContract>(notes);
        }

        /// <summary>
        /// Sets the three note flags on a summary. The summary must already carry
        /// PrescriptionIdentifier, PrescriptionServiceUniqueId and UniqueId, which is why the
        /// summary conversion calls this only after copying those fields.
        /// </summary>
        private void InternalFillHasNote(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // The service unique id is what the lookup is keyed on, while the dispense check below
            // compares with UniqueId. The summary conversion sets both from the same service id,
            // so they agree.
            var noteResults = GetNoteResultData(prescriptionServiceSummary.PrescriptionIdentifier, prescriptionServiceSummary.PrescriptionServiceUniqueId);

            // A prescription note is any kept note whose source is the prescription identifier,
            // whatever its importance.
            prescriptionServiceSummary.HasPrescriptionNote = noteResults.Any(hn => hn.SourceId == prescriptionServiceSummary.PrescriptionIdentifier);
            prescriptionServiceSummary.HasAlertNote = noteResults.Any(hn => hn.SourceId == prescriptionServiceSummary.PrescriptionIdentifier && hn.HasAlert);
            // Service-level notes are matched on UniqueId. A service note with alert importance
            // sets HasDispenseNote but never HasAlertNote, because HasAlert is checked only
            // against the prescription identifier.
            prescriptionServiceSummary.HasDispenseNote = noteResults.Any(hn => hn.SourceId == prescriptionServiceSummary.UniqueId);
        }

        /// <summary>
        /// Builds a screen data context from a DIS summary. For a summary that is not the DIS
        /// subtype, the context is returned exactly as its constructor left it, with nothing
        /// copied.
        /// </summary>
        public PrescriptionDataContext ConvertDisSummaryToDataContext(PrescriptionServiceSummaryDataContract prescriptionSummary, EnumCanadaProvince activeProvince)
        {
            var prescription = new PrescriptionDataContext();
            // The pattern cast decides the whole path. Base summaries fail it and skip every copy
            // below.
            var disPrescription = prescriptionSummary as DisPrescriptionServiceSummaryDataContract;

            if (disPrescription is not null)
            {
                prescription.Detail.Identification.PatientUniqueId = prescriptionSummary.PatientUniqueId;
                prescription.Detail.Identification.WrittenDate = prescriptionSummary.WrittenDate;
                prescription.Detail.Identification.Attribute = prescriptionSummary.Attribute;

                prescription.DisDetail.DisSummary.RxDisNumber = prescriptionSummary.RxDisNumber;
                prescription.Detail.Dosage.SigDecoded = prescriptionSummary.SigDecoded;
                // Sig is filled only from a non-empty decoded sig. When SigDecoded is null or
                // empty, Sig keeps whatever the new context started with.
                if (!string.IsNullOrEmpty(prescription.Detail.Dosage.SigDecoded))
                {
                    // Sig is capped at 200 characters. For example, a 250-character decoded sig
                    // gives a Sig of its first 200 characters, while a 120-character one is copied
                    // whole.
                    prescription.Detail.Dosage.Sig = prescription.Detail.Dosage.SigDecoded.Length > 200 ? prescription.Detail.Dosage.SigDecoded.Substring(0, 200) : prescription.Detail.Dosage.SigDecoded;
                }

                prescription.DisDetail.DisSummary.RxDisNumber = prescriptionSummary.RxDisNumber;

                // The DIS transaction number is carried over only for delivered-drug
                // prescriptions. For other attributes, TxDisNumber stays unset.
                if (prescriptionSummary.Attribute == PrescriptionAttribute.DeliveredDrug)
                {
                    prescription.DisDetail.DisSummary.TxDisNumber = prescriptionSummary.TxDisNumber;
                }

                // These four values come from the DIS subtype itself, not from the base summary
                // fields used above.
                prescription.DisDetail.DisSummary.DisRegistrySource = disPrescription.DisRegistrySource;
                prescription.DisDetail.DisSummary.RxAuthoritativeSource = disPrescription.RxAuthoritativeSource;
                prescription.DisDetail.DisSummary.IsDevice = disPrescription.IsDevice;
                prescription.DisDetail.DisSummary.TreatmentTypeText = disPrescription.TreatmentTypeDescription;

                prescription.Detail.Product.ProductIdentifier = prescriptionSummary.ProductIdentifier;
                prescription.Detail.Product.ProductName = prescriptionSummary.MedicationName;
                prescription.Detail.Product.MedicationForm = prescriptionSummary.MedicationForm;
                prescription.Detail.Product.MedicationFormDescription = prescriptionSummary.MedicationFormDescription;
                // The DIS-specific block is built by the static mapper below, which chooses the
                // Quebec variant from activeProvince.
                prescription.DisDetail.DisInformations.DisPrescriptionSpecific = GetDisPrescriptionSpecificDataContract(disPrescription, activeProvince);
                // The flag is set after the mapper returns because the mapper does not set it,
                // unlike InternalConvertDisPrescription, which sets IsSummary inside its own
                // build.
                prescription.DisDetail.DisInformations.DisPrescriptionSpecific.IsSummary = true;



                // Add ingredients to the daata context
                if (disPrescription.Ingredients != null)
                {
                    // An existing compound is kept, but its Composition is replaced right after,
                    // so ingredients from earlier content never mix with the DIS ingredients.
                    if (prescription.Detail.Product.Compound == null)
                    {
                        prescription.Detail.Product.Compound = new PrescriptionCompoundDataContract();
                    }
                    // The composition is created whenever Ingredients is non-null, so an empty
                    // ingredient list still gives a compound with an empty composition.
                    // GetEhrExclusionMessageForCompound later treats such a composition as
                    // ineligible.
                    prescription.Detail.Product.Compound.Composition = new PrescriptionCompoundCompositionsDataContract();

                    foreach (var ingredient in disPrescription.Ingredients)
                    {
                        var compound = new Pharmacy.DataContract.Prescription.PrescriptionCompoundCompositionDataContract()
                        {
                            ProductIdentifier = ingredient.Code,
                            ProductName = ingredient.Name
                        };
                        // The quantity and its unit are set together only when a quantity string
                        // exists. Otherwise both stay unset even if a unit was supplied.
                        if (!string.IsNullOrEmpty(ingredient.Quantity))
                        {
                            // Parsing uses the invariant culture, so "2.5" reads as 2.5 on any
                            // machine locale. A string that is not a number throws FormatException
                            // and stops the whole conversion.
                            compound.QtyPrepared = System.Convert.ToDecimal(ingredient.Quantity, CultureInfo.InvariantCulture);
                            compound.QtyPreparedUnit = ingredient.QuantityUnit;
                        }
                        // A drug exception is attached only when a code is present. The exception
                        // text alone is dropped.
                        if (!string.IsNullOrEmpty(ingredient.ExceptionCode))
                        {
                            compound.DrugExceptionCode = new SpecialProgramDataContract() { Code = ingredient.ExceptionCode, Description = ingredient.ExceptionText };
                        }
                        // Ingredients are added in source order, one composition entry each, with
                        // no merging of repeated codes.
                        prescription.Detail.Product.Compound.Composition.Add(compound);
                    }
                }
            }

            return prescription;
        }


        /// <summary>
        /// Converts the DIS prescription service summary data context to a DIS prescription specifig DataContarct.
        /// </summary>
        /// <param name="disSummary">The DIS prescription service summary data context.</param>
        /// <param name="activeProvince">active province</param>
        /// <returns>the DIS prescription specific Data context</returns>
        private static DisPrescriptionSpecificDataContract GetDisPrescriptionSpecificDataContract(DisPrescriptionServiceSummaryDataContract disSummary, EnumCanadaProvince activeProvince)
        {
            // Maps a DIS summary into a new DIS-specific contract. Quebec gets the subclass, which
            // also carries dosage instructions and the prescriber's DIS licence. Every other
            // province gets the base class with those two values left out.
            var disPrescriptionSpecific = default(DisPrescriptionSpecificDataContract);

            //Fill a specific DisPrescription
            if (activeProvince == EnumCanadaProvince.Quebec)
            {
                // The cast on the following statement is valid only because this branch has just
                // created the Quebec subclass.
                disPrescriptionSpecific = new DisPrescriptionSpecificQc
                {
                    DosageInstructions = disSummary.DosageInstructions
                };
                ((DisPrescriptionSpecificQc)disPrescriptionSpecific).HealthProfessionalDisLicense = disSummary.PrescriberDisLicence;
            }
            else
            {
                // For non-Quebec provinces, DosageInstructions and the prescriber DIS licence in
                // the summary are not carried over.
                disPrescriptionSpecific = new DisPrescriptionSpecificDataContract();
            }

            // From here on, all provinces share the same field copies. Most are plain assignments
            // of the summary values, nulls included.
            disPrescriptionSpecific.IsUnfilledPrescription = disSummary.IsUnfilledPrescription;
            disPrescriptionSpecific.DisStatusCode = disSummary.DisStatusCode;
            disPrescriptionSpecific.HealthProfessional = disSummary.Prescriber;
            disPrescriptionSpecific.Supervisor = disSummary.Supervisor;
            disPrescriptionSpecific.DesignatedPharmacyLocation = disSummary.DesignatedPharmacyLocation;
            disPrescriptionSpecific.TreatmentTypeCode = disSummary.TreatmentTypeCode;
            disPrescriptionSpecific.TreatmentTypeDescription = disSummary.TreatmentTypeDescription;
            // The guard keeps the contract's own default QtyIssued when the summary has none.
            // LastDispenseQty below copies the same value with no guard.
            if (disSummary.QtyIssued != null)
            {
                disPrescriptionSpecific.QtyIssued = disSummary.QtyIssued;
            }
            disPrescriptionSpecific.AllowedSubstitution = disSummary.AllowedSubstitution;
            disPrescriptionSpecific.MedicationDescription = disSummary.MedicationDescription;
            disPrescriptionSpecific.ContainerTypeCode = disSummary.ContainerTypeCode;
            disPrescriptionSpecific.ContainerTypeDescription = disSummary.ContainerTypeDescription;
            disPrescriptionSpecific.ContainerQty = disSummary.ContainerQty;
            disPrescriptionSpecific.ContainerQtyUnit = disSummary.ContainerQtyUnit;
            disPrescriptionSpecific.DispensableIndicator = disSummary.DispenseIndicator;
            disPrescriptionSpecific.AllowPharmacySubstitution = disSummary.AllowPharmacySubstitution;
            disPrescriptionSpecific.PharmacySubstitutionDescription = disSummary.PharmacySubstitutionDescription;
            disPrescriptionSpecific.QtyTotalPrescribed = disSummary.QtyTotalPrescribed;
            disPrescriptionSpecific.QtyTotalPrescribedUnit = disSummary.QtyTotalPrescribedUnit;
            disPrescriptionSpecific.RemainingRefills = disSummary.RemainingRefills;
            disPrescriptionSpecific.RemainingQty = disSummary.RemainingQty;
            disPrescriptionSpecific.RemainingQtyUnit = disSummary.RemainingQtyUnit;
            // The summary's pickup date and issued quantity stand for the most recent dispense in
            // the DIS block.
            disPrescriptionSpecific.LastDispensePickupDate = disSummary.PickupDate;
            disPrescriptionSpecific.LastDispenseQty = disSummary.QtyIssued;
            disPrescriptionSpecific.LastDispenseQtyUnit = disSummary.QtyIssuedUnit;
            disPrescriptionSpecific.QtyTotalIssued = disSummary.QtyTotalIssued;
            disPrescriptionSpecific.QtyTotalIssuedUnit = disSummary.QtyTotalIssuedUnit;
            disPrescriptionSpecific.TotalRefillsGiven = disSummary.TotalRefillsGiven;
            disPrescriptionSpecific.FirstFillQty = disSummary.FirstFillQty;
            disPrescriptionSpecific.FirstFillQtyUnit = disSummary.FirstFillQtyUnit;
            disPrescriptionSpecific.FirstDispensePickupDate = disSummary.FirstDispensePickupDate;
            disPrescriptionSpecific.DispenseInstructions = disSummary.DispenseInstructions;
            // ActiveEndDate takes the dispensing-allowed period end, while ActivePeriodEnd further
            // down takes StopDate. The two are separate values that are not derived from each
            // other.
            disPrescriptionSpecific.ActiveEndDate = disSummary.DispensingAllowedPeriodEnd;

            // ToArray builds a new array, so later changes to the summary's refusal collection do
            // not resize the contract's array. The refusal objects themselves are shared.
            if (disSummary.Refusals != null)
            {
                disPrescriptionSpecific.Refusals = disSummary.Refusals.ToArray();
            }

            // Indications are taken through Clone and cast, and left unset when the summary has
            // none.
            if (disSummary.Indications != null)
            {
                disPrescriptionSpecific.Indications = (PrescriptionIndicationsDataContract)(disSummary.Indications.Clone());
            }

            disPrescriptionSpecific.InferredIndicator = disSummary.InferredIndicator;
            disPrescriptionSpecific.IssueIndicator = disSummary.IssueIndicator;
            disPrescriptionSpecific.NoteIndicator = disSummary.NoteIndicator;
            // The active period runs from the written date to the stop date of the summary.
            disPrescriptionSpecific.ActivePeriodStart = disSummary.WrittenDate;
            disPrescriptionSpecific.ActivePeriodEnd = disSummary.StopDate;

            // Pour copier la DataContract
            disPrescriptionSpecific.PrescriberLocation = disSummary.PrescriberLocation != null ? disSummary.PrescriberLocation.Clone() as DisServiceLocationDataContract : new DisServiceLocationDataContract();

            return disPrescriptionSpecific;
        }

        /// <summary>
        /// Converts the DIS prescription service summary data context to a PrescriptionService data context to be use with the service dis.
        /// </summary>
        /// <param name="prescriptionSummary">The DIS prescription service summary data context.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>the data context fill with the summary DIS prescription</returns>
        public PrescriptionServiceDataContract ConvertDisPrescription(PrescriptionServiceSummaryDataContract prescriptionSummary, EnumCanadaProvince activeProvince)
        {
            // Thin public wrapper. It returns null for any summary that is not the DIS subtype.
            return InternalConvertDisPrescription(prescriptionSummary, activeProvince);
        }

        /// <summary>
        /// Converts DIS prescription to a prescription service data context.
        /// </summary>
        /// <param name="prescriptionSummary">The prescription summary data context.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>a prescription service data context</returns>
        private PrescriptionServiceDataContract InternalConvertDisPrescription(PrescriptionServiceSummaryDataContract prescriptionSummary, EnumCanadaProvince activeProvince)
        {
            // Builds a full service contract from a DIS summary: first the base mapping shared
            // with ordinary summaries, then a DIS-specific block, the ingredient composition and a
            // few DIS fields on the prescription.
            var disPrescriptionSummary = prescriptionSummary as DisPrescriptionServiceSummaryDataContract;
            if (disPrescriptionSummary is not null)
            {
                // The base mapping fills Common, PrescriptionSpecific and
                // PrescriptionServiceSpecific, which the later steps write into.
                var prescription = this.InternalConvert(prescriptionSummary);

                DisPrescriptionSpecificDataContract disPrescriptionSpecific;
                // As in the static mapper, only Quebec gets the subclass with dosage instructions.
                // This path does not copy the prescriber DIS licence.
                if (activeProvince == EnumCanadaProvince.Quebec)
                {
                    disPrescriptionSpecific = new DisPrescriptionSpecificQc
                    {
                        DosageInstructions = disPrescriptionSummary.DosageInstructions
                    };
                }
                else
                {
                    disPrescriptionSpecific = new DisPrescriptionSpecificDataContract();
                }

                // The block is marked as coming from a summary, matching what the data-context
                // conversion sets after its own mapping.
                disPrescriptionSpecific.IsSummary = true;
                disPrescriptionSpecific.IsUnfilledPrescription = disPrescriptionSummary.IsUnfilledPrescription;
                disPrescriptionSpecific.DisStatusCode = disPrescriptionSummary.DisStatusCode;
                disPrescriptionSpecific.HealthProfessional = disPrescriptionSummary.Prescriber;
                disPrescriptionSpecific.Supervisor = disPrescriptionSummary.Supervisor;
                disPrescriptionSpecific.DesignatedPharmacyLocation = disPrescriptionSummary.DesignatedPharmacyLocation;
                disPrescriptionSpecific.TreatmentTypeCode = disPrescriptionSummary.TreatmentTypeCode;
                disPrescriptionSpecific.TreatmentTypeDescription = disPrescriptionSummary.TreatmentTypeDescription;
                // QtyIssued keeps the new contract's default when the summary has none, while
                // LastDispenseQty below takes the summary value even when it is null.
                if (disPrescriptionSummary.QtyIssued != null)
                {
                    disPrescriptionSpecific.QtyIssued = disPrescriptionSummary.QtyIssued;
                }
                disPrescriptionSpecific.AllowedSubstitution = disPrescriptionSummary.AllowedSubstitution;
                disPrescriptionSpecific.MedicationDescription = disPrescriptionSummary.MedicationDescription;
                disPrescriptionSpecific.ContainerTypeCode = disPrescriptionSummary.ContainerTypeCode;
                disPrescriptionSpecific.ContainerTypeDescription = disPrescriptionSummary.ContainerTypeDescription;
                disPrescriptionSpecific.ContainerQty = disPrescriptionSummary.ContainerQty;
                disPrescriptionSpecific.ContainerQtyUnit = disPrescriptionSummary.ContainerQtyUnit;
                disPrescriptionSpecific.DispensableIndicator = disPrescriptionSummary.DispenseIndicator;
                disPrescriptionSpecific.AllowPharmacySubstitution = disPrescriptionSummary.AllowPharmacySubstitution;
                disPrescriptionSpecific.QtyTotalPrescribed = disPrescriptionSummary.QtyTotalPrescribed;
                disPrescriptionSpecific.QtyTotalPrescribedUnit = disPrescriptionSummary.QtyTotalPrescribedUnit;
                disPrescriptionSpecific.RemainingRefills = disPrescriptionSummary.RemainingRefills;
                disPrescriptionSpecific.RemainingQty = disPrescriptionSummary.RemainingQty;
                disPrescriptionSpecific.RemainingQtyUnit = disPrescriptionSummary.RemainingQtyUnit;
                disPrescriptionSpecific.LastDispensePickupDate = disPrescriptionSummary.PickupDate;
                // Several values that the static mapper copies are not set in this path, among
                // them the pharmacy substitution description, the active period dates, the note
                // indicator and the prescriber location.
                disPrescriptionSpecific.LastDispenseQty = disPrescriptionSummary.QtyIssued;
                disPrescriptionSpecific.LastDispenseQtyUnit = disPrescriptionSummary.QtyIssuedUnit;
                disPrescriptionSpecific.QtyTotalIssued = disPrescriptionSummary.QtyTotalIssued;
                disPrescriptionSpecific.QtyTotalIssuedUnit = disPrescriptionSummary.QtyTotalIssuedUnit;
                disPrescriptionSpecific.TotalRefillsGiven = disPrescriptionSummary.TotalRefillsGiven;
                disPrescriptionSpecific.FirstFillQty = disPrescriptionSummary.FirstFillQty;
                disPrescriptionSpecific.FirstFillQtyUnit = disPrescriptionSummary.FirstFillQtyUnit;
                disPrescriptionSpecific.FirstDispensePickupDate = disPrescriptionSummary.FirstDispensePickupDate;
                disPrescriptionSpecific.DispenseInstructions = disPrescriptionSummary.DispenseInstructions;
                // ToArray gives the block its own array of refusals, and a null list leaves
                // Refusals unset.
                if (disPrescriptionSummary.Refusals != null)
                {
                    disPrescriptionSpecific.Refusals = disPrescriptionSummary.Refusals.ToArray();
                }

                if (disPrescriptionSummary.Indications != null)
                {
                    disPrescriptionSpecific.Indications = (PrescriptionIndicationsDataContract)(disPrescriptionSummary.Indications.Clone());
                }

                // Ingredients go into Common.Compound here, where the data-context conversion uses
                // Detail.Product.Compound. The parsing rules are the same: invariant-culture
                // quantities and exception codes only when present.
                if (disPrescriptionSummary.Ingredients != null)
                {
                    if (prescription.Common.Compound == null)
                    {
                        prescription.Common.Compound = new PrescriptionCompoundDataContract();
                    }
                    // Any composition already on the compound is replaced, so only DIS ingredients
                    // remain.
                    prescription.Common.Compound.Composition = new PrescriptionCompoundCompositionsDataContract();

                    foreach (var ingredient in disPrescriptionSummary.Ingredients)
                    {
                        var compound = new PrescriptionCompoundCompositionDataContract()
                        {
                            ProductIdentifier = ingredient.Code,
                            ProductName = ingredient.Name
                        };
                        if (!string.IsNullOrEmpty(ingredient.Quantity))
                        {
                            compound.QtyPrepared = System.Convert.ToDecimal(ingredient.Quantity, CultureInfo.InvariantCulture);
                            compound.QtyPreparedUnit = ingredient.QuantityUnit;
                        }
                        if (!string.IsNullOrEmpty(ingredient.ExceptionCode))
                        {
                            compound.DrugExceptionCode = new SpecialProgramDataContract() { Code = ingredient.ExceptionCode, Description = ingredient.ExceptionText };
                        }
                        prescription.Common.Compound.Composition.Add(compound);
                    }
                }
                disPrescriptionSpecific.InferredIndicator = disPrescriptionSummary.InferredIndicator;

                // The block is attached before IssueIndicator is set further down. That later
                // assignment still reaches the contract because it writes to the same object.
                prescription.PrescriptionSpecific.DisPrescriptionSpecific = disPrescriptionSpecific;
                prescription.PrescriptionSpecific.DisRegistrySource = disPrescriptionSummary.DisRegistrySource;
                prescription.PrescriptionSpecific.TreatmentTypeUniqueId = disPrescriptionSummary.TreatmentTypeUniqueId;
                prescription.PrescriptionSpecific.TreatmentTypeText = disPrescriptionSummary.TreatmentTypeDescription;
                // This assignment goes to the block already referenced by PrescriptionSpecific, so
                // moving it after the attach does not change the result.
                disPrescriptionSpecific.IssueIndicator = disPrescriptionSummary.IssueIndicator;
                prescription.Common.IsDevice = disPrescriptionSummary.IsDevice;
                return prescription;
            }
            else
            {
                // A base summary yields null here, which ConvertPrescription avoids by checking
                // the type before it dispatches.
                return null;
            }
        }

        /// <summary>
        /// Convert the prescription service summary data context to a prescription service data context.
        /// </summary>
        /// <param name="summary">The prescription service summary data context.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>a prescription service data context</returns>
        public PrescriptionServiceDataContract ConvertPrescription(PrescriptionServiceSummaryDataContract summary, EnumCanadaProvince activeProvince)
        {
            return InternalConvertPrescription(summary, activeProvince);
        }

        /// <summary>
        /// Convert the prescription service summary data context to a prescription service data context.
        /// </summary>
        /// <param name="summary">The prescription service summary data context.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>a prescription service data context</returns>
        private PrescriptionServiceDataContract InternalConvertPrescription(PrescriptionServiceSummaryDataContract summary, EnumCanadaProvince activeProvince)
        {
            // A null summary gives null. Every other summary is routed by its runtime type, so DIS
            // summaries get the DIS-specific block and ordinary ones get only the base mapping.
            if (summary == null)
            {
                return null;
            }

            // The type test matches DIS summaries and any type derived from them.
            if (summary is DisPrescriptionServiceSummaryDataContract)
            {
                return InternalConvertDisPrescription(summary, activeProvince);
            }
            else
            {
                // Non-DIS summaries, including transfer summaries, go through the base mapping
                // only.
                return this.InternalConvert(summary);
            }
        }

        /// <summary>
        /// Convert the prescription service summary data context to a prescription service data context.
        /// </summary>
        /// <param name="summary">The prescription service summary data context.</param>
        /// <returns>a prescription service data context</returns>
        public PrescriptionServiceDataContract Convert(PrescriptionServiceSummaryDataContract summary)
        {
            // The summary must not be null, since the base mapping reads its fields without a
            // check.
            return InternalConvert(summary);
        }

        /// <summary>
        /// Convert the prescription service summary data context to a prescription service data context.
        /// </summary>
        /// <param name="summary">The prescription service summary data context.</param>
        /// <returns>a prescription service data context</returns>
        private PrescriptionServiceDataContract InternalConvert(PrescriptionServiceSummaryDataContract summary)
        {
            // Rebuilds the three parts of a service contract from the summary. Nulls are replaced
            // in two places only: a missing pack id becomes Guid.Empty and a missing total issued
            // becomes 0. For example, a summary with QtyTotalIssued null produces a service with
            // QtyTotalIssued 0.
            var prescription = new PrescriptionServiceDataContract
            {
                Common = new PrescriptionServiceCommonDataContract
                {
                    ProductName = summary.MedicationName,
                    MedicationStrength = summary.MedicationStrength,
                    MedicationForm = summary.MedicationForm,
                    MedicationFormDescription = summary.MedicationFormDescription,
                    ProductIdentifier = summary.ProductIdentifier,
                    PrescriberUniqueId = summary.PrescriberUniqueId,
                    DaysSupply = summary.DaysSupply,
                    Sig = summary.Sig,
                    SigDecoded = summary.SigDecoded,
                    ProductUniqueId = summary.ProductUniqueId,
                    ProductPackUniqueId = summary.ProductPackUniqueId ?? Guid.Empty
                },

                PrescriptionSpecific = new PrescriptionSpecificDataContract
                {
                    UniqueId = summary.PrescriptionUniqueId,
                    PrescriptionIdentifier = summary.PrescriptionIdentifier,
                    PatientUniqueId = summary.PatientUniqueId,
                    RxNumber = summary.RxNumber,
                    RxStatus = summary.RxStatus,
                    RxStatusDateTime = summary.RxStatusDateTime,
                    Attribute = summary.Attribute,
                    RxDisNumber = summary.RxDisNumber,
                    RxLegalStatus = summary.RxLegalStatus,
                    OriginalRxNumber = summary.OriginalRxNumber,
                    LastPrescriptionServiceId = summary.LastPrescriptionServiceId,
                    StopDate = summary.StopDate,
                    WrittenDate = summary.WrittenDate,
                    DUROptions = summary.DUROptions,
                    IsIncludedInDurAnalysis = summary.IsIncludedInDurAnalysis,
                    PreviousRxDisNumber = summary.PreviousRxDisNumber,
                    RxAuthoritativeSource = summary.RxAuthoritativeSource,
                    TransferredInQty = summary.QtyTotalPrescribed,
                    RxExpiryDate = summary.RxExpiryDate,
                    NumberOfRefills = summary.NumberOfRefills,
                    QtyPrescribed = summary.QtyPrescribed,
                    CompleteTransferOutDate = summary.CompleteTransferOutDate,
                    PrescriptionSource = summary.PrescriptionSource,
                    IncludeInCompliancePack = summary.IncludeInCompliancePack,
                    ExcludeInCompliancePack = summary.ExcludeInCompliancePack,
                    TreatmentTypeUniqueId = summary.TreatmentTypeUniqueId,
                    OriginalTxNumber = summary.OriginalTxNumber,
                    PrescriptionCreationDate = summary.PrescriptionCreationDate
                },

                PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                {
                    UniqueId = summary.UniqueId,
                    ServiceDate = summary.ServiceDate,
                    ServiceIndex = summary.ServiceIndex,
                    TxNumber = summary.TxNumber,
                    TxDisNumber = summary.TxDisNumber,
                    PickupDate = summary.PickupDate,
                    QtyIssued = summary.QtyIssued,
                    QtyTotalIssued = summary.QtyTotalIssued ?? 0m,
                    RemainingDays = summary.RemainingDays,
                    RemainingDaysBasedOnNextRefillDate = summary.RemainingDaysBasedOnNextRefillDate,
                    Stakeholders = GetStakeholders(summary),
                    Status = summary.Status,
                    IncludePharmacistFeeInDrugCost = summary.IncludePharmacistFeeInDrugCost
                }
            };

            // Transfer details are added only when the summary reports a transfer. IsTransferOut
            // and IsTransferIn are checked separately, so both blocks can be filled.
            if (summary.IsTransferOut())
            {
                prescription.PrescriptionSpecific.Transfer = summary.GetTransferDataContract();
            }

            // The transfer-in block comes from the summary extension, not from the TransferIn
            // fields copied onto summaries by CreateServiceSummaryDataContract.
            if (summary.IsTransferIn())
            {
                prescription.PrescriptionSpecific.TransferIN = summary.GetTransferInDataContract();
            }

            return prescription;
        }

        /// <summary>
        /// Rebuilds validation signatures from the two summary flags, giving at most one Dispenser
        /// and one Physician entry. The reverse mapping treats a Pharmacist signature as container
        /// validation too, so a Pharmacist signature comes back as a Physician one.
        /// </summary>
        private static PrescriptionServiceSignatureDataContract[] GetStakeholders(PrescriptionServiceSummaryDataContract summary)
        {
            // Null is returned, not an empty array, when neither validation flag is set or the
            // summary is null.
            if (summary == null || (!summary.IsRxEntryValidated && !summary.IsContentContainerValidated))
            {
                return null;
            }

            // When both flags are set, the array holds two active signatures, Dispenser first and
            // then Physician.
            var result = new List<PrescriptionServiceSignatureDataContract>();
            if (summary.IsRxEntryValidated)
            {
                result.Add(new PrescriptionServiceSignatureDataContract
                {
                    State = SignatureState.Active,
                    Type = StakeholderType.Dispenser
                });
            }

            // Container validation always becomes a Physician stakeholder with Active state.
            if (summary.IsContentContainerValidated)
            {
                result.Add(new PrescriptionServiceSignatureDataContract
                {
                    State = SignatureState.Active,
                    Type = StakeholderType.Physician
                });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Reads the DIS block from the data context. A null context gives false, but DisDetail and
        /// DisInformations are read without a check.
        /// </summary>
        public bool IsPrescriptionDataContextDisOnly(PrescriptionDataContext prescription, EnumCanadaProvince activeProvince)
        {
            return prescription != null && IsPrescriptionDisOnly(prescription.DisDetail.DisInformations.DisPrescriptionSpecific, activeProvince);
        }

        /// <summary>
        /// Same rule as the context overload, applied to a service contract's PrescriptionSpecific
        /// block.
        /// </summary>
        public bool IsPrescriptionDisOnly(PrescriptionServiceDataContract prescription, EnumCanadaProvince activeProvince)
        {
            return prescription != null && IsPrescriptionDisOnly(prescription.PrescriptionSpecific.DisPrescriptionSpecific, activeProvince);
        }

        /// <summary>
        /// True only when the province is Alberta, Quebec or British Columbia and a DIS block
        /// exists. For example, Quebec with a block gives true, Ontario with a block gives false,
        /// and Alberta without a block gives false.
        /// </summary>
        public bool IsPrescriptionDisOnly(DisPrescriptionSpecificDataContract disPrescriptionSpecific, EnumCanadaProvince activeProvince)
        {
            if (activeProvince == EnumCanadaProvince.Alberta && disPrescriptionSpecific != null)
            {
                return true;
            }
            else if (activeProvince == EnumCanadaProvince.Quebec && disPrescriptionSpecific != null)
            {
                return true;
            }
            else if (activeProvince == EnumCanadaProvince.BritishColumbia && disPrescriptionSpecific != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the specified data contract.
        /// </summary>
        /// <param name="lastPrescriptionService">The last prescription service dauta context.</param>
        /// <param name="rxNextRefillDatePercentBuffer">The Rx next refill date percent buffer.</param>
        /// <param name="useNextRamqDispenseDate">If set to <c>true</c> use next ramq dispense date.</param>
        /// <returns>
        /// a prescription service summary data context
        /// </returns>
        public PrescriptionServiceSummaryDataContract Convert(GetLastPrescriptionServiceDataContract lastPrescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate)
        {
            // Summarizes the service inside the wrapper, then overrides note and calendar flags
            // with the wrapper's values.
            return InternalConvert(lastPrescriptionService, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);
        }

        /// <summary>
        /// Converts the specified data contract.
        /// </summary>
        /// <param name="lastPrescriptionService">The last prescription service dauta context.</param>
        /// <param name="rxNextRefillDatePercentBuffer">The Rx next refill date percent buffer.</param>
        /// <param name="useNextRamqDispenseDate">If set to <c>true</c> use next ramq dispense date.</param>
        /// <returns>
        /// a prescription service summary data context
        /// </returns>
        private PrescriptionServiceSummaryDataContract InternalConvert(GetLastPrescriptionServiceDataContract lastPrescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate)
        {
            // The inner conversion already does a note lookup and the calculated fields. The
            // wrapper's Service must not be null, because a null result would be dereferenced on
            // the next line.
            var summary = InternalConvert(lastPrescriptionService.Service, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);

            // For transfer-in summaries the wrapper's HaveHistory replaces the computed one. Other
            // summaries keep true once either side has it, because the flags are combined with OR.
            if (summary.IsTransferIn())
            {
                //Note: the HaveHistory properties is use to check if prescription is a transferIn ...
                summary.HaveHistory = lastPrescriptionService.HaveHistory;
            }
            else
            {
                // Example: a first service computed with HaveHistory false and a wrapper reporting
                // history ends as true, while a computed true is never cleared by the wrapper.
                summary.HaveHistory |= lastPrescriptionService.HaveHistory;
            }

            // These four flags replace the values from the inner conversion's own note lookup and
            // calendar check.
            summary.HasPrescriptionNote = lastPrescriptionService.HasPrescriptionNote;
            summary.HasDispenseNote = lastPrescriptionService.HasDispenseNote;
            summary.HasAlertNote = lastPrescriptionService.HasAlertNote;
            summary.HasHoaCalendar = lastPrescriptionService.HasHoaCalendar;

            // The calculated fields are run again so they see the overridden flags and history
            // value.
            PrescriptionRules.AddCalculateFieldValues(summary, TimeZoneInfo.Local, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);
            return summary;
        }

        /// <summary>
        /// Converts the specified prescription service dataContext.
        /// </summary>
        /// <param name="prescriptionService">The prescription service data context.</param>
        /// <param name="rxNextRefillDatePercentBuffer">The Rx next refill date percent buffer.</param>
        /// <param name="useNextRamqDispenseDate">If set to <c>true</c> use next ramq dispense date.</param>
        /// <returns>
        /// a prescription service summary data context
        /// </returns>
        public PrescriptionServiceSummaryDataContract Convert(PrescriptionServiceDataContract prescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate)
        {
            // Public entry for summarizing one service. Returns null for a null service.
            return this.InternalConvert(prescriptionService, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);
        }

        /// <summary>
        /// Converts the specified prescription service dataContext.
        /// </summary>
        /// <param name="prescriptionService">The prescription service data context.</param>
        /// <param name="rxNextRefillDatePercentBuffer">The Rx next refill date percent buffer.</param>
        /// <param name="useNextRamqDispenseDate">If set to <c>true</c> use next ramq dispense date.</param>
        /// <returns>a prescription service summary data context</returns>
        private PrescriptionServiceSummaryDataContract InternalConvert(PrescriptionServiceDataContract prescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate)
        {
            // Builds a summary from a full service. The base part is chosen by transfer state,
            // then identity, product, quantity, claim and special-consideration fields are copied.
            // Note flags and PrescriptionRules calculations come last because they read fields set
            // earlier.
            if (prescriptionService == null)
            {
                return null;
            }

            // History from a transfer-in applies only to the first service of a transfer-in
            // prescription while that service is active.
            var isHaveHistory = prescriptionService.IsTransferIn()
                                && prescriptionService.PrescriptionServiceSpecific.IsFirstService()
                                && prescriptionService.PrescriptionServiceSpecific.Status == RecordStatus.Active;

            // Without a service date, the written date is used for the transfer-out comparison
            // below.
            var serviceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate ?? prescriptionService.PrescriptionSpecific.WrittenDate;
            // A transfer-out summary is produced only when the transfer date is on or after the
            // service (or written) date and the service is active. For example, a service on day
            // 10 with a transfer on day 12 takes the transfer path, and a transfer on day 8 does
            // not.
            var isTransferOut = prescriptionService.IsTransferOut() && prescriptionService.PrescriptionSpecific.Transfer.TransferDate >= serviceDate && prescriptionService.PrescriptionServiceSpecific.Status == RecordStatus.Active;

            // For a dated first service of a transfer-in with transferred quantity 0 and no refill
            // count, the transferred quantity is set to null. This changes the caller's object and
            // the values fed to the quantity helpers below.
            if (isHaveHistory && prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue && prescriptionService.PrescriptionSpecific.TransferredInQty == 0M && !prescriptionService.PrescriptionSpecific.NumberOfRefills.HasValue)
            {
                prescriptionService.PrescriptionSpecific.TransferredInQty = null;
            }

            // Transfer-out services get a TransferPrescriptionServiceSummaryDataContract with
            // HaveHistory forced true. All others get the plain summary, whose history depends on
            // the service index.
            var result = isTransferOut
                ? PrescriptionServiceSummaryHelper.CreateTransferOutSummaryDataContract(prescriptionService)
                : PrescriptionServiceSummaryHelper.CreateServiceSummaryDataContract(prescriptionService);

            // The transfer-in identity, date and quantity are written again for the transfer-in
            // first-service case. This covers the transfer-out path, whose base builder fills them
            // from the same source.
            if (isHaveHistory)
            {
                result.TransferInUniqueId = prescriptionService.PrescriptionSpecific.TransferIN.UniqueId;
                result.TransferInDate = prescriptionService.PrescriptionSpecific.TransferIN.TransferDate;
                result.TransferInTransferredQty = prescriptionService.PrescriptionSpecific.TransferIN.TransferredQty;
            }

            // The next dispense date comes from the value of the first claim result whose field is
            // Code33. With no claim results or no such field, it stays null.
            var ramqDate = prescriptionService.PrescriptionServiceSpecific.PrescriptionServiceClaimResult?.Any(c => c.Field == ClaimResultField.Code33) == true
                ? prescriptionService.PrescriptionServiceSpecific.PrescriptionServiceClaimResult?.FirstOrDefault(c => c.Field == ClaimResultField.Code33)?.Value
                : null;
            if (!string.IsNullOrEmpty(ramqDate))
            {
                // DateTime.Parse uses the current culture and throws FormatException on an
                // unreadable value, which aborts the conversion.
                result.RamqNextDispenseDate = DateTime.Parse(ramqDate);
            }

            // UniqueId and PrescriptionServiceUniqueId both take the service id, which is what the
            // note lookup and dispense-note match rely on.
            result.UniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId;
            result.Attribute = prescriptionService.PrescriptionSpecific.Attribute;
            result.LastPrescriptionServiceId = prescriptionService.PrescriptionSpecific.LastPrescriptionServiceId;
            result.MedicationName = prescriptionService.Common.ProductName;
            result.PrescriptionIdentifier = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
            result.PrescriptionUniqueId = prescriptionService.PrescriptionSpecific.UniqueId;
            result.RxLegalStatus = prescriptionService.PrescriptionSpecific.RxLegalStatus;
            result.RxNumber = prescriptionService.PrescriptionSpecific.RxNumber;
            result.TxNumber = prescriptionService.PrescriptionServiceSpecific.TxNumber;
            result.WrittenDate = prescriptionService.PrescriptionSpecific.WrittenDate;
            result.PrescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId;
            result.PrescriptionId = prescriptionService.PrescriptionSpecific.PrescriptionId;
            result.PatientId = prescriptionService.PrescriptionSpecific.PatientId;
            result.PatientUniqueId = prescriptionService.PrescriptionSpecific.PatientUniqueId;
            result.RxDisNumber = prescriptionService.PrescriptionSpecific.RxDisNumber;
            result.TxDisNumber = prescriptionService.PrescriptionServiceSpecific.TxDisNumber;
            result.RxStatus = prescriptionService.PrescriptionSpecific.RxStatus;
            result.RxStatusDetail = prescriptionService.PrescriptionSpecific.RxStatusDetail;
            result.RxStatusDateTime = prescriptionService.PrescriptionSpecific.RxStatusDateTime;
            result.OriginalRxNumber = prescriptionService.PrescriptionSpecific.OriginalRxNumber;
            result.PickupDate = prescriptionService.PrescriptionServiceSpecific.PickupDate;
            result.StopDate = prescriptionService.PrescriptionSpecific.StopDate;
            result.MedicationStrength = prescriptionService.Common.MedicationStrength;
            result.MedicationForm = prescriptionService.Common.MedicationForm;
            result.MedicationFormDescription = prescriptionService.Common.MedicationFormDescription;
            result.ProductIdentifier = prescriptionService.Common.ProductIdentifier;
            result.PrescriberUniqueId = prescriptionService.Common.PrescriberUniqueId;
            result.ServiceIndex = prescriptionService.PrescriptionServiceSpecific.ServiceIndex;
            // A stored remaining-days value wins. Otherwise it is derived from the service date
            // and days supply in the local time zone.
            result.RemainingDays = prescriptionService.PrescriptionServiceSpecific.RemainingDays ?? PrescriptionRules.GetRemainingDays(prescriptionService.PrescriptionServiceSpecific.ServiceDate, prescriptionService.Common.DaysSupply, TimeZoneInfo.Local);
            // The fallback uses RamqNextDispenseDate set above, so it depends on the Code33 parse
            // having run first.
            result.RemainingDaysBasedOnNextRefillDate = prescriptionService.PrescriptionServiceSpecific.RemainingDaysBasedOnNextRefillDate ?? PrescriptionRules.GetRemainingDaysBasedOnNextRefillDate(result.RamqNextDispenseDate, TimeZoneInfo.Local);
            result.DaysSupply = prescriptionService.Common.DaysSupply;
            // QtyTotalPrescribed on the summary carries TransferredInQty, the reverse of the base
            // mapping that fills TransferredInQty from QtyTotalPrescribed.
            result.QtyTotalPrescribed = prescriptionService.PrescriptionSpecific.TransferredInQty;
            result.Sig = prescriptionService.Common.Sig;
            result.SigDecoded = prescriptionService.Common.SigDecoded;
            result.DUROptions = prescriptionService.PrescriptionSpecific.DUROptions;
            result.IsIncludedInDurAnalysis = prescriptionService.PrescriptionSpecific.IsIncludedInDurAnalysis;
            result.PreviousRxDisNumber = prescriptionService.PrescriptionSpecific.PreviousRxDisNumber;
            result.RxAuthoritativeSource = prescriptionService.PrescriptionSpecific.RxAuthoritativeSource;
            // Entry validation means a Dispenser signature. Container validation accepts a
            // Physician or a Pharmacist signature.
            result.IsRxEntryValidated = prescriptionService.HasStakeholder(StakeholderType.Dispenser);
            result.IsContentContainerValidated = prescriptionService.HasStakeholder(StakeholderType.Physician) || prescriptionService.HasStakeholder(StakeholderType.Pharmacist);
            result.RemovedSignaturesDueToModification = prescriptionService.PrescriptionServiceSpecific.RemovedSignaturesDueToModification;
            // Same calendar rule as HasHoaCalendar: Rows for daily calendars, Values for all
            // others.
            result.HasHoaCalendar = InternalHasHoaCalendar(prescriptionService);
            result.BatchManagementStatus = prescriptionService.PrescriptionSpecific.BatchManagementStatus;
            result.IncludeInMar = prescriptionService.PrescriptionSpecific.IncludeInMar;
            result.CompleteTransferOutDate = prescriptionService.PrescriptionSpecific.CompleteTransferOutDate;
            result.PrescriptionSource = prescriptionService.PrescriptionSpecific.PrescriptionSource;
            result.IncludeInCompliancePack = prescriptionService.PrescriptionSpecific.IncludeInCompliancePack;
            result.ExcludeInCompliancePack = prescriptionService.PrescriptionSpecific.ExcludeInCompliancePack;
            result.QtyPrescribed = prescriptionService.PrescriptionSpecific.QtyPrescribed;
            result.RxExpiryDate = prescriptionService.PrescriptionSpecific.RxExpiryDate;
            result.ProductSelection = prescriptionService.PrescriptionSpecific.ProductSelection;
            result.ProductUniqueId = prescriptionService.Common.ProductUniqueId;
            result.ProductPackUniqueId = prescriptionService.Common.ProductPackUniqueId;
            result.CreationUserUniqueId = prescriptionService.Common.CreationUserUniqueId;
            result.PrescriptionCreationDate = prescriptionService.PrescriptionSpecific.PrescriptionCreationDate;
            result.TreatmentTypeUniqueId = prescriptionService.PrescriptionSpecific.TreatmentTypeUniqueId;
            result.ConversionSource = prescriptionService.PrescriptionSpecific.ConversionSource;
            result.Status = prescriptionService.PrescriptionServiceSpecific.Status;
            result.BalanceOwingStatus = prescriptionService.PrescriptionServiceSpecific.BalanceOwingStatus;
            // A missing prescriber gives empty names rather than null.
            result.PrescriberFirstName = prescriptionService.Common.HealthProfessional != null ? prescriptionService.Common.HealthProfessional.FirstName : string.Empty;
            result.PrescriberLastName = prescriptionService.Common.HealthProfessional != null ? prescriptionService.Common.HealthProfessional.LastName : string.Empty;
            result.PriceCode = prescriptionService.PrescriptionServiceSpecific.PriceCode;
            // Transfer-out takes precedence. A service that is both transfer-out and transfer-in
            // is evaluated as Out.
            result.AllClaimRefused = prescriptionService.PrescriptionServiceSpecific.ClaimTransactions.AllClaimRefused(prescriptionService.IsTransferOut() ? TransferType.Out : prescriptionService.IsTransferIn() ? TransferType.In : TransferType.None);
            result.TotalCost = prescriptionService.PrescriptionServiceSpecific.TotalCost;
            // Both claim checks are extension calls on ClaimTransactions, while IsRamqRx below
            // tests that collection for null itself.
            result.IsNotCoveredAmount = prescriptionService.PrescriptionServiceSpecific.ClaimTransactions.IsNotCoveredAmount(prescriptionService.PrescriptionServiceSpecific.TotalCost);
            // True only when some accepted claim came from the RAMQ adjudicator. Refused or
            // pending RAMQ claims do not count.
            result.IsRamqRx = prescriptionService.PrescriptionServiceSpecific.ClaimTransactions != null && prescriptionService.PrescriptionServiceSpecific.ClaimTransactions.Any(c => c.IsRamqAdjudicator() && c.ClaimStatus == ClaimStatus.Accepted);
            result.OriginalTxNumber = prescriptionService.PrescriptionSpecific.OriginalTxNumber;
            // The subtype's full description is wrapped only when a subtype exists, and left null
            // otherwise.
            result.ClinicalServiceDescription = prescriptionService.PrescriptionSpecific.ClinicalServiceSubType != null ? new StringDataContract(prescriptionService.PrescriptionSpecific.ClinicalServiceSubType.FullDescription()) : null;

            #region Third Party Special Considerations
            // The full list is copied as is. Only the three code slots below are filtered.
            if (prescriptionService.PrescriptionServiceSpecific.SpecialConsiderations != null)
            {
                result.SpecialConsiderations = prescriptionService.PrescriptionServiceSpecific.SpecialConsiderations;
                // Only limited-use considerations whose automatic selection lacks the Valid flag
                // are kept, in list order, and at most three. Entries with no consideration are
                // skipped.
                var specialConsiderationList = prescriptionService.PrescriptionServiceSpecific.SpecialConsiderations.Where(sp => sp.SpecialConsideration != null
                    && (sp.SpecialConsideration.Type == SpecialConsiderationType.LimitedUse
                        && sp.AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.Valid) == false))
                    .Take(3).ToList();

                // Slots are filled in order and extras are ignored. For example, two matches fill
                // slots 1 and 2 and leave slot 3 unset.
                if (specialConsiderationList.Count > 0)
                {
                    result.SpecialConsideration1 = specialConsiderationList[0].SpecialConsideration.Code;
                }
                if (specialConsiderationList.Count > 1)
                {
                    result.SpecialConsideration2 = specialConsiderationList[1].SpecialConsideration.Code;
                }

                if (specialConsiderationList.Count > 2)
                {
                    result.SpecialConsideration3 = specialConsiderationList[2].SpecialConsideration.Code;
                }
            }


            #endregion

            // The note lookup runs after the identifiers above are set. It is the call that
            // creates the note client on first use.
            InternalFillHasNote(result);

            // Calculated fields run last so they see every copied field, the note flags and the
            // next-dispense date.
            PrescriptionRules.AddCalculateFieldValues(result, TimeZoneInfo.Local, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);
            return result;
        }

        /// <summary>
        /// Creates the service summary data context.
        /// </summary>
        /// <param name="prescriptionService">The prescription service data context.</param>
        /// <returns>a prescription service summary data context</returns>
        private static PrescriptionServiceSummaryDataContract CreateServiceSummaryDataContract(PrescriptionServiceDataContract prescriptionService)
        {
            // The transfer-in remaining quantity is worked out first because it is passed as the
            // last argument of the refills calculation below.
            var transferInRemainingQty = PrescriptionHelper.GetTransferInRemainingQty(
                prescriptionService.IsTransferIn(),
                prescriptionService.PrescriptionSpecific.StopDate,
                prescriptionService.RemainingQty(false),
                prescriptionService.PrescriptionSpecific.TransferredInQty,
                prescriptionService.PrescriptionSpecific.NumberOfRefills,
                prescriptionService.PrescriptionSpecific.QtyPrescribed,
                prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued);

            // Summary of an ordinary service. History is set from the service index alone: index 1
            // gives false and index 2 or more gives true. Transfer-in fields are filled only for
            // transfer-in services.
            var result = new PrescriptionServiceSummaryDataContract()
            {
                //Do not touch? When new PS else check IF history
                HaveHistory = prescriptionService.PrescriptionServiceSpecific.ServiceIndex > 1,

                RemainingRefills = new RefillsDataContract(PrescriptionHelper.GetRefillsRemaining(
                    !prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue,
                    prescriptionService.PrescriptionServiceSpecific.QtyIssued,
                    prescriptionService.PrescriptionSpecific.QtyPrescribed,
                    prescriptionService.PrescriptionSpecific.NumberOfRefills,
                    prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued,
                    prescriptionService.PrescriptionSpecific.TransferredInQty,
                    false,
                    prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                    prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                    null,  //Do not touch
                    prescriptionService.PrescriptionSpecific.ConversionSource,
                    false,
                    transferInRemainingQty)),
                QtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued,
                QtyTotalIssued = prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued,
                RemainingQty = PrescriptionHelper.GetRemainingQty(
                    prescriptionService.PrescriptionSpecific.QtyPrescribed,
                    prescriptionService.PrescriptionSpecific.NumberOfRefills,
                    prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued,
                    prescriptionService.PrescriptionSpecific.TransferredInQty,
                    prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                    prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                    prescriptionService.IsTransferOut() ? prescriptionService.PrescriptionSpecific.Transfer.TransferDate : null),
                ServiceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                NumberOfRefills = prescriptionService.PrescriptionSpecific.NumberOfRefills,
                TransferInUniqueId = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.UniqueId : null,
                TransferInDate = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.TransferDate : null,
                TransferInTransferredQty = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.TransferredQty : null
            };
            return result;
        }

        /// <summary>
        /// Creates the transfer out summary data context.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>A prescription transfer summary datacontext</returns>
        private static PrescriptionServiceSummaryDataContract CreateTransferOutSummaryDataContract(PrescriptionServiceDataContract prescriptionService)
        {
            // Summary of a transfer-out. Issued quantities are taken from the transfer: the
            // transfer's own total issued if present, else the service total plus the transferred
            // quantity (0 when null). For example, a total of 60 with 30 transferred and no
            // transfer total gives 90. The service date becomes the transfer date only when the
            // service had a date.
            var result = new TransferPrescriptionServiceSummaryDataContract
            {
                // Do not toouch it is we are sure it is a transfer
                // Then History is true
                HaveHistory = true,

                TransferUniqueId = prescriptionService.PrescriptionSpecific.Transfer.UniqueId,
                TransferType = prescriptionService.PrescriptionSpecific.Transfer.Type,
                TransferDate = prescriptionService.PrescriptionSpecific.Transfer.TransferDate,
                TransferredQty = prescriptionService.PrescriptionSpecific.Transfer.TransferredQty,
                RemainingRefills = new RefillsDataContract(PrescriptionHelper.GetRefillsRemaining(
                    !prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue,
                    prescriptionService.PrescriptionSpecific.Transfer.TransferredQty,
                    prescriptionService.PrescriptionSpecific.QtyPrescribed,
                    prescriptionService.PrescriptionSpecific.NumberOfRefills,
                    prescriptionService.PrescriptionSpecific.Transfer.QtyTotalIssued ?? prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued + prescriptionService.PrescriptionSpecific.Transfer.TransferredQty.GetValueOrDefault(),
                    prescriptionService.PrescriptionSpecific.TransferredInQty,
                    true,
                    prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                    null,
                    prescriptionService.PrescriptionSpecific.Transfer.TransferDate,
                    prescriptionService.PrescriptionSpecific.ConversionSource)),
                QtyIssued = prescriptionService.PrescriptionSpecific.Transfer.TransferredQty,
                QtyTotalIssued = prescriptionService.PrescriptionSpecific.Transfer.QtyTotalIssued ?? prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued + prescriptionService.PrescriptionSpecific.Transfer.TransferredQty.GetValueOrDefault(),
                RemainingQty = PrescriptionHelper.GetRemainingQty(
                    prescriptionService.PrescriptionSpecific.QtyPrescribed,
                    prescriptionService.PrescriptionSpecific.NumberOfRefills,
                    prescriptionService.PrescriptionSpecific.Transfer.QtyTotalIssued ?? prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued + prescriptionService.PrescriptionSpecific.Transfer.TransferredQty.GetValueOrDefault(),
                    prescriptionService.PrescriptionSpecific.TransferredInQty,
                    prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                    null,
                    prescriptionService.PrescriptionSpecific.Transfer.TransferDate),

                ServiceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue ? prescriptionService.PrescriptionSpecific.Transfer.TransferDate : (DateTime?)null,
                NumberOfRefills = prescriptionService.PrescriptionSpecific.NumberOfRefills,
                TransferInUniqueId = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.UniqueId : null,
                TransferInDate = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.TransferDate : null,
                TransferInTransferredQty = prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.TransferredQty : null
            };

            return result;
        }

        /// <summary>
        /// Returns an EHR exclusion message for a non-DIS prescription with a product, or an empty
        /// string. Checks run in a fixed order, and the first match wins: explicit exclusion,
        /// compound rules, missing identifier, then categories.
        /// </summary>
        public string GetEhrExclusionMessage(PrescriptionDataContext prescriptionDataContext)
        {
            // DIS prescriptions and contexts without a product name never get a message.
            if (prescriptionDataContext.DisDetail.DisSummary.IsDis || string.IsNullOrEmpty(prescriptionDataContext.Detail.Product.ProductName))
            {
                return string.Empty;
            }

            // An explicit exclusion wins over every product-based reason below.
            if (prescriptionDataContext.DisDetail.DisSummary.DisExcluded)
            {
                return Global.DisRxExcludedFromEHR;
            }

            // For a compound, only the ingredient rule applies. The product's own identifier and
            // categories are not checked.
            if (prescriptionDataContext.Detail.Product.Compound != null)
            {
                return GetEhrExclusionMessageForCompound(prescriptionDataContext.Detail.Product.Compound);
            }

            // A blank or whitespace-only identifier gives the missing-DIN message before
            // categories are looked at.
            if (string.IsNullOrWhiteSpace(prescriptionDataContext.Detail.Product.ProductIdentifier))
            {
                return Global.DisProductWithoutDIN;
            }

            // NotSentToDis is checked before Device, so a product with both categories gets the
            // not-sent message.
            if (prescriptionDataContext.Detail.Product.ProductCategories != null)
            {
                if (prescriptionDataContext.Detail.Product.ProductCategories.Any(pc => pc.Category == ProductCategory.NotSentToDis))
                {
                    return Global.DisProductWithCategoryNoDis;
                }

                if (prescriptionDataContext.Detail.Product.ProductCategories.Any(pc => pc.Category == ProductCategory.Device))
                {
                    return Global.DisProductWithCategoryDevice;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reports ineligibility only when every ingredient is invalid. An ingredient is invalid
        /// when its identifier is blank, or when it has a Device or NotSentToDis category.
        /// </summary>
        private string GetEhrExclusionMessageForCompound(PrescriptionCompoundDataContract prescriptionCompound)
        {
            // Composition is read without a null check, so a compound passed here must have one.
            var countCompoundComposition = prescriptionCompound.Composition.Count;
            // && binds tighter than ||, so an ingredient is counted when its identifier is blank,
            // or when it has categories that include Device or NotSentToDis.
            var countInvalidCompoundComposition = prescriptionCompound.Composition.Count(c => string.IsNullOrWhiteSpace(c.ProductIdentifier)
                                                                                              || c.ProductCategories != null
                                                                                              && (c.ProductCategories.Any(pc => pc.Category == ProductCategory.Device)
                                                                                              || c.ProductCategories.Any(pc => pc.Category == ProductCategory.NotSentToDis)));

            // With three ingredients, two invalid gives an empty string and three invalid gives
            // DisIneligible. An empty composition also gives DisIneligible, since 0 is not less
            // than 0.
            if (countInvalidCompoundComposition >= countCompoundComposition)
            {
                return Global.DisIneligible;
            }

            return string.Empty;
        }
    }
}
