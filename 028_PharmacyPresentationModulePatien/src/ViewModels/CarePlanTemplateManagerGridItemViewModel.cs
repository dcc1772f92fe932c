/*
 * A grid row view model that shows one care plan template's name. SetCurrentModel swaps the bound
 * contract and raises a change for TemplateName so the row redraws. AssignDataContext hands the
 * bound contract back to the caller.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CarePlanTemplateManagerGridItemViewModel : GridViewItemModel<CarePlanTemplateDataContract>, ICarePlanTemplateManagerGridItemViewModel
    {
        public CarePlanTemplateManagerGridItemViewModel()
            : base(typeof(CarePlanTemplateManagerGridItemViewModel).Name)
        {
        }

        /// <summary>
        /// With nothing bound, the name is an empty string rather than null.
        /// </summary>
        public string TemplateName
        {
            get
            {
                if (Binding == null)
                {
                    return string.Empty;
                }

                return Binding.Name;
            }
        }

        public override void AssignDataContext(ref CarePlanTemplateDataContract dataContract)
        {
            // The ref parameter is overwritten with the row's own bound object, so the caller gets
            // the same contract this row holds.
            dataContract = Binding;
        }

        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => TemplateName);
        }

        public override void SetDirtyRow()
        {
        }

        /// <summary>
        /// Assigning Binding alone raises no change for TemplateName, so RefreshDataModel is called
        /// after it.
        /// </summary>
        public override void SetCurrentModel(CarePlanTemplateDataContract model)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Binding = model;

            RefreshDataModel();

            Active = true;
            Loading = false;
        }
    }
}
