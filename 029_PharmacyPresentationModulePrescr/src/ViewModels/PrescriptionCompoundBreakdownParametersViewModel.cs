/*
 * Collects whether a compound breakdown should include cost and publishes the choice as a
 * CompoundBreakdownParametersEvent. OK sends the current IncludeCost. Cancel, which also runs when
 * the application goes inactive, sends null, so a null value marks cancellation rather than a
 * false choice. After each publish, IncludeCost is reset to false so the next use starts
 * unchecked.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PrescriptionCompoundBreakdownParametersViewModel : ContainerViewModel
    {
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;

        /// <summary>
        /// Nullable to match the event, but the constructor and every publish set it to false.
        /// </summary>
        private bool? _includeCost;

        public PrescriptionCompoundBreakdownParametersViewModel()
            : base(typeof(PrescriptionCompoundBreakdownParametersViewModel).Name)
        {
            SetDefaultValues();

            _okCommand = new DelegateCommand(ExecuteOk);
            _cancelCommand = new DelegateCommand(ExecuteCancel);
            // Deactivation always publishes a cancel here, since ExecuteCancel has no guard.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteCancel());
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            PublishCompoundBreakdownParametersEvent(IncludeCost);
        }
        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            PublishCompoundBreakdownParametersEvent();
        }

        private void PublishCompoundBreakdownParametersEvent(bool? includeCost = null)
        {
            EventManager.Publish(new CompoundBreakdownParametersEvent
            {
                IncludeCost = includeCost
            });

            // Resetting after publishing returns the checkbox to false whether the user confirmed
            // or cancelled.
            SetDefaultValues();
        }

        public bool? IncludeCost
        {
            get { return _includeCost; }
            set
            {
                _includeCost = value;

                RaisePropertyChanged(() => IncludeCost);
            }
        }

        private void SetDefaultValues()
        {
            IncludeCost = false;
        }
    }
}
