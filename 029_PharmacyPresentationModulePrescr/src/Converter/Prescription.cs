/*
 * WPF value converters for the prescription views. Most of them turn an enum or a
 * prescription-type code into a localized string from the module's Global resources. One builds a
 * placeholder prescription summary out of a workflow data context and whatever prescription is
 * stashed in it. Another joins a prescriber's restrictions into one sentence. Two compare a bound
 * RxStatus with the status named in the converter parameter and return a bool or a Visibility. The
 * converters keep no state, and the static GetLocalizeText methods can be called without a
 * binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
    /// <summary>
    /// Shows a TimePeriodFilter value as its localized label. GetLocalizeText is public static, so
    /// code can get the same text without going through a binding.
    /// </summary>
    public class TimePeriodFilterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast fails when value is null or is not a TimePeriodFilter, so the
            // binding source must be of that enum type.
            return GetLocalizeText((TimePeriodFilter)value);
        }
    
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting a label back to a filter is not supported and throws.
            throw new NotImplementedException();
        }

        public static string GetLocalizeText(TimePeriodFilter prescriptionFilterType)
        {
            switch (prescriptionFilterType)
            {
                case TimePeriodFilter.Custom:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.TimePeriodCustom;
                case TimePeriodFilter.OneMonth:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.TimePeriodOneMonth;
                case TimePeriodFilter.ThreeMonths:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.TimePeriodThreeMonths;
                case TimePeriodFilter.SixMonths:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.TimePeriodSixMonths;
                case TimePeriodFilter.OneYear:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.TimePeriodOneYear;
            }           
            // A filter value without a case here yields null, so the bound text shows nothing.
            return null;
        }
    }

    /// <summary>
    /// Shows an IndicationTypeOption value as its localized label, in the same way as the
    /// time-period converter.
    /// </summary>
    public class IndicationTypeOptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return GetLocalizeText((IndicationTypeOption)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static string GetLocalizeText(IndicationTypeOption indicationType)
        {
            switch (indicationType)
            {
                case IndicationTypeOption.Diagnosis:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.IndicationTypeDiagnosis;
                case IndicationTypeOption.Symptom:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.IndicationTypeSymptom;
                case IndicationTypeOption.Assertion:
                    // An ICD code assertion is shown with the code-assertion text.
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.IndicationCodeAssertion;
                case IndicationTypeOption.Other:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.IndicationTypeOther;
            }
            // Options not listed above fall through to null rather than to an empty string.
            return null;
        }
    }

    /// <summary>
    /// Declares a conversion from a workflow data context to a placeholder summary. Any other input
    /// type gets DependencyProperty.UnsetValue.
    /// </summary>
    [ValueConversion(typeof(IWorkflowDataContext), typeof(PlaceholderSummaryDataContract))]
    public class PlaceholderSummaryDataContractConverter:IValueConverter
    {
        // Builds a placeholder summary from the prescription held in the workflow stash.
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Typed as the base summary contract, but the only value ever assigned is a
            // PlaceholderSummaryDataContract.
            PrescriptionServiceSummaryDataContract prescriptionSummary;
            if (value is IWorkflowDataContext)
            {
                var dataContext = value as IWorkflowDataContext;
                // The stash may hold no prescription. The tempRx null check below then keeps every
                // default set in the next lines.
                var tempRx = dataContext.ExtractPrescriptionFromStash();

                var prescriptionSource = PrescriptionSource.Unknown;
                var rxDisNumber = string.Empty;
                var disStatusCode = DisPrescriptionActionStatus.Unknown;
                var isDataContextCreatePrescriptionWorkflow = dataContext.IsCreatePrescriptionWorkflow();
                // Tag-based default for the attribute. It is WalkInBillable only in a
                // create-prescription workflow with Tags present and a CreatePrescriptionAttribute
                // tag that differs from the Service name. For example, the tag "Service" gives
                // Queue, and a workflow that is not create-prescription also gives Queue. A
                // stashed prescription with PrescriptionSpecific overrides this value further
                // down.
                var prescriptionAttribute = isDataContextCreatePrescriptionWorkflow &&
                                            dataContext.Tags != null &&
                                            (dataContext.Tags[
                                                WorkflowTagDefinition.CreatePrescriptionAttribute.Index] !=
                                             AdministrativeServiceType.Service.ToString())
                    ? PrescriptionAttribute.WalkInBillable
                    : PrescriptionAttribute.Queue;

                // Stays Guid.Empty when no usable tag exists. Guid.TryParse also writes Guid.Empty
                // when the tag text does not parse.
                var patientUniqueId = Guid.Empty;

                var patientUniqueIdIndex =
                    WorkflowTagDefinition.CreatePrescriptionPatientUniqueId.Index;
                // The length check keeps a short Tags array from throwing IndexOutOfRangeException
                // on the patient-id index.
                if (isDataContextCreatePrescriptionWorkflow && dataContext.Tags != null &&
                    dataContext.Tags.Length > patientUniqueIdIndex &&
                    dataContext.Tags[patientUniqueIdIndex] != null)
                    Guid.TryParse(dataContext.Tags[patientUniqueIdIndex], out patientUniqueId);

                // With nothing in the stash, both dates default to the current UTC time.
                var serviceDate = (DateTime?)DateTime.UtcNow;
                var writtenDate = DateTime.UtcNow;

                if (tempRx != null)
                {
                    if (tempRx.PrescriptionSpecific != null)
                    {
                        rxDisNumber = tempRx.PrescriptionSpecific.ImportDisNumber;
                        // Source and DIS status are copied only for transfers. Any other source
                        // keeps the Unknown source and status, but the DIS number is copied for every
                        // stashed prescription.
                        if (tempRx.PrescriptionSpecific.PrescriptionSource ==
                            PrescriptionSource.Transfer)
                        {
                            prescriptionSource = tempRx.PrescriptionSpecific.PrescriptionSource;
                            if (tempRx.PrescriptionSpecific.DisPrescriptionSpecific != null)
                                disStatusCode = tempRx.PrescriptionSpecific.DisPrescriptionSpecific.DisStatusCode;
                        }
                        // The stashed prescription's attribute always replaces the tag-derived
                        // Queue or WalkInBillable value.
                        prescriptionAttribute = tempRx.PrescriptionSpecific.Attribute;
                        writtenDate = tempRx.PrescriptionSpecific.WrittenDate;
                        var prescriptionPatientId = tempRx.PrescriptionSpecific.PatientUniqueId;
                        // A non-empty patient id on the stashed prescription wins over the one
                        // parsed from the tags. An empty one leaves the tag value in place.
                        if (prescriptionPatientId != Guid.Empty)
                            patientUniqueId = prescriptionPatientId;
                    }
                    // The service date comes from the service-specific part when it exists.
                    // Otherwise it is reset to the current UTC time.
                    serviceDate = tempRx.PrescriptionServiceSpecific != null
                        ? tempRx.PrescriptionServiceSpecific.ServiceDate
                        : DateTime.UtcNow;
                }

                // Both UniqueId and PrescriptionIdentifier come from the data context Key. The
                // unboxing cast requires that Key holds a Guid.
                prescriptionSummary = new PlaceholderSummaryDataContract
                {
                    UniqueId = (Guid)dataContext.Key,
                    PatientUniqueId = patientUniqueId,
                    PrescriptionIdentifier = (Guid)dataContext.Key,
                    WorkflowType = dataContext.WorkflowType,
                    ServiceDate = serviceDate,
                    PrescriptionSource = prescriptionSource,
                    RxDisNumber = rxDisNumber,
                    DisStatusCode = disStatusCode,
                    Attribute = prescriptionAttribute,
                    WrittenDate = writtenDate
                };

                return prescriptionSummary;
            }
            // UnsetValue makes the binding fall back to its FallbackValue or to the property's
            // default.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


    public class PrescriberRestrictionsConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as-cast turns null or a non-enumerable value into the empty-string result at the
            // bottom.
            var restrictions = value as IEnumerable<PrescriberRestrictionDataContract>;
            if (restrictions != null)
            {
                var result = new StringBuilder();
                // An empty collection leaves the builder empty, so the result is "".
                if (restrictions.Any())
                {
                    foreach (var restriction in restrictions)
                    {
                        result.Append(restriction.Restriction);
                        // Each restriction is compared with the last element to choose its
                        // separator. For the restrictions A, B, C the result is "A, B, C.". Last()
                        // enumerates the collection again on every iteration.
                        result.Append(restriction.Equals(restrictions.Last()) ? "." : ", ");
                    }
                }
                return result.ToString();
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Bound to an RxStatus. The parameter names the status that counts as true, and the converter
    /// also supports two-way binding.
    /// </summary>
    [ValueConversion(typeof(RxStatus), typeof(bool?))]
    public class RxStatusToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter is mandatory in both directions, because it decides which status is
            // being tested.
            if (parameter == null) 
                throw new ArgumentNullException("parameter", @"You must specify which value should be looked for as true value. e.g.: returns true if value == RxStatus.Stopped and parameter is RxStatus.Stopped");

            RxStatus rxStatus;
            // Parsing the parameter's string form lets XAML pass either an RxStatus value or a
            // plain name such as "Stopped".
            Enum.TryParse(parameter.ToString(), out rxStatus);

            // Only Stopped and Discontinued are supported parameters. Any other parsed status
            // throws NotSupportedException.
            switch (rxStatus)
            {
                case RxStatus.Stopped:
                    // True only when the bound status equals the parameter status. A null value
                    // gives false.
                    return (value != null && (RxStatus) value == RxStatus.Stopped);
                case RxStatus.Discontinued:
                    return (value != null && (RxStatus) value == RxStatus.Discontinued);
                default:
                    throw new NotSupportedException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter", @"You must specify which value should be looked for as true value. e.g.: returns true if value == RxStatus.Stopped and parameter is RxStatus.Stopped");

            // A value that is not a bool becomes null and is treated as false below.
            var boolValue = value as bool?;
            
            RxStatus rxStatus;
            Enum.TryParse(parameter.ToString(), out rxStatus);

            switch (rxStatus)
            {
                case RxStatus.Stopped:
                    // Checked maps back to the parameter status. Unchecked or null maps to
                    // RxStatus.None. For example, with the parameter Stopped, false gives None.
                    return (boolValue.GetValueOrDefault(false)) ? RxStatus.Stopped : RxStatus.None;
                case RxStatus.Discontinued:
                    return (boolValue.GetValueOrDefault(false)) ? RxStatus.Discontinued : RxStatus.None;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Bound to an RxStatus. The converter returns Visibility.Visible when the value matches the
    /// parameter status and Hidden otherwise, and the parameter rules match the boolean
    /// converter's.
    /// </summary>
    [ValueConversion(typeof(Visibility), typeof(bool?))]
    public class RxStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null) 
                throw new ArgumentNullException("parameter", @"You must specify which value should be looked for as true value. e.g.: returns true if value == RxStatus.Stopped and parameter is RxStatus.Stopped");

            RxStatus rxStatus;
            Enum.TryParse(parameter.ToString(), out rxStatus);

            switch (rxStatus)
            {
                case RxStatus.Stopped:
                    // Hidden, unlike Collapsed, keeps the element's layout space when the status
                    // does not match.
                    return (value != null && (RxStatus)value == RxStatus.Stopped) ? Visibility.Visible : Visibility.Hidden;
                case RxStatus.Discontinued:
                    return (value != null && (RxStatus)value == RxStatus.Discontinued) ? Visibility.Visible : Visibility.Hidden;
                default:
                    throw new NotSupportedException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: a visibility cannot be mapped back to a status.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Maps a prescription-type code string to its localized label.
    /// </summary>
    public class PrescriptionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value makes the cast throw. A null value passes the cast, matches no
            // case and gives an empty string.
            return GetLocalizeText((string) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static string GetLocalizeText(string prescriptionType)
        {
            // Matching is exact and case-sensitive, so "pin" matches no case and falls through to
            // an empty string.
            switch (prescriptionType)
            {
                case "PIN":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypePIN;
                case "ACB":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeACB;
                case "ABC":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeABC;
                case "PHARM_BATCH":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypePharmBatch;
                case "CERX_DISPENSE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeCerxDispense;
                case "CERX_PRESCRIBE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeCerxPrescribe;
                case "ELECTRONIC":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeElectronic;
                case "PHYSICAL":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypePhysical;
                case "REMOTE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeRemote;
                case "VERBAL":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeVerbal;
                case "DICTATE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeDictate;
                case "FACE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeFace;
                case "PHONE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypePhone;
                case "VIDEOCONF":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeVideoconf;
                case "WRITTEN":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeWritten;
                case "EMAILWRIT":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeEmailWrit;
                case "FAXWRITE":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeFaxWrit;
                case "HANDWRIT":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeHandWrit;
                case "TYPEWRIT":
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionTypeTypeWrit;
            }
            // Unknown codes yield string.Empty, whereas the enum converters above return null.
            return string.Empty;
        }
    }
}
