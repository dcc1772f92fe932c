/*
 * Presents a prescription service summary as a care-plan metadata item. The category is the
 * localized second-level group that PrescriptionHelper derives from the prescription's attribute
 * and service date. The dropped text lists product, service date and SigDecoded. The dropped
 * hyperlink pairs an "Rx:" prefix with the PrescriptionIdentifier and is labelled with the Rx
 * number resource and the To8DigitsString form of RxNumber. CdmDataHandler is used only to resolve
 * the text shown by RxStatusNoteAbrv.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using System;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary> ViewModel providing the view with data (like Product, Rx#, ...) about the Patient's prescription serviceSummaries </summary>
    public class PatientCarePlanMetadataItemPrescriptionServiceSummaryViewModel : PatientCarePlanMetadataItemViewModel<PrescriptionServiceSummaryDataContract>
    {
        public PatientCarePlanMetadataItemPrescriptionServiceSummaryViewModel(
            PrescriptionServiceSummaryDataContract value,
            ICdmDataHandler cdmDataHandler)
            : base(typeof(PatientCarePlanMetadataItemPrescriptionServiceSummaryViewModel).Name, value)
        {
            CdmDataHandler = cdmDataHandler;
        }

        private ICdmDataHandler CdmDataHandler { get; }

        /// <summary> Gets the dropped category </summary>
        public override string DroppedCategory => Category;

        /// <summary> Gets the sub category of the carePlan item </summary>
        public override string DroppedSubCategory => string.Empty;

        /// <summary> Gets the dropped text </summary>
        public override string DroppedText => $" {Product}, {ServiceDate}, {SigDecoded}";

        /// <summary> Gets the  dropped hyperlink </summary>
        public override string DroppedHyperlink => "Rx:" + _value.PrescriptionIdentifier.ToString();

        /// <summary> Gets the text to be displayed in the DroppedHyperlink </summary>
        public override string DroppedHyperlinkText => $@"{PatientCarePlanMetadataItemViewModel.RxNumber} {RxNumber}";

        /// <summary>  Gets the category of the metadata item </summary>
        public override string Category => PrescriptionHelper.GetSecondLevelGroup(_value.Attribute, _value.ServiceDate).GetLocalizedText();

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public override string SearchableText => Category + Product + RxNumber + ServiceDate + SigDecoded;

        /// <summary> Gets the product </summary>
        public string Product
        {
            get
            {
                var strQty = string.Empty;

                // When QtyIssued has a value, it is written with precision 2, without scientific
                // notation and followed by a space. Otherwise the product text starts directly
                // with the medication name.
                if (_value.QtyIssued.HasValue)
                {
                    strQty = FloatingPointHelper.ToStringNoScientificNotationWithPrecision(_value.QtyIssued.Value, 2) + " ";
                }

                // For the form, the current localized form description is preferred, and the raw
                // MedicationForm is used when the description is null.
                var strProductName = Pharmacy.DataContract.Common.PrescriptionFormatter.GetStringFormattedProduct(_value.MedicationName, 
                    _value.MedicationStrength,
                    _value.MedicationFormDescription != null ? _value.MedicationFormDescription.Current : _value.MedicationForm);

                return $"{strQty}{strProductName}";
            }
        }

        /// <summary> Gets the Rx# </summary>
        public string RxNumber => _value.RxNumber.To8DigitsString();

        /// <summary> Gets the service Date </summary>
        public string ServiceDate => !_value.ServiceDate.HasValue
            ? _value.WrittenDate.GetLocalizedDate()
            : _value.ServiceDate.Value.GetLocalizedDate();

        /// <summary> Gets the renewable state </summary>
        public RenewableState RenewableState => _value.RenewableState;

        /// <summary> Gets the SigDecoded </summary>
        public string SigDecoded => _value.SigDecoded;


        /// <summary>
        /// Reads the discontinuation reason for RxStatusDetail on every access and returns its
        /// current code. When there is no RxStatusDetail, or no reason is found, the
        /// RxStatusNoteAbrv_Default resource text is returned.
        /// </summary>
        public string RxStatusNoteAbrv
        {
            get
            {
                var item = _value.RxStatusDetail.HasValue ? CdmDataHandler.ReadDiscontinuationReason(_value.RxStatusDetail.Value) : null;
                if (item == null)
                {
                    return PatientCarePlanMetadataItemViewModel.RxStatusNoteAbrv_Default;
                }
                return item.Code.Current;
            }
        }
    }
}
