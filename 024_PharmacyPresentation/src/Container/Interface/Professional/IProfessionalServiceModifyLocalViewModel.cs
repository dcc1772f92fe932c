using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Presentation.Container.Interface.Professional
{
    /// <summary>
    /// Editor for a local professional service; it is filled from the service list screen.
    /// </summary>
    public interface IProfessionalServiceModifyLocalViewModel
    {
        /// <summary>
        /// Set professionale service data context
        /// </summary>
        /// <param name="professionalServiceDataContract">Professional Service Data Contract from ProfessionalServiceListViewModel</param>
        void SetProfessionalServiceDataContract(ProfessionalServiceDataContract professionalServiceDataContract);
    }
}
