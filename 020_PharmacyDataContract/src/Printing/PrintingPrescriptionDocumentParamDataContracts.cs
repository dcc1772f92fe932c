using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Parameters of the prescription label printed with a prescription list. Uses only the base
    /// print parameters.
    /// </summary>
    [DataContract]
    public class PrintingLabelParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the medication leaflet. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingMedicationLeafletParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the medication list. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingMedicationListParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the colored medication list. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingMedicationListColoredParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the medication guide. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingMedicationGuideParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the pharmacist notice. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingPharmacistNoticeParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the prioritized pharmacist notice, a pharmacist notice printed first.
    /// </summary>
    [DataContract]
    public class PrintingPharmacistNoticeParamPrioritizedDataContract : PrintingPharmacistNoticeParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the counselling sheet. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingCounsellingSheetParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the filing card printed with a prescription list. Uses only the base print
    /// parameters.
    /// </summary>
    [DataContract]
    public class PrintingFilingCardParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the side-effect request. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingSideEffectRequestParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the patient care document. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingPatientCareParamDataContract : PrintingParamDataContract
    {
    }

    /// <summary>
    /// Parameters of the medication action guide. Uses only the base print parameters.
    /// </summary>
    [DataContract]
    public class PrintingMedicationActionGuideParamDataContract : PrintingParamDataContract
    {
    }
}
