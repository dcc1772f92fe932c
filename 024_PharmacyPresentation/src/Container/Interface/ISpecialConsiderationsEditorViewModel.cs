/*
 * Describes an editor for third-party special considerations. It is loaded with grid rows, group
 * descriptions, the related prescription and clinical service, a product id and an optional
 * service date. It reports back through two events, one passing the updated rows and one
 * signalling cancel.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infrastructure.DataContract;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface ISpecialConsiderationsEditorViewModel : IContainerViewModel
    {
        event Action<ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>> UpdateBindingAction;
        event Action CancelAction;
        IThirdPartySettingsGridViewModel ThirdPartySettingsGridViewModel { get; set; }
        void LoadSpecialConsiderations(ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> items,
            ObservableCollection<GroupDescription> groupDescriptions, DataContractBase prescription,
            DataContractBase clinicalService, Guid productUniqueId, DateTime? serviceDate);
    }
}
