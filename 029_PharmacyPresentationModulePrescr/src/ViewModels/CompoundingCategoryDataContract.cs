/*
 * Holds a compounding category list item and its tooltip text. OnLanguageChange re-notifies
 * bindings for both, so views read them again after the display language changes.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class CompoundingCategoryDataContract : NotificationObject
    {
        public ListItemDataContract CompoundingCategory { get; set; }
        public StringDataContract ToolTip { get; set; }

        public void OnLanguageChange()
        {
            RaisePropertyChanged(() => CompoundingCategory);
            RaisePropertyChanged(() => ToolTip);
        }
    }
}
