/*
 * Runs a popup for adding a pack to a product. The user picks a product in a search view model,
 * that product's packs are listed, and a pack information view model gathers the details and
 * creates the pack. LoadPacks is the central step: it records the chosen product id, writes the
 * product name into the search box and clears the list. When an id is given, it also reads that
 * product's packs from the product controller and has the pack information load its default.
 * Opening the popup or editing the search text clears the selection, and choosing a search result
 * loads packs. Add is enabled only while a product is selected and the pack information reports
 * all mandatory fields filled.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Composite;
using static Pharmacy.Presentation.Container.Event.PackInformationViewModelEvent;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
	public class AddPackViewModel : CompositeViewModel, IAddPackViewModel
	{
		#region Constructors

		/// <summary>
		/// The factories are wrapped, not called, so the search view model and controller are only
		/// built when first used.
		/// </summary>
		public AddPackViewModel(Func<IProductSearchViewModel> productSearchViewModel, Func<IProductController> productControllerFactory) : base(typeof(AddPackViewModel).Name)
		{
			_lazyProductSearchViewModel = new Lazy<IProductSearchViewModel>(productSearchViewModel);
			_productControllerFactory = new Lazy<IProductController>(productControllerFactory);

			//dependencies
			_packInformationViewModel = GetViewModelFactory<IPackInformationViewModel>(true);

			//commands
			AddCommand = new DelegateCommand(AddCommandExecute, AddCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute);

			// Each opening starts with no product selected and an empty pack list.
			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddPack)
				{
					LoadPacks(null);
				}
			});

			EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
		}

		/// <summary>
		/// Published by the pack information view model when its mandatory fields change, so Add's
		/// enabled state is re-queried.
		/// </summary>
		private void MandatoryInformationChanged(PublishMandatoryInformationChanged obj)
		{
			AddCommand.RaiseCanExecuteChanged();
		}

		#endregion
		#region Commands

		public DelegateCommand CancelCommand { get; private set; }
		public void CancelCommandExecute()
		{
			Close();
		}

		/// <summary>
		/// Only publishes the hide event; no state is reset here, because the next opening calls
		/// LoadPacks(null).
		/// </summary>
		private void Close()
		{
			var arg = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddPack };
			EventManager.Publish(arg);
		}

		public DelegateCommand AddCommand { get; set; }
		private bool AddCommandCanExecute()
		{
			// ProductUniqueId.HasValue is checked first, so AddCommandExecute can read .Value once
			// the command is enabled.
			return ProductUniqueId.HasValue && this.PackInformationViewModel.GetIsAllMandatoryInfoFilledOut();
		}
		private void AddCommandExecute()
		{
			// A null result from CreatePack keeps the popup open with its current entries.
			if (this.PackInformationViewModel.CreatePack(ProductUniqueId.Value) != null)
			{
				Close();
			}
		}
		#endregion
		#region Search

		//DO NOT REMOVE LAZY INJECT
		private readonly Lazy<IProductSearchViewModel> _lazyProductSearchViewModel;
		private IProductSearchViewModel _productSearchViewModel;
		public IProductSearchViewModel ProductSearchViewModel
		{
			get
			{
				// The handlers are attached only on first access, because the backing field is
				// non-null afterwards.
				if (_productSearchViewModel == null)
				{
					_productSearchViewModel = _lazyProductSearchViewModel.Value;
					_productSearchViewModel.SearchResultChosenEvent += OnProductSearchSelectionEvent;
					_productSearchViewModel.SearchStringChangingEvent += OnProductSearchStringChangingEvent;
				}
				return _productSearchViewModel;
			}
		}

		private void OnProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
		{
			// A choice with no value is ignored, keeping the current product and packs.
			if (e.Choice?.Value == null)
			{
				return;
			}

			// Search results are expected to be SearchProductResultDataContract; any other type
			// throws InvalidCastException here.
			var searchTypeResult = (SearchProductResultDataContract)e.Choice.Value;

			LoadPacks(searchTypeResult.UniqueId, searchTypeResult.ProductName);
		}

		private void OnProductSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
		{
			// Editing the search text drops the selected product, which disables Add until a
			// result is chosen again.
			LoadPacks(null);
		}
		#endregion
		#region Pack Lookup

		//DO NOT REMOVE LAZY INJECT
		private readonly Lazy<IPackInformationViewModel> _packInformationViewModel;
		public IPackInformationViewModel PackInformationViewModel
		{
			get
			{
				// IsValueCreated is still false on first access, so the mandatory-information
				// subscription is made exactly once; the Value read inside that call creates the
				// instance.
				if (!_packInformationViewModel.IsValueCreated)
				{
					this.Subscribe<PublishMandatoryInformationChanged>(_packInformationViewModel.Value, MandatoryInformationChanged);
				}
				return _packInformationViewModel.Value;
			}
		}

		protected IProductController ProductControllerFactory
		{
			get { return _productControllerFactory.Value; }
		}

		//DO NOT REMOVE LAZY INJECT
		private readonly Lazy<IProductController> _productControllerFactory;
		/// <summary>
		/// For example, LoadPacks(id, name) selects id, shows name in the search box and lists its
		/// packs. LoadPacks(null) clears the selection, search text and list without calling the
		/// controller or loading a default pack.
		/// </summary>
		public void LoadPacks(Guid? productUniqueId, string productName = "")
		{
			ProductUniqueId = productUniqueId;
			ProductSearchViewModel.SetSearchStringValue(productName);	
			PacksCollection.Clear();
			if (productUniqueId != null) 
			{
				// A one-element id array asks for just this product's packs; the result is handled
				// in the same call.
				LoadPacksCallback(ProductControllerFactory.ReadAllPacksByProductUniqueIds(new[] { productUniqueId.Value }));
			}
		}

		private void LoadPacksCallback(IEnumerable<PackDataContract> packs)
		{
			foreach (var pack in packs) 
			{
				PacksCollection.Add(new PackItem(pack));
			}
			// HasNoPacks is computed from the collection, so it must be announced after the adds.
			RaisePropertyChanged(() => HasNoPacks);
			RaisePropertyChanged(() => PacksCollection);

			// Runs after every product load, even when no packs were returned.
			PackInformationViewModel.LoadDefaultPack();
		}

		private Guid? _productUniqueId;
		public Guid? ProductUniqueId
        {
			get { return _productUniqueId; }
            set
            {
				_productUniqueId = value;
				RaisePropertyChanged(() => IsProductSelected);
				AddCommand.RaiseCanExecuteChanged();
			}
        }

		public bool IsProductSelected => ProductUniqueId != null;

		public bool HasNoPacks => PacksCollection != null && !PacksCollection.Any();

		public class PackItem
		{
			public PackItem(PackDataContract dataContract)
			{
				_dataContract = dataContract;
			}

			private PackDataContract _dataContract { get; set; }
			public string Description => _dataContract?.FullDescription;
			public string Supplier {
				get {
					// Any missing link in the chain gives an empty string rather than null.
					if (_dataContract == null || _dataContract.Inventory == null || _dataContract.Inventory.Supplier == null) 
						return string.Empty;
					return _dataContract.Inventory.Supplier.DisplayName;
				}
			}
			public string Upc
			{ 
				get {
					if (_dataContract != null && _dataContract.PackSizes != null) 
					{
						// Uses the UPC of the first Unit-level pack size; with none, the result is
						// an empty string.
						if (_dataContract.PackSizes.Any(ps => ps.Level == PackSizeLevel.Unit))
						{
							var packSize = _dataContract.PackSizes.FirstOrDefault(ps => ps.Level == PackSizeLevel.Unit);
							if (packSize != null)
							{
								return packSize.Upc;
							}
						}
					}					 
					return string.Empty;
				}
			}
		}


		private ObservableCollection<PackItem> _packsCollection;
		/// <summary>
		/// Created on first read, so the list is never null to its bindings.
		/// </summary>
		public ObservableCollection<PackItem> PacksCollection => _packsCollection ?? (_packsCollection = new ObservableCollection<PackItem>());
		#endregion


	}
}
