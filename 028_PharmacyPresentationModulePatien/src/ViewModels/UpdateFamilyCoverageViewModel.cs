/*
 * Drives the family-coverage update dialog. An UpdateFamilyCoverageEvent supplies the entries and
 * a response callback. BuildItems groups the entries by card into item view models with titled,
 * name-sorted rows, and Save or Cancel sends the response through that callback. Save is allowed
 * only while commands are enabled and every checked Addition row has a beneficiary; rows and items
 * re-query it as checks and beneficiaries change. After a response, both commands stay disabled
 * until the next BuildItems re-enables them. Becoming inactive is handled as a cancel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.EventsHistory.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.CDM;
using UpdateFamilyCoverageResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.UpdateFamilyCoverageViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class UpdateFamilyCoverageViewModel : CompositeViewModel
    {
        private Action<UpdateFamilyCoverageResponseDataContract> _responseCallback;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;

        public UpdateFamilyCoverageViewModel(Func<IInsuranceDataHandler> insuranceDataHandler)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // The subscription lasts for the life of the instance, so each event replaces the
            // callback and rebuilds the items.
            EventManager.Subscribe<UpdateFamilyCoverageEvent>(OnUpdateFamilyCoverage);
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
        }

        private UpdateFamilyCoverageItemViewModel GetUpdateFamilyCoverageItemViewModel()
        {
            return ViewModelFactory.ViewModelContainer.Resolve<IUpdateFamilyCoverageItemViewModel>() as UpdateFamilyCoverageItemViewModel;
        }

        private void OnUpdateFamilyCoverage(UpdateFamilyCoverageEvent e)
        {
            // The callback is stored before building, because Save and Cancel do nothing while it
            // is null.
            _responseCallback = e.ResponseCallback;
            BuildItems((e.UpdateFamilyCoverageRequest != null) ? e.UpdateFamilyCoverageRequest.UpdateFamilyCoverages : null);
        }

        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            CancelCommandExecute();
        }

        public IInsuranceDataHandler InsuranceDataHandler { get { return _insuranceDataHandler.Value; } }

        internal void BuildItems(System.Collections.Generic.List<UpdateFamilyCoverageDataContract> updateFamilyCoverages)
        {
            // Re-enables the commands that DisableCommands turned off after the previous response.
            _saveCommandCanExecute = true;
            _cancelCommandCanExecute = true;
            Items = new ObservableCollection<UpdateFamilyCoverageItemViewModel>();
            if (updateFamilyCoverages != null)
            {
                // One item is created per card id. Its title comes from the first entry of the
                // group, and its rows are sorted by last name, then first name.
                foreach (var coverage in updateFamilyCoverages.GroupBy(c => c.CardUniqueId))
                {
                    UpdateFamilyCoverageDataContract dc = coverage.FirstOrDefault();
                    if (dc != null)
                    {
                        string title = GetTitle(dc);
                        UpdateFamilyCoverageItemViewModel updateFamilyCoverageItemViewModel = GetUpdateFamilyCoverageItemViewModel();
                        // Rows added below still do not call back, because each row's Parent is
                        // set only after its contract.
                        updateFamilyCoverageItemViewModel.Parent = this;
                        updateFamilyCoverageItemViewModel.ItemTitle = title;
                        foreach (UpdateFamilyCoverageDataContract fc in coverage.OrderBy(c => c.LastName).ThenBy(c => c.FirstName))
                        {
                            updateFamilyCoverageItemViewModel.AddRow(fc);
                        }
                        // Called once after all rows are added, because AddRow links rows only
                        // after seeding their check state, so no row has updated the header yet.
                        updateFamilyCoverageItemViewModel.SetIsAllChecked();
                        Items.Add(updateFamilyCoverageItemViewModel);
                    }
                }
            }
            // Notifies both commands after rebuilding, since the flags and the rows have both
            // changed.
            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        internal string GetTitle(UpdateFamilyCoverageDataContract dc)
        {
            // Worked case: an Update that is not status-only and has IsActivate set gives
            // "Modify/Activate", followed by the third-party name and the card name.
            EventType evenType = dc.EventType;
            string title = string.Empty;
            if (evenType == EventType.Addition)
            {
                title += UpdateFamilyCoverageResources.Add;
            }
            else if (evenType == EventType.Delete)
            {
                title += UpdateFamilyCoverageResources.Delete;
            }
            else if (evenType == EventType.Update)
            {
                if (!dc.IsStatusChangeOnly)
                {
                    title += UpdateFamilyCoverageResources.Modify;
                }
                // The slash is added only when modify text precedes it. If both IsActivate and
                // IsDeactivate are set, only the activate text is added.
                if (dc.IsActivate || dc.IsDeactivate)
                {
                    if (!string.IsNullOrEmpty(title))
                        title += "/";
                }
                if (dc.IsActivate)
                {
                    title += UpdateFamilyCoverageResources.Activate;
                }
                else if (dc.IsDeactivate)
                {
                    title += UpdateFamilyCoverageResources.Deactivate;
                }
            }
            // The card names and the id suffix are added only for a non-empty card id.
            if (dc.CardUniqueId != Guid.Empty)
            {
                // Reads the card through the lazily created insurance data handler, once for each
                // title built.
                CardDataContract card = InsuranceDataHandler.ReadInsuranceCard(new DataContractBase(dc.CardUniqueId));
                if (card != null)
                {
                    if (card.ThirdParty != null)
                        title = title + " " + card.ThirdParty.Name.Current;
                    title = title + " " + card.Name.Current;
                }
                string id = string.Empty;
                string clientId = dc.ClientId;
                string carrierId = dc.CarrierId;
                string groupNumber = dc.GroupNumber;
                // Joins the non-empty ids with dashes. For example, client "A1", no carrier and
                // group "77" give " (A1-77)".
                if (!string.IsNullOrEmpty(clientId))
                {
                    id += clientId;
                }
                if (!string.IsNullOrEmpty(carrierId))
                {
                    if (!string.IsNullOrEmpty(id))
                        id += "-";
                    id += carrierId;
                }
                if (!string.IsNullOrEmpty(groupNumber))
                {
                    if (!string.IsNullOrEmpty(id)) 
                        id += "-";
                    id += groupNumber;
                }
                if (!string.IsNullOrEmpty(id))
                {
                    title = title + " (" + id + ")";
                }
            }
            return title;
        }

        private ObservableCollection<UpdateFamilyCoverageItemViewModel> _items;
        public ObservableCollection<UpdateFamilyCoverageItemViewModel> Items
        {
            get
            {
                return _items ?? (_items = new ObservableCollection<UpdateFamilyCoverageItemViewModel>());
            }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public DelegateCommand SaveCommand { get; private set; }

        private bool _saveCommandCanExecute;
        /// <summary>
        /// Blocks Save after a response has been sent, or while any checked Addition row still has
        /// no beneficiary. Unchecked rows, rows with no contract and other event types never block
        /// it.
        /// </summary>
        private bool SaveCommandCanExecute()
        {
            if (!_saveCommandCanExecute)
                return false;
            foreach (UpdateFamilyCoverageItemViewModel item in Items)
            {
                foreach (UpdateFamilyCoverageItemRowViewModel row in item.Rows)
                {
                    if (row.IsChecked)
                    {
                        if (row.UpdateFamilyCoverage != null && row.UpdateFamilyCoverage.EventType == EventType.Addition)
                        {
                            if (row.CurrentBeneficiary == null)
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        private void SaveCommandExecute()
        {
            if (_responseCallback != null)
            {
                // Disables both commands before the callback runs, so the buttons turn off while
                // the response is handled.
                DisableCommands();
                UpdateFamilyCoverageResponseDataContract response = new UpdateFamilyCoverageResponseDataContract();
                response.UpdateFamilyCoverageSelections = new System.Collections.Generic.List<UpdateFamilyCoverageSelectionDataContract>();
                foreach (UpdateFamilyCoverageItemViewModel item in Items)
                {
                    response.UpdateFamilyCoverageSelections.AddRange(
                    item.Rows.ToList().Where(r => r.IsChecked == true).Select(r => r.Convert()).Where(s => s != null).ToList());
                }
                _responseCallback(response);
            }
        }
        public DelegateCommand CancelCommand { get; private set; }

        private bool _cancelCommandCanExecute;
        private bool CancelCommandCanExecute()
        {
            return _cancelCommandCanExecute;
        }

        public void CancelCommandExecute()
        {
            // The flag check means a later inactive-application event does not send a second
            // response after Save or Cancel has already answered.
            if (_responseCallback != null && _cancelCommandCanExecute)
            {
                DisableCommands();
                // A cancel response sets only IsCancel and carries no selections.
                _responseCallback(new UpdateFamilyCoverageResponseDataContract { IsCancel = true });
            }
        }

        private void DisableCommands()
        {
            // The flags are cleared first, so the CanExecute re-query that follows reads false for
            // both commands.
            _saveCommandCanExecute = false;
            _cancelCommandCanExecute = false;
            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
    }
}
