/*
 * Wraps a workflow Milestone as a bindable view model. The constructor and Update copy the
 * milestone's name and state into properties that raise change notifications only when a value
 * actually differs. DisplayName looks up a localized string keyed from the name and falls back to
 * a message naming the missing resource. A language change re-raises DisplayName so bindings
 * refresh. IsVisible hides two notification-step milestones unless application configuration
 * enables them.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using MilestoneDataViewModelResources = Pharmacy.Presentation.ViewModel.Resources.MilestoneDataViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>Represents a step that has already been processed in a workflow instance. </summary>
    public sealed class MilestoneDataViewModel : WorkflowDataViewModelBase
    {
        private string _name;
        private MilestoneState _state;

        public MilestoneDataViewModel(Milestone milestone)
        {
            if (milestone == null)
            {
                throw new ArgumentNullException("milestone");
            }

            Update(milestone);
        }

        /// <summary>Gets the milestone name.</summary>
        /// <value>A <see cref="string" /> that represents the milestone name.</value>
        public string Name
        {
            get
            {
                return _name;
            }

            private set
            {
                // Skipping equal values keeps repeated Update calls with unchanged data from
                // firing PropertyChanged.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>Gets the state of the milestone.</summary>
        /// <value>A <see cref="MilestoneState" /> that represents the milestone state.</value>
        public MilestoneState State
        {
            get
            {
                return _state;
            }

            private set
            {
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged(() => State);
                }
            }
        }

        #region WorkflowDataEventArgs implementation

        /// <summary>Updates the object with the specified workflow data.</summary>
        public void Update(Milestone milestone)
        {
            if (milestone == null)
            {
                throw new ArgumentNullException("milestone");
            }

            // Name is assigned before State, so a handler reacting to State already sees the new
            // name.
            Name = milestone.Name;
            State = milestone.State;
        }
        #endregion

        /// <summary>Gets the readable name of the milestone. </summary>
        /// <value>The readable name of the milestone.</value>
        public string DisplayName
        {
            get
            {
                // A milestone named "Foo" looks up the key "Milestone_Foo"; a null or empty result
                // is treated as a missing resource.
                var name = MilestoneDataViewModelResources.ResourceManager.GetString("Milestone_" + Name);

                return string.IsNullOrEmpty(name) ? string.Format("Ressource referenced by the milestone '{0}' doesn't exist.", Name) : name;
            }
        }

        /// <summary> Gets if milestone is visible, based on custom criteria </summary>
        public bool IsVisible
        {
            get
            {
                // With no application context there is no configuration to read, so the milestone
                // stays visible.
                if(ApplicationContext == null)
                {
                    return true;
                }

                // The name is compared with the enum member's string form, so an exact,
                // case-sensitive match is required.
                if(Name == NotificationStep.NoFinalDiscountChangeMismatch.ToString())
                {
                    var globalBilling = ApplicationContext.GetConfiguration<GlobalBillingState>(ConfigurationProperty.GlobalBilling);
                    // Visible only under these three billing modes; any other GlobalBilling value
                    // hides it.
                    return globalBilling == GlobalBillingState.InstitutionPatientInvoice || globalBilling == GlobalBillingState.PharmacyPatientInvoice || globalBilling == GlobalBillingState.PharmacyInputInvoice;
                }

                if(Name == NotificationStep.NoFinalDiscountChangeMismatchGenericAndDci.ToString())
                {
                    var onDemandFunctions = ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);
                    // Visible whenever this flag bit is set, whatever other on-demand flags are
                    // also set.
                    return onDemandFunctions.HasFlag(OnDemandService.DisplayActivationDateChangeMismatchGenericAndDciNotification);
                }

                return true;
            }
        }

        #region Implementation of ILanguageChanged
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // DisplayName has no backing field and is recomputed from resources on each read, so
            // it is raised here to make bindings fetch the text for the new culture.
            RaisePropertyChanged(() => DisplayName);
        }
        #endregion
    }
}
