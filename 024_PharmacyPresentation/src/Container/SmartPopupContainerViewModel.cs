/*
 * Base view model for a ribbon popup that gets typed extra data through the event bus. The
 * constructor clears the data, then subscribes to two events. The application-inactive event runs
 * the subclass's cancel logic. The show event is handled only when it asks to show this popup's
 * type and its runtime type is exactly the with-data event for TAdditionalData. When it matches,
 * the data is stored and passed to LoadData, and IsLoading and the main command's can-execute
 * state are refreshed.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Container
{
    public abstract class SmartPopupContainerViewModel<TAdditionalData> : ContainerViewModel
    {
        protected TAdditionalData _additionalData;
        protected abstract Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType ShellRibbonMenuSmartPopupType { get; }
        protected abstract DelegateCommand MainProcessCommand { get; }
        protected abstract void CancelCommandExecute();
        protected abstract void LoadData(TAdditionalData additionalData);
        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // No equality check, so every assignment raises a change notification, even when
                // the value is the same.
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }
        protected SmartPopupContainerViewModel(string name) : base(name)
        {
            // InitializeData is virtual and is called here, before any derived constructor body
            // runs, so an override sees derived fields that the derived constructor has not yet
            // set.
            InitializeData(true);
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // The exact type comparison means an event of a derived type does not match here,
                // even if it carries the same TAdditionalData.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType && e.GetType() == typeof(ShowShellRibbonMenuSmartPopupEventWithData<TAdditionalData>))
                {
                    var ee = e as ShowShellRibbonMenuSmartPopupEventWithData<TAdditionalData>;
                    if (ee != null)
                    {
                        // The data is stored before LoadData runs, so LoadData and anything it
                        // triggers already see the new _additionalData.
                        _additionalData = ee.AdditionalData;
                        LoadData(ee.AdditionalData);
                        RaisePropertyChanged();
                    }
                }
            });
        }
        protected virtual void InitializeData(bool initialCreation)
        {
            _additionalData = default(TAdditionalData);
        }
        protected virtual void RaisePropertyChanged()
        {
            RaisePropertyChanged(() => IsLoading);
            RaiseMainProcessCommandCanExecuteChanged();
        }
        /// <summary>
        /// The null-conditional call skips the can-execute refresh while the subclass still returns
        /// no command.
        /// </summary>
        protected void RaiseMainProcessCommandCanExecuteChanged()
        {
            RaisePropertyChanged(() => IsLoading);
            MainProcessCommand?.RaiseCanExecuteChanged();
        }
    }
}
