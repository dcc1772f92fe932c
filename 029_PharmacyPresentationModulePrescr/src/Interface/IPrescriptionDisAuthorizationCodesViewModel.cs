/*
 * Container view model filled in a single call with special program records and a flag asking to
 * show only the exception drug code.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrescriptionDisAuthorizationCodesViewModel : IContainerViewModel
    {
        void SetPrescriptionDisAuthorizationCodesData(DisSpecialProgramDataContract[] specialProgramData, bool showDisExceptionDrugCodeOnly);
    }
}
