/*
 * Autocomplete search over establishments. It can also fetch one establishment by unique id and
 * can ignore the parent's modality.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IEstablishmentSearchViewModel :
        IAutoCompleteSearchViewModel<EstablishmentDataContract>
    {
        EstablishmentDataContract GetDataContract(Guid establishmentUniqueId);

        bool IgnoreModalityFromParent { get; set; }
    }
}
