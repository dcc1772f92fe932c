/*
 * Wraps one communication template as a row of the manager grid, exposing its name and both texts.
 * SetCurrentModel swaps the bound contract with dirty flags cleared, then raises change
 * notifications for all three columns through RefreshDataModel. AssignDataContext hands the bound
 * contract back through its ref parameter.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CommunicationTemplateManagerGridItemViewModel : GridViewItemModel<CommunicationTemplateDataContract>, ICommunicationTemplateManagerGridItemViewModel
    {
        public CommunicationTemplateManagerGridItemViewModel() : base(typeof(CommunicationTemplateManagerGridItemViewModel).Name)
        {
        }

        public Infrastructure.DataContract.Common.StringDataContract TemplateName
        {
            // Returns Binding.Name, or null when there is no binding.
            get { return Binding?.Name == null ? null : Binding.Name; }
        }

        public string TextFrench
        {
            get { return Binding?.Text?.French; }
        }

        public string TextEnglish
        {
            get { return Binding?.Text?.English; }
        }


        public override void AssignDataContext(ref CommunicationTemplateDataContract dataContract)
        {
            dataContract = Binding;
        }


        /// <summary>
        /// Re-notifies every column, since all three are read straight from Binding.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => TemplateName);
            RaisePropertyChanged(() => TextFrench);
            RaisePropertyChanged(() => TextEnglish);
        }

        /// <summary>
        /// Marks nothing as dirty for a row.
        /// </summary>
        public override void SetDirtyRow()
        {
        }

        public override void SetCurrentModel(CommunicationTemplateDataContract model)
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
