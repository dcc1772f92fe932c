/*
 * Auto-complete search over care plans that also exposes the current results as a list.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ICarePlanSearchAutoCompleteBoxViewModel : IAutoCompleteSearchViewModel<CarePlanDataContract>
    {
        List<CarePlanDataContract> Results();
    }
}
