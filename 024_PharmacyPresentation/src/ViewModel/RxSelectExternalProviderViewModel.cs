/*
 * Runs a popup that lists external providers and returns the ServiceUniqueIds of the linked ones
 * to whoever opened it. A show event carrying data and a response callback stores the callback and
 * fills the list. OK or Cancel invokes that callback once, clears it and publishes the popup's
 * hide event. Application inactivity is handled as Cancel.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.Windows.Input;
using Pharmacy.Presentation.Composite;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// This class contains properties that the MainPage View can data bind to, perform validation, send commands.
    /// </summary>
    public class RxSelectExternalProviderViewModel : CompositeViewModel
    {
        /// <summary>
        /// Set when the popup opens and cleared after each close, so a later close without a new
        /// open invokes nothing.
        /// </summary>
        private Action<SmartPopupResponse<List<Guid>>> _responseCallback;
        private readonly DelegateCommand _okCommand;
        private readonly ICommand _cancelCommand;
        private ObservableConcurrentCollection<ExternalProviderRxSelectItemViewModel> _externalProviderList;

        public string ShellSmartPopupRegion => "RxSelectExternalProvider";

        public RxSelectExternalProviderViewModel() : base(typeof(RxSelectExternalProviderViewModel).Name)
        {
            _okCommand = new DelegateCommand(DoSave);
            _cancelCommand = new DelegateCommand(DoCancel);

            // this popup wil behave as completely separate from the host application ribbon, 
            // as any change would make it closed and discard any unsaved data.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => DoCancel());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.RxSelectExternalProvider) return;

                // A show event of any other shape is ignored, leaving the list and callback as
                // they were.
                if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<List<ExternalProviderRxSelectItemViewModel>, List<Guid>> context)
                {
                    _responseCallback = context.ResponseCallback;
                    InitializeData(context.AdditionalData);
                }
            });

        }

        protected void CloseExternalProviderEvent(bool saveData, List<Guid> externalProvider)
        {
            if (saveData)
            {
                // The Guid list reaches the callback through an implicit conversion to
                // SmartPopupResponse.
                _responseCallback?.Invoke(externalProvider);
            }
            else
            {
                // Cancel, including inactivity, answers with a cancelled response instead of a
                // list.
                _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<List<Guid>>());
            }

            // Cleared before the hide event is published, so a close triggered during that publish
            // finds no callback.
            _responseCallback = null;

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSelectExternalProvider
            });
        }

        public DelegateCommand OkCommand => _okCommand;

        public void DoSave()
        {
            // Example: three rows with two marked IsLinked yield a list of those two
            // ServiceUniqueIds, in list order.
            CloseExternalProviderEvent(true, ExternalProviderList.Where(i=> i.IsLinked).Select(i=> i.ServiceUniqueId).ToList());
        }

        public ICommand CancelCommand => _cancelCommand;

        public void DoCancel()
        {
            CloseExternalProviderEvent(false, null);
        }

        private void InitializeData(List<ExternalProviderRxSelectItemViewModel> externalProviders)
        {
            // A new collection replaces the old one, so the setter's change notification rebinds
            // the view.
            ExternalProviderList = new ObservableConcurrentCollection<ExternalProviderRxSelectItemViewModel>(externalProviders);
        }

        public ObservableConcurrentCollection<ExternalProviderRxSelectItemViewModel> ExternalProviderList
        {
            // Created empty on first read, so bindings and DoSave see a list before any data
            // arrives.
            get => _externalProviderList ?? (_externalProviderList = new ObservableConcurrentCollection<ExternalProviderRxSelectItemViewModel>());
            set
            {
                _externalProviderList = value;
                RaisePropertyChanged(() => ExternalProviderList);
            }
        }

    }
}
