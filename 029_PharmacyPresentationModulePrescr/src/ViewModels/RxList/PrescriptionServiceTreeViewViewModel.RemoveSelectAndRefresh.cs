/*
 * Removes prescription entries from the grouped tree lists, moves the selection among them, and
 * reloads entries after a prescription is created or modified. Several removal paths rewrite the
 * selected prescription and service on the same RxListLoadParameters object, so a later
 * SelectPrescription call on those parameters lands on the new target. Lookups go through
 * FindServiceTreeItemViewModelInCollections, which scans the lists in a fixed order with a
 * predicate that matches local identifiers against PrescriptionIdentifier and remote ones against
 * RxDisNumber. Refresh paths find the entry by Rx number and reload it from the Controller, either
 * directly or through a callback.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using EO.Internal;

using Infrastructure.WPF.ViewModelService;
using Infrastructure.DataContract;
using Infrastructure.Common.Exception;
using Infrastructure.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Enum;

using Microsoft.Practices.ObjectBuilder2;

using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
	public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
	{
		#region - RemovePrescriptionItem
		
		/// <summary>
		/// A UniqueId takes precedence and removes by that key alone. Otherwise the work runs on
		/// the prescription's top-level entry, and the branch depends on whether a whole
		/// prescription or one of its services is being removed.
		/// </summary>
		private void RemovePrescriptionCollection(RxListLoadParameters parameters) 
		{
			if (parameters.UniqueId.HasValue) 
			{
				RemovePrescriptionItem(parameters.UniqueId.Value);
				return;
			}
			// With a null service id, SearchByPrescriptionIdentifier returns either the top-level
			// LastServiceTreeItemViewModel found by FindServiceTreeItemViewModel or null, so this
			// cast holds.
			var lastService = (LastServiceTreeItemViewModel)SearchByPrescriptionIdentifier(parameters.SelectedPrescription, null, null);
			if (lastService == null)
			{
				return;
			}

			// A null selected service also counts as empty here through GetValueOrDefault, and
			// either one means the whole prescription goes.
			if (parameters.SelectedPrescriptionService.GetValueOrDefault().Equals(Guid.Empty)) 
			{
				if (DisplayDeleteRx) 
				{
					// Soft delete: the entry stays in its collection and is only marked, so it can
					// still be displayed.
					FlagPrescriptionItemAsDeleted(lastService);
				}
				else 
				{
					RemovePrescriptionItem(parameters, lastService);
				}
				return;
			}
			// The removed service is the top-level one itself, so a history child, if any, must
			// take its place.
			if (lastService.PrescriptionServiceUniqueId.Equals(parameters.SelectedPrescriptionService))
			{				
				var firstChild = lastService.Children.FirstOrDefault();
				// With no history left, the entry is not removed but turned into a deferred one
				// and repositioned.
				if (firstChild == null) 
				{
					PutPrescriptionItemDeferred(lastService);
					UpdateLastServicePosition(lastService);
					return;
				} 	
				// If the children are not loaded yet, nothing is promoted here and the flow goes
				// straight to the history removal below.
				if (lastService.AreChildrenLoaded)
				{
					ReplacePrescriptionItem(lastService, firstChild.PrescriptionServiceSummary);
					lastService.Children.Remove(firstChild);
				}
			}	
			// Runs both for a plain history service and after a promotion; it leaves the
			// parameters pointing at the top-level entry.
			RemoveHistoryPrescriptionItem(parameters, lastService);
			UpdateFilters(lastService.PrescriptionServiceSummary);
		}

		/// <summary>
		/// Marks the entry and every loaded child as Deleted without removing anything; a null
		/// Children list leaves only the parent flagged.
		/// </summary>
		private static void FlagPrescriptionItemAsDeleted(LastServiceTreeItemViewModel lastService)
		{
			lastService.Status = RecordStatus.Deleted;
			if (lastService.Children != null) 
			{			
				lastService.Children.ForEach(c => { c.Status = RecordStatus.Deleted; });
			}
		}

		/// <summary>
		/// Removes by key only, without touching children, selection events or load parameters. The
		/// entry leaves the collection first, and its subscription cleanup then runs as a separate
		/// task started through TaskManager.StartNewWithNoContext.
		/// </summary>
		private void RemovePrescriptionItem(Guid uniqueId)
		{
			var lastService = FindServiceTreeItemViewModel(new KeyIdentifier(uniqueId));
			if (lastService == null) 
			{
				return;
			}
			var collection = GetCollectionBasedOnGroup(lastService);
			collection.Remove(lastService);
			TaskManager.StartNewWithNoContext(
				() =>
				{
					lastService.CleanUpSubscriptions();
				});
			// The group total drops by one for the removed entry.
			UpdateGroupTotalCount(collection, -1);
		}

		/// <summary>
		/// Removes the entry together with its child rows from the group collection, then clears
		/// the active service through an event and rewrites the parameters to the next thing to
		/// select.
		/// </summary>
		private void RemovePrescriptionItem(RxListLoadParameters parameters, LastServiceTreeItemViewModel lastService) 
		{
			var collection = GetCollectionBasedOnGroup(lastService);
			if (lastService.Children != null && lastService.Children.Any()) 
			{
				collection.RemoveRange(lastService.Children);
			}
			collection.Remove(lastService);
			TaskManager.StartNewWithNoContext(lastService.CleanUpSubscriptions);
			// The count drops by exactly one even when child rows were removed too.
			UpdateGroupTotalCount(collection, -1);
			EventManager.Publish(
				new PrescriptionServiceSelectionEvent
				{
					ActivePrescriptionService = null,
					ActivePatient = ViewModelFactory.ApplicationContext.ActivePatient
				});
			// The first visible service is only sought when the group still holds items. If none
			// remains, the parameters switch to NoSelection with empty ids.
			var itemToSelect = collection.Any() ? GetFirstVisibleService() : null;
			if (itemToSelect != null)
			{
				parameters.SelectedPrescription = itemToSelect.PrescriptionIdentifier;
				parameters.SelectedPrescriptionService = itemToSelect.PrescriptionServiceUniqueId;
			}
			else 
			{
				parameters.SelectionMode = SelectionMode.NoSelection;
				parameters.SelectedPrescription = Guid.Empty;
				parameters.SelectedPrescriptionService = Guid.Empty;
			}
		}

		/// <summary>
		/// Keeps the entry but clears its service date and the unique id of its selected item, then
		/// recomputes the totals.
		/// </summary>
		private void PutPrescriptionItemDeferred(LastServiceTreeItemViewModel lastService) 
		{
			lastService.ServiceDate = null;
			lastService.GetSelectedItem().UniqueId = Guid.Empty;
			UpdatePrescriptionTotalCounts();
		}

		/// <summary>
		/// Drops the history child matching the selected service id, if there is one, and
		/// unsubscribes it. The parameters are then pointed at the top-level entry so selection
		/// lands there.
		/// </summary>
		private void RemoveHistoryPrescriptionItem(RxListLoadParameters parameters, LastServiceTreeItemViewModel lastService) 
		{
			var child = lastService.Children.FirstOrDefault(c => c.PrescriptionServiceUniqueId == parameters.SelectedPrescriptionService);
			if (child != null) 
			{
				lastService.Children.Remove(child);
				Unsubscribe(child);
			}
			parameters.SelectedPrescription = lastService.PrescriptionIdentifier;
			parameters.SelectedPrescriptionService = lastService.PrescriptionServiceUniqueId;
			UpdatePrescriptionTotalCounts();
		} 
		
		#endregion

		#region - SelectPrescription

		/// <summary>
		/// Resets the Rx and Tx numbers and turns off first-service selection. It also deselects
		/// the current item if one exists and clears checked items.
		/// </summary>
		public void UnSelectPescription()
		{
			var item = GetSelectedItem();

			RxNumber = null;
			TxNumber = null;
			SelectFirstPrescriptionService = false;
			if (item != null)
			{
				item.IsSelected = false;
			}
			ClearCheckedItems(false);
		}

		public void SelectPrescription(RxListLoadParameters parameters)
		{
			var selectionMode = parameters.SelectionMode;

			// SkipSelection only changes which priors are shown, so the selection is kept
			// and just redrawn.
			if (selectionMode.HasFlag(SelectionMode.SkipSelection)) // only apply to priors
			{
				var selectedItem = GetSelectedItem();

				if (selectedItem != null) 
				{
					SetTreeviewSelectedItem(selectedItem);  // to force only highlight update
				}			

				return;
			}
			
			// A null selected service is read as Guid.Empty from here on.
			var selectedPrescriptionIdentifier = parameters.SelectedPrescription;
			var selectedPrescriptionServiceIdentifier = parameters.SelectedPrescriptionService.GetValueOrDefault();
			// With no prescription, no service, and neither SelectFirstService nor NoSelectionIfNotFound,
			// the current selection is left unchanged.
			if (selectedPrescriptionIdentifier == Guid.Empty
				&& selectedPrescriptionServiceIdentifier == Guid.Empty 
				&& (selectionMode & SelectionMode.SelectFirstService) != SelectionMode.SelectFirstService
				&& (selectionMode & SelectionMode.NoSelectionIfNotFound) != SelectionMode.NoSelectionIfNotFound) 
			{
				return;
			}

			// The previous selection is captured before any search so it can be unchecked or
			// deselected later.
			var currentSelectedItem = GetSelectedItem();
			if (currentSelectedItem != null) 
			{
				if (parameters.SelectedPrescription != null &&
					parameters.SelectedPrescription != Guid.Empty &&
					parameters.SelectedPrescriptionService.GetValueOrDefault() != Guid.Empty) 
				{
					// When both the prescription and the service already match the current
					// selection, only the highlight is refreshed and the parameters stay as given.
					if (currentSelectedItem.PrescriptionIdentifier.Equals((Guid)parameters.SelectedPrescription) &&
						currentSelectedItem.PrescriptionServiceUniqueId.Equals(parameters.SelectedPrescriptionService)) 
					{
						SetTreeviewSelectedItem?.Invoke(currentSelectedItem);

						return;
					}
				}

				// Clear check here for the highlight functionality that we want to reset when moving from one service to another
				if ((parameters.SelectionMode & SelectionMode.KeepChecked) != SelectionMode.KeepChecked)
				{
					currentSelectedItem.IsChecked = false;
				}
			}

			var itemToSelect = default(ServiceTreeItemViewModel);
			// The service and transfer ids act as hints; SearchByPrescriptionIdentifier falls back
			// to the prescription's top-level entry when neither matches.
			if (!string.IsNullOrEmpty(parameters.SelectedPrescription?.ToString()) && parameters.SelectedPrescription != Guid.Empty)	
			{
				// Select the looked for prescription
				itemToSelect = SearchByPrescriptionIdentifier(parameters.SelectedPrescription, parameters.SelectedPrescriptionService, parameters.SelectedTransferService);				
			}

			if (itemToSelect == null) 
			{
				if (parameters.SelectedPrescriptionService.HasValue && !parameters.SelectedPrescriptionService.GetValueOrDefault().Equals(Guid.Empty)) //'null' From patient search result means don't change the Rx uder focus, '00..' from other means search!
				{
					itemToSelect = SearchByPrescriptionServiceUniqueId(selectedPrescriptionServiceIdentifier);
				}
			}

			// Last fallback: with no match and a non-empty list, the first visible service is
			// chosen unless NoSelectionIfNotFound is set. Example: unknown prescription and
			// service, mode SelectFirstService only, gives the first visible service.
			if (itemToSelect == null && AllPrescriptions.Any() && (selectionMode & SelectionMode.NoSelectionIfNotFound) != SelectionMode.NoSelectionIfNotFound)
			{
				itemToSelect = GetFirstVisibleService();
			}

			// Nothing will be selected, so the previous item loses its selection instead of
			// staying highlighted.
			if ((itemToSelect == null) && (currentSelectedItem != null))
			{
				currentSelectedItem.IsSelected = false; // Here the currentSelected item assumed to be not null.
			}

			if (itemToSelect != null)
			{
				// Unselect all other prescriptions
				foreach (var prescription in AllPrescriptions.Where(p => p.IsSelected)) 
				{
					if (!ReferenceEquals(prescription, itemToSelect)) 
					{
						prescription.IsSelected = false;
					}
				}

				// IsSelected is set only when it changes; an item that is already selected is
				// assigned to SelectedPrescription directly.
				if (!itemToSelect.IsSelected)
				{
					itemToSelect.IsSelected = true;
				}
				else 
				{
					SelectedPrescription = itemToSelect;
				}

				// When the requested id equals the active service's CreationIdentifier and that
				// service's UniqueId is empty, only the highlight is updated. Checked state and
				// parameters are then left as they are.
				if (ViewModelFactory.ApplicationContext.ActivePrescriptionService != null && 
					selectedPrescriptionIdentifier == ViewModelFactory.ApplicationContext.ActivePrescriptionService.CreationIdentifier &&
					ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionServiceSpecific.UniqueId == Guid.Empty) 
				{
					SetTreeviewSelectedItem?.Invoke(itemToSelect);
				}
				else 
				{
					// KeepChecked preserves the current IsChecked; otherwise CheckService decides.
					// Example: CheckService without KeepChecked gives true, and neither flag gives
					// false.
					itemToSelect.IsChecked = (parameters.SelectionMode & SelectionMode.KeepChecked
						) == SelectionMode.KeepChecked ? itemToSelect.IsChecked : (parameters.SelectionMode & SelectionMode.CheckService) == SelectionMode.CheckService;
					// The parameters are rewritten to the item actually chosen so callers load its
					// data. For a remote entry, where IsNotDisRx is false, the prescription key is
					// its RxDisNumber rather than the local identifier.
					parameters.SelectedPrescription = (Guid?)(itemToSelect.IsNotDisRx ? (KeyIdentifier)itemToSelect.PrescriptionIdentifier : (KeyIdentifier)itemToSelect.RxDisNumber);
					parameters.SelectedPrescriptionService = itemToSelect.PrescriptionServiceUniqueId;
					parameters.SelectedTransferService = itemToSelect.PrescriptionServiceSummary.TryGetTransferUniqueId();
					parameters.SelectedTransferIn = itemToSelect.PrescriptionServiceSummary.TransferInUniqueId; // Keep so we select the "last service" of the transfer-in chain (so we load the right data)

					SetTreeviewSelectedItem?.Invoke(itemToSelect); // force only highlight update
				}
			}
		}

		/// <summary>
		/// Returns the top-level entry when no service id is given. Otherwise a transfer-id match
		/// is tried first, then a service-id match on the entry or its children, and the top-level
		/// entry is the fallback. Null only comes back when the prescription itself is not found.
		/// </summary>
		private ServiceTreeItemViewModel SearchByPrescriptionIdentifier(KeyIdentifier prescriptionIdentifier, Guid? prescriptionServiceUniqueId, Guid? transferServiceUniqueId) 
		{
			LastServiceTreeItemViewModel prescription = FindServiceTreeItemViewModel(prescriptionIdentifier);
			if (prescription == null) 
			{
				return null;
			}
			if (prescriptionServiceUniqueId.GetValueOrDefault().Equals(Guid.Empty))
			{
				return prescription;
			}

			ServiceTreeItemViewModel itemToReturn = null;
			if (transferServiceUniqueId.HasValue) 
			{
				itemToReturn = SearchSelfOrChildByTransferServiceUniqueId(prescription, transferServiceUniqueId.GetValueOrDefault());
			}
			if (itemToReturn == null) 
			{
				itemToReturn = SearchSelfOrChildByPrescriptionServiceUniqueId(prescription, prescriptionServiceUniqueId.GetValueOrDefault());
			}
			return itemToReturn ?? prescription;
		}

		private LastServiceTreeItemViewModel FindServiceTreeItemViewModel(KeyIdentifier prescriptionIdentifier)
		{
			// The bool argument marks the remote lists: local identifiers match only outside them
			// by PrescriptionIdentifier, and remote identifiers match only inside them by
			// RxDisNumber.
			var identificationPredicate = new Func<ServiceTreeItemViewModel, bool, bool>((s, disOnly) => { return (!disOnly && prescriptionIdentifier.IsLocalIdentifier() && prescriptionIdentifier == s.PrescriptionIdentifier) || (disOnly && prescriptionIdentifier.IsRemoteIdentifier() && prescriptionIdentifier == (KeyIdentifier)s.RxDisNumber); });
			ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList;
			return FindServiceTreeItemViewModelInCollections(identificationPredicate, out containingList) as LastServiceTreeItemViewModel;
		}

		/// <summary>
		/// Main, Deferred, Reference and OTC are tried in turn until the first hit. A hit in the
		/// Dis list replaces any earlier result, Administrative is tried only if nothing was found,
		/// and a hit in the ElectronicRxDomain list replaces everything. With no hit at all,
		/// containingList ends as the Administrative list.
		/// </summary>
		private ServiceTreeItemViewModel FindServiceTreeItemViewModelInCollections(Func<ServiceTreeItemViewModel, bool, bool> identificationPredicate, out ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList)
		{
			var item = PrescriptionMainList.FirstOrDefault(i => identificationPredicate(i, false));			
			containingList = PrescriptionMainList;
			
			if (item == null)
			{
				item = PrescriptionDeferredList.FirstOrDefault(i => identificationPredicate(i, false));
				containingList = PrescriptionDeferredList;
			}

			if (item == null)
			{
				item = PrescriptionReferenceList.FirstOrDefault(i => identificationPredicate(i, false));
				containingList = PrescriptionReferenceList;
			}
			
			if (item == null)
			{
				item = PrescriptionOTCList.FirstOrDefault(i => identificationPredicate(i, false));
				containingList = PrescriptionOTCList;
			}

			var itemDis = PrescriptionDisList.FirstOrDefault(i => identificationPredicate(i, true));
			if (itemDis != null)
			{
				item = itemDis;
				containingList = PrescriptionDisList;
			}
			
			if (item == null)
			{
				item = PrescriptionAdministrativeServiceList.FirstOrDefault(i => identificationPredicate(i, false));
				containingList = PrescriptionAdministrativeServiceList;
			}

			itemDis = PrescriptionElectronicRxDomainList.FirstOrDefault(i => identificationPredicate(i, true));
			if (itemDis != null)
			{
				item = itemDis;
				containingList = PrescriptionElectronicRxDomainList;
			}

			return item;
		}

		/// <summary>
		/// Checks the entry's own service id before its children, so the top-level entry wins when
		/// both match.
		/// </summary>
		private static ServiceTreeItemViewModel SearchSelfOrChildByPrescriptionServiceUniqueId(LastServiceTreeItemViewModel item, Guid prescriptionServiceUniqueId) 
		{
			if (item.PrescriptionServiceUniqueId.Equals(prescriptionServiceUniqueId))
			{
				return item;
			}

			return item.Children.FirstOrDefault(child => child.PrescriptionServiceUniqueId.Equals(prescriptionServiceUniqueId));
		}

		/// <summary>
		/// Only transfer entries are compared, first the entry itself and then its children.
		/// </summary>
		private static ServiceTreeItemViewModel SearchSelfOrChildByTransferServiceUniqueId(LastServiceTreeItemViewModel item, Guid transferServiceUniqueId) 
		{
			if (item.IsTransferRx) 
			{
				if (item.TransferredUniqueId.Equals(transferServiceUniqueId)) 
				{
					return item;
				}
			}

			return item.Children.FirstOrDefault(child => child.IsTransferRx && child.TransferredUniqueId.Equals(transferServiceUniqueId));
		}

		private ServiceTreeItemViewModel SearchByPrescriptionServiceUniqueId(Guid prescriptionServiceUniqueId)
		{
			// The predicate ignores the remote-list flag, so every list is compared by service id
			// alone with the same order and override rules.
			var identificationPredicate = new Func<ServiceTreeItemViewModel, bool, bool>((s, disOnly) => { return s.PrescriptionServiceUniqueId == prescriptionServiceUniqueId; });
			ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList;
			var foundItem = FindServiceTreeItemViewModelInCollections(identificationPredicate, out containingList);
			if (foundItem != null)
			{
				return foundItem;
			}
			// When no top-level item matches, the children of the entries in every list are searched.
			return AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
					.SelectMany(prescription => prescription.Children, 
					(prescription, service) => new { prescription, service })
					.Where(a => a.service.PrescriptionServiceUniqueId == prescriptionServiceUniqueId)
					.Select(a => a.service).FirstOrDefault();
		}

		/// <summary>
		/// Returns every local top-level entry sharing the DIS number, so the list may hold several
		/// items or be empty.
		/// </summary>
		private List<LastServiceTreeItemViewModel> SearchLocalDisNumber(string disNumber)
		{
			return AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(item => item.RxDisNumber == disNumber).ToList();
		}

		#endregion

		#region - RefreshPrescriptionService

		public void OnPrescriptionCreated(PrescriptionCreatedArgument createdPrescriptionArgument)
		{
			// Matching is by Rx number over all entries. A new number adds an entry, and a known
			// one is reloaded in place.
			var itemLastService = AllPrescriptions.FirstOrDefault(pl => pl.RxNumber == createdPrescriptionArgument.PrescriptionService.PrescriptionSpecific.RxNumber);

			if (itemLastService == null)
			{
				AddToCollection(
					new GetLastPrescriptionServiceDataContract
					{
						Service = createdPrescriptionArgument.PrescriptionService,
						HasHoaCalendar = HasHoaCalendar(createdPrescriptionArgument.PrescriptionService)
					});
			}
			else 
			{
				ReloadPrescriptionServiceItem(itemLastService, createdPrescriptionArgument.PrescriptionService);
			}

			if (createdPrescriptionArgument.SelectPrescription) 
			{
				// Selection is applied only after the entry exists in a collection, and the totals
				// are recomputed whichever path ran.
				SetSelectedItem(createdPrescriptionArgument.PrescriptionService, false);
			}

			UpdatePrescriptionTotalCounts();
		}

		/// <summary>
		/// A Daily calendar counts as present when it has rows; any other type needs values.
		/// Example: a Daily calendar with zero rows but some values gives false.
		/// </summary>
		private static bool HasHoaCalendar(PrescriptionServiceDataContract service) 
		{
			if (service == null || service.PrescriptionSpecific?.HoaCalendar == null) 
			{
				return false;
			}
			var calendar = service.PrescriptionSpecific.HoaCalendar;
			if (calendar.Type == HoaCalendarType.Daily) 
			{
				return calendar.Rows != null && calendar.Rows.Count > 0;
			}
			return calendar.Values != null && calendar.Values.Count > 0;
		}

		public void OnPrescriptionServiceModified()
		{
			var itemSelected = GetSelectedItem();
			if (itemSelected != null) 
			{
				// The selected item's Rx number is passed as both target and new number, and the
				// reloaded entry is selected again.
				RefreshLastPrescriptionService(itemSelected.RxNumber, itemSelected.RxNumber, /* select */ true);
			}

			UpdatePrescriptionTotalCounts();
		}

		public void OnPrescriptionServiceModified(Guid prescriptionIdentifier)
		{
			var itemToRefresh = GetItemToRefresh(prescriptionIdentifier);
			if (itemToRefresh != null)
			{
				// Same refresh for the item found by identifier, but without selecting it; a
				// missing item only updates the totals.
				RefreshLastPrescriptionService(itemToRefresh.RxNumber, itemToRefresh.RxNumber, /* select */ false);
			}

			UpdatePrescriptionTotalCounts();
		}

		public void RefreshLastPrescriptionService(long targetRxNumber, RxNumber newRxNumber, bool select = false, bool refreshContextOnly = false)
		{
			// LastOrDefault means that with duplicate Rx numbers the later entry is refreshed. If
			// no top-level entry matches, the parent of a child with that Rx number and a
			// non-empty service id is used.
			var serviceToRemove = AllPrescriptions.LastOrDefault(p => (p.RxNumber == targetRxNumber));
			
			if (serviceToRemove == null)
			{
				serviceToRemove = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(p => p.Children.Any(h => h.RxNumber == targetRxNumber && h.PrescriptionServiceUniqueId != Guid.Empty)).FirstOrDefault();
			}
			
			if (serviceToRemove != null) {
				// The data is fetched by the new Rx number. If nothing comes back, the entry's
				// current service is fetched by its unique id and the reload then runs in the
				// callback.
				var prescription = Controller.GetLastPrescriptionService(newRxNumber);
				if (prescription == null)
				{
					Controller.GetPrescriptionService(serviceToRemove.PrescriptionServiceUniqueId, p => { ReloadPrescriptionServiceItem(serviceToRemove, p, select, refreshContextOnly); });
				} 
				else 
				{
					ReloadPrescriptionServiceItem(serviceToRemove, prescription, select, refreshContextOnly);
				}
			}
		}

		#endregion
	}
}
