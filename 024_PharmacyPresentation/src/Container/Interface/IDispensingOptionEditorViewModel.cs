/*
 * Describes an editor for dispensing options that holds a dispensing-option grid view model. It
 * accepts a retrieved option with a filter string and a list of clinical-information items with
 * invalid strings, and it can enable or disable detail editing.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IDispensingOptionEditorViewModel : IContainerViewModel
    {
        IDispensingOptionGridViewModel DispensingOptionGridViewModel { get; set; }

        void AddDispensingOption(DispensingOptionDataContract dispensingOptionRetreived, string filter);
        void SetCurrentClinicalInformationItem(List<ClinicalInformationItemDataContract> clinicalInformationItems, bool isNewOne, string[] invalidStrings);

        void SetDetailDispensingOptionEditionEnable(bool enabled);
    }
}
