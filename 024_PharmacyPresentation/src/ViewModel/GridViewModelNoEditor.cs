/*
 * Keeps a grid's rows as data models built from data contracts, in a collection whose changes are
 * watched, and marks rows dirty as they are added, moved, updated or deleted unless the view is in
 * the Returning state. Changes to the bound collection are mostly handed to the UI dispatcher,
 * while the Binding change notice is raised at once on the calling thread. When rows are removed
 * or the list is reset, each row's dirty subscription is dropped and the row leaves the child view
 * models. Only RegisterDataModel adds that subscription and child link, so rows made by
 * CreateDataModel alone carry neither.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.ContainerViewModelEvent;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Threading;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel
{
	
	public abstract class GridViewModelNoEditor<TDataModel, TDataContract> : ContainerViewModel<ObservableConcurrentCollection<TDataModel>>,
																			 IGridViewModelNoEditor
		where TDataModel : class, IGridViewItemModel<TDataContract>
		where TDataContract : DataContractBase, new()
	{
		#region Fields

		protected Dispatcher MainDispatcher;

		private TDataModel _currentItem;

		private bool _isSelectedItem = false;

		#endregion

		#region Constructor

		/// <summary>
		/// Rows are changed on the application dispatcher; removed rows are released as the
		/// binding changes.
		/// </summary>
		protected GridViewModelNoEditor(string name) : base(name)
		{
			// The dispatcher is captured at construction so later row changes, even from other
			// threads, run on the thread that owns this view model.
			MainDispatcher = Dispatcher;
			CurrentBinding.CollectionChanged += CurrentBindingOnCollectionChanged;
		}

		#endregion

		#region Properties


		protected bool ManageDirtyRow
		{
			get
			{
				// Rows are flagged dirty in every view state except Returning.
				return ViewState != Infrastructure.Workflow.Client.Enum.ViewState.Returning;
			}
		}



		public ObservableConcurrentCollection<TDataModel> Binding
		{
			get
			{
				return CurrentBinding;
			}
			// A new list replaces the rows; the rows of the old list are not released here.
			set
			{
				// The handler is moved from the old list to the new one, so only changes to the
				// current list release rows.
				CurrentBinding.CollectionChanged -= CurrentBindingOnCollectionChanged;
				CurrentBinding = value;
				CurrentBinding.CollectionChanged += CurrentBindingOnCollectionChanged;
				RaisePropertyChanged(() => Binding);
			}
		}

		private void CurrentBindingOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			switch (notifyCollectionChangedEventArgs.Action)
			{
				case NotifyCollectionChangedAction.Remove:
					// Only removed items of the row model type are released; any other items in
					// OldItems are ignored.
					foreach (var item in notifyCollectionChangedEventArgs.OldItems.OfType<TDataModel>().ToList())
					{
						Unsubscribe<DirtyEvent>(item, HandleDirtyFlag);
						ChildViewModelCollection.Remove(item);
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					// A Reset carries no OldItems, so every child view model of the row type is
					// released, whether or not it was in this list.
					foreach (var model in ChildViewModelCollection.OfType<TDataModel>().ToList())
					{
						Unsubscribe<DirtyEvent>(model, HandleDirtyFlag);
						ChildViewModelCollection.Remove(model);
					}
					break;
			}
			// Called for every change action, including Add, Move and Replace, after any release
			// has been done.
			OnBindingListChanged();
		}

		public virtual void OnBindingListChanged() { }

		public void RefreshViewWithBinding()
		{
			foreach (var item in CurrentBinding)
			{
				item.RefreshDataModel();
			}
		}


		public virtual TDataModel CurrentItem
		{
			get { return _currentItem; }
			set
			{
				// Setting the same row again raises no notifications.
				if (_currentItem == value)
					return;
				_currentItem = value;
				// IsSelectedItem has no setter and follows CurrentItem only here: null gives
				// false, and any row gives true.
				_isSelectedItem = value != null;
				RaisePropertyChanged(() => CurrentItem);
				RaisePropertyChanged(() => IsSelectedItem);
			}
		}

		public virtual bool IsSelectedItem
		{
			get { return _isSelectedItem; }
		}

	

		#endregion

		#region Methods

		protected virtual void AssignCollection(TDataContract[] dataContractCollection, bool skipDispatcher = false)
		{
			// The selection is cleared first so it never points at a row that is about to be
			// removed.
			CurrentItem = null;
			// With skipDispatcher the clear and every add run directly on the calling thread;
			// otherwise each one is handed to the dispatcher as its own call, in order.
			if (skipDispatcher)
			{
				if (Binding.Any())
				{
					Binding.Clear();
				}
			}
			else
			{
				MainDispatcher.RunInUiThread(() =>
				{
					if (Binding.Any())
					{
						Binding.Clear();
					}

				}, DispatcherPriority.Normal);
			}
			if (dataContractCollection != null && dataContractCollection.Any())
			{
				foreach (var dataContract in dataContractCollection)
				{
					// The copy made on each pass gives every queued add its own contract.
					var localDataContract = dataContract;

					if (skipDispatcher)
					{
						Binding.Add(CreateDataModel(localDataContract));
					}
					else
					{
						MainDispatcher.RunInUiThread(() =>
						{
							Binding.Add(CreateDataModel(localDataContract));

						}, DispatcherPriority.Normal);
					}
				}
			}
			RaisePropertyChanged(() => Binding);
		}

		protected TDataModel GetViewModelFactory()
		{
			// Null when there is no factory or the factory has no value.
			var factory = this.GetViewModelFactory<TDataModel>();
			if (factory != null && factory.Value != null)
			{
				return factory.Value;
			}
			return null;
		}

		protected void RegisterDataModel(TDataModel dataModel, TDataContract dataContract)
		{
			ChildViewModelCollection.Add(dataModel);
			Subscribe<DirtyEvent>(dataModel, HandleDirtyFlag);
			dataModel.SetCurrentModel(dataContract);
		}

		protected virtual TDataModel CreateDataModel(TDataContract dataContract)
		{
			// A null result means no factory value was available, so no contract is set on it.
			TDataModel result = GetViewModelFactory();
			if (result != null)
			{
				result.SetCurrentModel(dataContract);
			}
			return result;
		}

		protected virtual void AddRange(TDataContract[] dataContractCollection)
		{
			foreach (var dataContract in dataContractCollection)
			{
				// Every row goes through the same dirty-row check that a single Add uses.
				AddItem(dataContract, true);
			}
		}

		protected virtual void Add(TDataContract dataContract)
		{
			AddItem(dataContract, true);
		}

		protected virtual void AddItem(TDataContract dataContract,  bool validateManageDirtyRow = true, bool forceRefresh = false)
		{
			var newItem = CreateDataModel(dataContract);
			MainDispatcher.RunInUiThread(() =>
			{
				Binding.Add(newItem);
			}, DispatcherPriority.Normal);
			RaisePropertyChanged(() => Binding);
			// forceRefresh marks the row dirty even when the check is off or the view is
			// Returning, for example validateManageDirtyRow false with forceRefresh true.
			if ((validateManageDirtyRow && ManageDirtyRow) || forceRefresh)
			{
				newItem.SetDirtyRow();
			}
		}

		protected virtual void InsertItem(int position, TDataContract dataContract, bool validateManageDirtyRow = true)
		{
			var newItem = CreateDataModel(dataContract);
			MainDispatcher.RunInUiThread(() =>
			{
				Binding.Insert(position, newItem);
			}, DispatcherPriority.Normal);
			RaisePropertyChanged(() => Binding);
			if (validateManageDirtyRow && ManageDirtyRow)
			{
				newItem.SetDirtyRow();
			}
		}

		protected virtual void UpdateItem(TDataContract dataContract)
		{
			if (CurrentItem != null)
			{
				if (ManageDirtyRow)
				{
					CurrentItem.SetDirtyRow();
				}
				CurrentItem.SetCurrentModel(dataContract);
			}
		}

		protected virtual void DeleteItem(TDataModel dataModel)
		{
			if (Binding.Contains(dataModel))
			{
				if (ManageDirtyRow)
				{
					dataModel.SetDirtyRow();
				}

				MainDispatcher.RunInUiThread(() => Binding.Remove(dataModel), DispatcherPriority.Normal);
				RaisePropertyChanged(() => Binding);
			}
		}

		protected virtual void MoveItem(int position)
		{
			// position is an offset from the current row: a row at index 3 with -1 moves to index
			// 2.
			var oldIndex = Binding.IndexOf(CurrentItem);
			MainDispatcher.RunInUiThread(() => Binding.Move(oldIndex, oldIndex + position), DispatcherPriority.Normal);
			if (ManageDirtyRow && CurrentItem != null)
			{
				CurrentItem.SetDirtyRow();
			}
		}

		protected virtual void MoveItem(EnumDirection direction)
		{
			if (CurrentItem == null)
				return;

			// Down gives +1 and Up gives -1, so the current row moves by one place.
			var modifier = 1;
			if (direction == EnumDirection.Up)
			{
				modifier = -modifier;
			}
			MoveItem(modifier);
		}

		protected virtual void MoveItem(int oldIndex, int newIndex)
		{
			MainDispatcher.RunInUiThread(() => Binding.Move(oldIndex, newIndex), DispatcherPriority.Normal);
			if (ManageDirtyRow && CurrentItem != null)
			{
				CurrentItem.SetDirtyRow();
			}
		}

		public TDataContract GetDataContract(TDataModel gridViewItem)
		{
			TDataContract dataContract = default(TDataContract);
			// The row is cast to IPersistenceService, so a row that does not implement it throws
			// InvalidCastException; the contract is filled through the ref argument.
			this.AssignDataContext<TDataContract>((IPersistenceService<TDataContract>)gridViewItem, ref dataContract);
			return dataContract;
		}

		#endregion

	

		#region Nested

		protected enum EnumDirection
		{
			Up,
			Down
		}

		#endregion
	}
}
