/*
 * Holds one prescription chosen through an Rx-number autocomplete box and keeps the box text in
 * step with it. Picking a result stores it and rewrites the text as a summary of that
 * prescription. Typing again clears the choice and empties the text. Each change also runs the
 * owner's callback. IsEmpty reports whether nothing is chosen.
 */
using System;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class LinkRxItemViewModel : NotificationObject
    {
        /// <summary>
        /// Supplied by the owner and may be null. It runs after every change to
        /// SelectedPrescription.
        /// </summary>
        private readonly Action _raisePropertyChangedAction;

        public IRxNumberSearchAutoCompleteViewModel RxNumberSearchAutoCompleteViewModel { get; }

        private RxNumberSearchResultDataContract _selectedPrescription;

        public LinkRxItemViewModel(IRxNumberSearchAutoCompleteViewModel rxNumberSearchAutoCompleteViewModel, Action raisePropertyChangedAction)
        {
            RxNumberSearchAutoCompleteViewModel = rxNumberSearchAutoCompleteViewModel;
            
            RxNumberSearchAutoCompleteViewModel.SearchResultChosenEvent += OnRxNumberSearchResultChosen;
            RxNumberSearchAutoCompleteViewModel.SearchStringChangingEvent += OnRxNumberSearchStringChanging;

            _raisePropertyChangedAction = raisePropertyChangedAction;
        }

        public bool IsEmpty() => SelectedPrescription == null;

        private void OnRxNumberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            // A null choice or null value is ignored and the current selection stays.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // Values of any other type are ignored as well.
            if (e.Choice.Value is RxNumberSearchResultDataContract selectedPrescription)
            {
                SelectedPrescription = selectedPrescription;
            }
        }
        private void OnRxNumberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Clears only when something is chosen. Typing with nothing chosen skips the setter,
            // so the text is not reset and the owner is not notified.
            if (SelectedPrescription != null)
            {
                SelectedPrescription = null;
            }
        }

        private void RefreshRxNumberSearchString()
        {
            if (SelectedPrescription == null)
            {
                RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(string.Empty);
                return;
            }

            // Gives text such as "#1234", then the written date in the current culture's short
            // date format, then product name, strength and form, separated by spaces.
            var rxNumberSearchText = $"#{SelectedPrescription.RxNumber} " +
                                     $"{SelectedPrescription.WrittenDate:d} " +
                                     $"{SelectedPrescription.ProductName} " +
                                     $"{SelectedPrescription.Strength} " +
                                     $"{SelectedPrescription.Form}";

            // The prescription's UniqueId is passed with the text so the box can tie the text to
            // that item.
            RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(rxNumberSearchText, searchItemUniqueId: SelectedPrescription.UniqueId);
        }

        public RxNumberSearchResultDataContract SelectedPrescription
        {
            get => _selectedPrescription;
            set
            {
                _selectedPrescription = value;

                RaisePropertyChanged(() => SelectedPrescription);

                //Hardcoded refresh to communicate searchstring through to the AutocompleteSearchViewModel
                RefreshRxNumberSearchString();
                
                // Runs last, after the search text has been refreshed, so the owner sees the final
                // state.
                _raisePropertyChangedAction?.Invoke();
            }
        }
    }
}
