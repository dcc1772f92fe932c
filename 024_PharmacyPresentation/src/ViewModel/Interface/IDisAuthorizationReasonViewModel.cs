/*
 * Read-only display of an authorization reason: its substance administration type and that type's
 * description, plus a code or Rx reason and a description.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisAuthorizationReasonViewModel
    {
        SubstanceAdministrationType Type { get; }

        string TypeDescription { get; }
        
        string CodeOrRxReason { get; }

        string Description { get; }
    }
}
