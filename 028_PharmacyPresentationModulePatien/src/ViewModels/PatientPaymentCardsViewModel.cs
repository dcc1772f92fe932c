/*
 * Backs a grid of a patient's payment cards, where the user adds a card through a popup, deletes
 * the selected card, or moves it up or down. SetCurrentPatientPaymentCards loads the cards sorted
 * by Priority, the commands then edit the bound collection, and AssignDataContext writes the
 * current order back into a caller's array. The CurrentItem override is where selection changes
 * reach the commands: each set re-queries the delete command and both move commands. After a move,
 * both move commands are re-queried as well, because the selected card may now sit at either end
 * of the list.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Helper;
using Pharmacy.Presentation.Module.Patient.Interface;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientPaymentCardsViewModel, IPatientPaymentCardsViewModel>))]
    public class PatientPaymentCardsViewModel : GridViewModelNoEditor<IPatientPaymentCardGridViewItemModel, PatientPaymentCardDataContract>, IPatientPaymentCardsViewModel
    {
        /// <summary>
        /// Adding has no can-execute predicate, so it stays enabled; the other three depend on the
        /// selection and are re-queried through the CurrentItem setter.
        /// </summary>
        public PatientPaymentCardsViewModel()
            : base(typeof(PatientPaymentCardsViewModel).Name)
        {
            AddPaymentCardCommand = new DelegateCommand(AddPaymentCardCommandExecute);
            DeletePaymentCardCommand = new DelegateCommand(DeletePaymentCardCommandExecute, DeletePaymentCardCommandCanExecute);
            MoveUpCommand = new DelegateCommand(MoveUpCommandExecute, MoveUpCommandCanExecute);
            MoveDownCommand = new DelegateCommand(MoveDownCommandExecute, MoveDownCommandCanExecute);
        }

        #region Public Properties

        /// <summary>
        /// False both when Binding is null and when it is empty. The view learns of a change only
        /// where RaisePropertyChanged is called for this property, which happens after loading and
        /// after adding a card.
        /// </summary>
        public bool HasPatientPaymentCards
        {
            get
            {
                return Binding != null && Binding.Count > 0;
            }
        }

        #endregion

        #region Public Properties

        public DelegateCommand AddPaymentCardCommand { get; private set; }

        public DelegateCommand DeletePaymentCardCommand { get; private set; }

        public DelegateCommand MoveUpCommand { get; private set; }

        public DelegateCommand MoveDownCommand { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stops without any action when the Pharmacy Link helper reports offline. Otherwise it
        /// builds a capture request with a fresh GUID in "D" form (hyphenated) as the card
        /// reference. The patient names are null when there is no active patient. The request
        /// travels in the popup event, and its callback adds the card.
        /// </summary>
        private void AddPaymentCardCommandExecute()
        {
            // Check if Pharmacy Link is offline
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }

            // Setup request data contract
            ManagePaymentCardRequestDataContract dataContract = new ManagePaymentCardRequestDataContract
            {
                ManagePaymentCardAction = ManagePaymentCardAction.CaptureCard,
                StorePaymentCardReference = Guid.NewGuid().ToString("D"),
                PatientLastName = ViewModelFactory.ApplicationContext.ActivePatient?.LastName,
                PatientFirstName = ViewModelFactory.ApplicationContext.ActivePatient?.FirstName
            };

            // Show Shell Ribbon Menu Smart Popup Event
            ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<ManagePaymentCardRequestDataContract, PatientPaymentCardDataContract> smartPopupEvent =
                new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<ManagePaymentCardRequestDataContract, PatientPaymentCardDataContract>
                {
                    Show = true,
                    SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.AddPatientPaymentCard,
                    AdditionalData = dataContract,
                    ResponseCallback = response =>
                    {
                        // A cancelled popup, or one that returns no card, leaves the grid
                        // unchanged.
                        if (!response.IsCancelled && response.Value != null)
                        {
                            AddPatientPaymentCardCallback(response.Value);
                        }
                    }
                };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(smartPopupEvent);
        }

        private void DeletePaymentCardCommandExecute()
        {
            if (CurrentItem == null)
            {
                return;
            }

            // Clearing the selection runs through the CurrentItem setter, so the delete and move
            // commands are re-queried and turn disabled.
            DeleteItem(CurrentItem);
            CurrentItem = null;
        }

        private bool DeletePaymentCardCommandCanExecute()
        {
            // Both conditions must hold: IsSelectedItem and a non-null CurrentItem.
            return IsSelectedItem && CurrentItem != null;
        }

        private void MoveUpCommandExecute()
        {
            if (CurrentItem == null)
            {
                return;
            }

            // Passes 0 for the upward move and 1 for the downward one. Both commands are then
            // re-queried, because the card's new position can change either one. For example,
            // moving the second of three cards up makes it first, which disables MoveUp.
            MoveItem(0);
            MoveUpCommand.RaiseCanExecuteChanged();
            MoveDownCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Enabled only with at least two cards, a selection, and a selection that is not already
        /// first, compared by reference. One card, no selection, or the first of three selected all
        /// return false.
        /// </summary>
        private bool MoveUpCommandCanExecute()
        {
            if (Binding == null)
            {
                return false;
            }

            if (Binding.Count <= 1)
            {
                return false;
            }

            if (CurrentItem == null)
            {
                return false;
            }

            if (Binding.First() == CurrentItem)
            {
                return false;
            }

            return true;
        }

        private void MoveDownCommandExecute()
        {
            if (CurrentItem == null)
            {
                return;
            }

            MoveItem(1);
            MoveUpCommand.RaiseCanExecuteChanged();
            MoveDownCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Mirrors the MoveUp check, but against the last card. With three cards and the third
        /// selected, it returns false.
        /// </summary>
        private bool MoveDownCommandCanExecute()
        {
            if (Binding == null)
            {
                return false;
            }

            if (Binding.Count <= 1)
            {
                return false;
            }

            if (CurrentItem == null)
            {
                return false;
            }

            if (Binding.Last() == CurrentItem)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the caller's array through ref with the grid's rows, in their displayed order,
        /// each converted by GetDataContract. When Binding is null, the caller's array is left as
        /// it was.
        /// </summary>
        public void AssignDataContext(ref PatientPaymentCardDataContract[] dataContract)
        {
            if (Binding == null)
            {
                return;
            }

            dataContract = Binding.Select(GetDataContract).ToArray();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Null input yields an empty grid. Otherwise each card's Clone result, cast with as, is
        /// sorted by Priority ascending, so priorities 3, 1, 2 load as 1, 2, 3. Equal priorities
        /// keep their incoming order because OrderBy is stable.
        /// </summary>
        public void SetCurrentPatientPaymentCards(PatientPaymentCardDataContract[] patientPaymentCards)
        {
            // Dirty flags are cleared before the new cards are assigned. Active and Loading return
            // to true and false only after the assignment and the change notification.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            List<PatientPaymentCardDataContract> patientPaymentCardList =
                patientPaymentCards != null ? patientPaymentCards.Select(i => i.Clone() as PatientPaymentCardDataContract).ToList() :
                new List<PatientPaymentCardDataContract>();

            AssignCollection(patientPaymentCardList.OrderBy(i => i.Priority).ToArray(), false);

            RaisePropertyChanged(() => HasPatientPaymentCards);

            Active = true;
            Loading = false;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Each set, including a set to null, refreshes the enabled state of all three
        /// selection-dependent commands.
        /// </summary>
        public override IPatientPaymentCardGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }

            set
            {
                base.CurrentItem = value;

                MoveUpCommand.RaiseCanExecuteChanged();
                MoveDownCommand.RaiseCanExecuteChanged();
                DeletePaymentCardCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Adds the popup's card, then notifies the view, since HasPatientPaymentCards goes from
        /// false to true when the first card is added.
        /// </summary>
        private void AddPatientPaymentCardCallback(PatientPaymentCardDataContract patientPaymentCard)
        {
            if (patientPaymentCard == null)
            {
                return;
            }

            AddItem(patientPaymentCard, true, false);
            RaisePropertyChanged(() => HasPatientPaymentCards);
        }

        #endregion
    }
}
