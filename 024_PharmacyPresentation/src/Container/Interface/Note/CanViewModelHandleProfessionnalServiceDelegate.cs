/*
 * Delegate that answers with a bool whether a view model can handle a given professional service.
 */
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Presentation.Container.Interface.Note
{
    public delegate bool CanViewModelHandleProfessionnalServiceDelegate(ProfessionalServiceDataContract professionalService);
}
