/*
 * Personalization settings numbered 0 to 8, linked through EnumResource to its resource type.
 * Their names share prefixes with PatientPersonalizationCategory members, but the enum itself ties
 * no setting to a category.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.Enum.PatientPersonalizationType))]
    public enum PatientPersonalizationType
    {
        ThermalReceiptCustomMessage = 0,
        ThermalReceiptCopyNumber = 1,
        DiscountType = 2,
        DiscountValue = 3,
        DatePromptForPatientDisSearch = 4,
        MarChartPrintingPreferenceUniqueId = 5,
        RxLabelAccessibilityFormat = 6,
        ProviderDomedicXPillPro = 7,
        ProviderDomedicXPillLight = 8
    }
}
