/*
 * Works out which prescription service node in the tree is selected, reports what is checked and
 * selected, and copies checked nodes out for commands and events. SetSelectedService tries several
 * sources in turn: the current selection, PrescriptionServiceUniqueId, RxNumber, TxNumber, and
 * finally SelectFirstService. Each lookup searches AllPrescriptions in memory first and asks the
 * Controller only when nothing is found, adding any loaded service through AddItemToCollection.
 * RxNumber, TxNumber and SelectFirstPrescriptionService are one-shot requests that are cleared
 * once the rx/tx branch has run. The gather methods keep only items of the active patient, fill
 * the caller's parameter object and may then clear all checks.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel
                                                        , IPrescriptionServiceTreeViewViewModel
    {
        #region set selected service

        /// <summary>
        /// select newly added item
        /// need to deselect the previously selected ones
        /// if it is the first service selection then need to unselected the last pharmacy
        /// </summary>
        protected ServiceTreeItemViewModel SetSelectedService()
        {
            // The current selection is the starting result and is kept unless a later rule
            // replaces it.
            ServiceTreeItemViewModel prescriptionService = GetSelectedItem();

            // When the first service must be selected, the current selection is deselected and
            // dropped, so the searches below start with no selection.
            if (SelectFirstPrescriptionService && prescriptionService != null)
            {
                prescriptionService.IsSelected = false;
                prescriptionService = null;
            }

            // With Guid.Empty there is no target service, so the current selection, if any, is
            // returned unchanged.
            if (PrescriptionServiceUniqueId != Guid.Empty)
            {
                // The search runs only when nothing is selected or the selected node belongs to
                // another service.
                if (prescriptionService == null || prescriptionService.PrescriptionServiceUniqueId != PrescriptionServiceUniqueId)
                {
                    // Fallbacks in order: exact service id match, then the node flagged
                    // IsSelectedRxNumber, then a load from the controller.
                    prescriptionService = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => s.PrescriptionServiceUniqueId == PrescriptionServiceUniqueId);
                    if (prescriptionService == null)
                    {
                        prescriptionService = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => s.IsSelectedRxNumber);
                    }
                    if (prescriptionService == null)
                    {
                        var dataService = Controller.GetLastPrescriptionService(PrescriptionServiceUniqueId);
                        if (dataService != null)
                        {
                            // AddItemToCollection can return null, for example when the rx number
                            // is 0, so the flagged node is tried once more.
                            var newItem = AddItemToCollection(dataService);
                            if (newItem == null)
                            {
                                newItem = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => s.IsSelectedRxNumber);
                            }
                            prescriptionService = newItem;
                        }
                    }

                    // This path only selects the node; the rx/tx path below also checks it.
                    if (prescriptionService != null)
                        prescriptionService.IsSelected = true;
                }
            }
            // Reached when no target id was given and nothing was selected, or when the id lookup
            // found nothing.
            if (prescriptionService == null)
            {
                // RxNumber takes precedence; TxNumber is used only when RxNumber is null, so at
                // most one lookup runs.
                if (RxNumber != null)
                {
                    prescriptionService = SelectByRxNumber();
                }
                else if (TxNumber != null)
                {
                    prescriptionService = SelectByTxNumber();
                }

                if (prescriptionService != null)
                {
                    prescriptionService.IsSelected = true;
                    prescriptionService.IsChecked = true;
                }

                // The requests are cleared even when the lookup failed, so a later call does not
                // repeat the same search.
                RxNumber = null;
                TxNumber = null;
                SelectFirstPrescriptionService = false;

                // Last resort: the first service in the tree is selected instead.
                if (prescriptionService == null)
                    return SelectFirstService();
            }

            return prescriptionService;
        }

        /// <summary>
        /// search for the of prescription already in prescription list
        /// if not found search database
        /// </summary>
        /// <returns></returns>
        private LastServiceTreeItemViewModel SelectByRxNumber()
        {
            // Callers reach this only with a non-null RxNumber. A value of 0 never matches in
            // memory, so that case always goes to the controller.
            var prescriptionService = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => RxNumber.Value != 0 && s.RxNumber == RxNumber.Value);
            if (prescriptionService == null)
            {
                var dataService = Controller.GetLastPrescriptionService(RxNumber);
                if (dataService != null)
                {
                    prescriptionService = AddItemToCollection(dataService);
                }
            }
            // If neither memory nor the controller yields a node, the node flagged
            // IsSelectedRxNumber is used, which may also be null.
            return prescriptionService ?? AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => s.IsSelectedRxNumber);
        }

        /// <summary>
        /// search for the new added transaction
        /// probably not possible. patient portal is read unly and vm already exist
        /// </summary>
        /// <returns></returns>
        private LastServiceTreeItemViewModel SelectByTxNumber()
        {
            // Same pattern as the rx lookup, keyed on TxNumber; a value of 0 always goes to the
            // controller.
            var prescriptionService = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => TxNumber.Value != 0 && s.TxNumber == TxNumber.Value);
            if (prescriptionService == null)
            {
                var dataService = Controller.GetLastPrescriptionServiceByTxNumber(TxNumber);
                if (dataService != null)
                {
                    prescriptionService = AddItemToCollection(dataService);
                }
            }
            return prescriptionService ?? AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => s.IsSelectedRxNumber);
        }

        /// <summary>
        /// find an item that corresponds to the prescription service.
        /// this method assumes the prescription service is not in the all prescriptions collection
        /// then it add to the main collection only if the prescription not there
        /// returns either the newly created prescription service or existing one (if prescription exists)
        /// </summary>
        private LastServiceTreeItemViewModel AddItemToCollection(GetLastPrescriptionServiceDataContract prescriptionService)
        {
            // The match is made on the service's rx number, not on its unique id, so an existing
            // visible node for the same prescription is reused.
            var rxNumber = prescriptionService.Service.PrescriptionSpecific.RxNumber;
            // Only visible nodes count. With rx number 0 this search and the one after adding both
            // return null.
            var rx = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => rxNumber.Value != 0 && s.RxNumber == rxNumber.Value && s.IsVisible);
            if (rx == null)
            {
                // Only the Service part of the loaded contract is passed on, wrapped in a new
                // contract.
                AddToCollection(new GetLastPrescriptionServiceDataContract { Service = prescriptionService.Service });
                rx = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(s => rxNumber.Value != 0 && s.RxNumber == rxNumber.Value && s.IsVisible);
            }
            return rx;
        }

        #endregion set selected service

        #region Methods

        /// <summary>
        /// this metnod updates the prescription service list status abt the selected and checked items
        /// </summary>
        /// <param name="prescriptionServiceListState"></param>
        public void IsPrescriptionServicesChecked(PrescriptionServiceListState prescriptionServiceListState)
        {
            // Works on a copied list. All counters and flags are reset first, so the same state
            // object can be passed in again on every call.
            var prescriptionServices = GetCopyPrescriptionServiceRxList().OfType<LastServiceTreeItemViewModel>().ToList();
            prescriptionServiceListState.Checked = 0;
            prescriptionServiceListState.Selected = 0;
            prescriptionServiceListState.DisOnlyChecked = true;
            prescriptionServiceListState.ContainsDisChecked = false;
            prescriptionServiceListState.PatientPortalChecked = 0;
            prescriptionServiceListState.PatientPortalSelected = false;
            prescriptionServiceListState.HasOrderRefillChecked = 0;
            prescriptionServiceListState.HasOrderRefillSelected = false;
            prescriptionServiceListState.HasOrderRenewalChecked = 0;
            prescriptionServiceListState.HasOrderRenewalSelected = false;
            foreach (var item in prescriptionServices)
            {
                if (item.IsChecked.GetValueOrDefault())
                {
                    prescriptionServiceListState.Checked++;
                    // DisOnlyChecked stays true only while every checked parent is a DIS
                    // prescription; ContainsDisChecked becomes true as soon as one is.
                    prescriptionServiceListState.DisOnlyChecked &= !item.IsNotDisRx;
                    prescriptionServiceListState.ContainsDisChecked |= !item.IsNotDisRx;
                }
                if (item.IsSelected)
                {
                    // This value is recomputed after the loop.
                    prescriptionServiceListState.Selected = 1;
                    // A selected node adds to ContainsDisChecked only if it is the same object as
                    // the visible selection in the current tab.
                    if (IsInCurrentTabView(item))
                    {
                        prescriptionServiceListState.ContainsDisChecked |= !item.IsNotDisRx;
                    }
                }
                // Checked children add to the total one by one.
                var checkedChildrenCount = item.Children.Count(c => c.IsChecked.GetValueOrDefault());
                prescriptionServiceListState.Checked += checkedChildrenCount;
                // For children, DisOnlyChecked survives only when no child is checked or all
                // checked children are DIS; for example, 3 checked children with 2 DIS gives 3 !=
                // 2, so it turns false.
                prescriptionServiceListState.DisOnlyChecked &= checkedChildrenCount == 0 || checkedChildrenCount == item.Children.Count(c => c.IsChecked.GetValueOrDefault() && !c.IsNotDisRx);
                if (item.HasPatientPortalRequest)
                {
                    // A checked parent counts itself plus its checked children; for example, a
                    // checked parent with 2 checked children adds 3, and an unchecked one adds 2.
                    prescriptionServiceListState.PatientPortalChecked += item.IsChecked.GetValueOrDefault() ? checkedChildrenCount + 1 : checkedChildrenCount;
                    prescriptionServiceListState.PatientPortalSelected |= item.IsSelected || item.Children.Any(c => c.IsSelected);
                }
                if (item.HasOrderRefillRequest)
                {
                    prescriptionServiceListState.HasOrderRefillChecked += item.IsChecked.GetValueOrDefault() ? checkedChildrenCount + 1 : checkedChildrenCount;
                    prescriptionServiceListState.HasOrderRefillSelected |= item.IsSelected || item.Children.Any(c => c.IsSelected);
                }
                if (item.HasOrderRenewalRequest)
                {
                    prescriptionServiceListState.HasOrderRenewalChecked += item.IsChecked.GetValueOrDefault() ? checkedChildrenCount + 1 : checkedChildrenCount;
                    prescriptionServiceListState.HasOrderRenewalSelected |= item.IsSelected || item.Children.Any(c => c.IsSelected);
                }
            }

            // With nothing checked at all, DisOnlyChecked ends false even though it started true.
            prescriptionServiceListState.DisOnlyChecked &= prescriptionServiceListState.Checked > 0;
            prescriptionServiceListState.Selected = prescriptionServices.Any(vm => vm.IsSelected) ? 1 : 0;
            // Takes the first selected node whose summary is a DIS summary. When there is none,
            // the two DisOnlySelected fields are left as they were, since they are not reset
            // above.
            var disVM = prescriptionServices.FirstOrDefault(vm => vm.PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract && vm.IsSelected);
            if (disVM != null)
            {
                prescriptionServiceListState.DisOnlySelectedRxNumber = disVM.PrescriptionServiceSummary.RxDisNumber;
                prescriptionServiceListState.DisOnlySelectedStatus = disVM.PrescriptionServiceSummary.DisStatusCode;
            }
        }

        /// <summary>
        /// Compares by reference with the current visible selection; the tab detail from the out
        /// parameter is not used.
        /// </summary>
        private bool IsInCurrentTabView(ServiceTreeItemViewModel vm)
        {
            ObservableConcurrentCollection<ServiceTreeItemViewModel> tabDetail;
            return GetCurrentVisibleSelection(out tabDetail) == vm;
        }

        /// <summary>
        /// DIS nodes are the top-level nodes with an empty PrescriptionUniqueId; child nodes are
        /// not gathered here.
        /// </summary>
        private void GatherCheckedDisPrescriptionServices(PrescriptionCommands.GatherCheckedprescriptionServicesParam param)
        {
            var services = new List<ServiceTreeItemViewModel>();
            services.AddRange(AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(vm => vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()));
            // With no active patient the id is Guid.Empty, as in the other gather methods.
            services.RemoveAll(i => i.PatientUniqueId != (ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty));

            if (param.IncludeOnlyHasPatientPortalRequest)
            {
                services.RemoveAll(i => !i.HasPatientPortalRequest);
            }

            // Each summary is converted with the active province.
            param.PrescriptionServices.AddRange(services.Select(viewModel => PrescriptionServiceSummaryHelper.ConvertDisPrescription(viewModel.PrescriptionServiceSummary, ViewModelFactory.ApplicationContext.ActiveProvince)));

            if (!param.IncludedDeleted)
            {
                // This filter applies to the whole parameter list, including entries it held
                // before this call.
                param.PrescriptionServices = param.PrescriptionServices.Where(i => i.PrescriptionServiceSpecific.Status == RecordStatus.Active).ToList();
            }

            if (param.ResetCheckedList)
            {
                // Checks are cleared only after the list has been built.
                ClearCheckedItems(false);
            }
        }

        /// <summary>
        /// Collects summaries of local prescriptions for the active patient, whether checked or
        /// not.
        /// </summary>
        private void OnGetListSummaryPrescriptionEvent(GetListSummaryPrescriptionEvent param)
        {
            var services = new List<ServiceTreeItemViewModel>();
            services.AddRange(AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty)));
            foreach (var vm in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
            {
                // A parent's children are taken when the parent's PrescriptionUniqueId is
                // non-empty; the child's own id is not tested.
                services.AddRange(vm.Children.Where(c => !vm.PrescriptionUniqueId.Equals(Guid.Empty)));
            }

            Guid activePatientUid = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty;
            services.RemoveAll(i => i.PatientUniqueId != activePatientUid);

            // The result is a fresh array; any summaries already on the event are replaced, not
            // appended.
            param.PrescriptionServiceSummaries = services.Select(i => i.PrescriptionServiceSummary).ToArray();

            if (!param.IncludeRxDeleted)
            {
                param.PrescriptionServiceSummaries = param.PrescriptionServiceSummaries.Where(i => i.Status == RecordStatus.Active).ToArray();
            }
        }

        /// <summary>
        /// Local prescriptions have a non-empty PrescriptionUniqueId. Checked parents and checked
        /// children are both gathered, so a checked parent and its checked child each give an
        /// entry.
        /// </summary>
        private void GatherCheckedLocalPrescriptionServices(PrescriptionCommands.GatherCheckedprescriptionServicesParam param)
        {
            var services = new List<ServiceTreeItemViewModel>();
            services.AddRange(AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()));
            foreach (var vm in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
            {
                // As in the summary event, the parent's id decides whether its children qualify;
                // the child must itself be checked.
                services.AddRange(vm.Children.Where(c => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && c.IsChecked.GetValueOrDefault()));
            }

            Guid activePatientUid = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty;
            services.RemoveAll(i => i.PatientUniqueId != activePatientUid);
            if (param.IncludeOnlyHasPatientPortalRequest)
            {
                // With this flag set, only nodes with HasOrderRequest are kept.
                services.RemoveAll(i => !i.HasOrderRequest);
            }

            // With detail, each node costs one controller call, and nodes for which the controller
            // returns null are left out.
            if (param.WithDetail)
            {
                foreach (var viewModel in services)
                {
                    // Child nodes that are not LastServiceTreeItemViewModel give null here and
                    // skip the DIS step below.
                    var tx = viewModel as LastServiceTreeItemViewModel;
                    // The transfer id is passed with the service id, so the loaded service
                    // includes its transfer data.
                    PrescriptionServiceDataContract prescriptionService = Controller.GetPrescriptionServiceWithTransfer(
                        new GetTransferPrescriptionServiceParamDataContract()
                        {
                            PrescriptionServiceUniqueId = viewModel.PrescriptionServiceUniqueId,
                            TransferDataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = viewModel.TransferredUniqueId }
                        }
                    );

                    if (prescriptionService != null)
                    {
                        if (tx != null && tx.DisPrescriptionServiceSummary != null)
                        {
                            // Any DIS-specific data on the loaded service is replaced by a new
                            // object that carries only the designated pharmacy location from the
                            // tree node.
                            prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific = new DisPrescriptionSpecificDataContract
                            {
                                DesignatedPharmacyLocation = tx.DisPrescriptionServiceSummary.DesignatedPharmacyLocation
                            };
                        }
                        param.PrescriptionServices.Add(prescriptionService);
                    }
                }
            }
            else
            {
                // Without detail, the summaries already in the tree are converted and no
                // controller call is made.
                param.PrescriptionServices.AddRange(services.Select(viewModel => PrescriptionServiceSummaryHelper.Convert(viewModel.PrescriptionServiceSummary)));
            }
            
            if (!param.IncludedDeleted)
            {
                // As in the DIS gather, this filters every entry in the parameter list, not only
                // the ones added here.
                param.PrescriptionServices = param.PrescriptionServices.Where(i => i.PrescriptionServiceSpecific.Status == RecordStatus.Active).ToList();
            }

            if (param.ResetCheckedList)
            {
                // The false argument is passed through to ClearCheckedItems unchanged, as in the
                // DIS gather.
                ClearCheckedItems(false);
            }
        }

        #endregion methods

    }
}
