/*
 * Presents one balance-owing delivery row of a prescription for editing. Its getters and setters
 * read and write a working clone of the item contract held in Binding, and they raise change,
 * summary and validation events as fields change. The navigation service loads an item through
 * OnNavigatedTo or SetCurrentModel, which clone it, keep a second clone as OriginalBinding and
 * convert its dates to local time. Later Refresh requests query emptiness or dirtiness, re-raise
 * notifications, restore dirty flags or set focus. On save, AssignDataContext turns dates back to
 * UTC and re-signs each group of fields that differs from OriginalBinding. Product and supplier
 * lists are fetched on first read through a lazily created controller.
 */
#region Using Directives

using Infrastructure.Common.Collection;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Most properties below read through Binding, which SetCurrentBalanceOwing replaces with a
    /// fresh clone on each load.
    /// </summary>
    public class PrescriptionBalanceOwingViewItemModel : GridViewItemModel<PrescriptionServiceBalanceOwingItemDataContract>, Container.Interface.Prescription.IPrescriptionBalanceOwingViewItemModel
    {
        #region Constructors

        private bool _rowIsInvalid;
        /// <summary>
        /// Lazy wrapper, so the controller factory runs only when Controller is first read, which
        /// happens in the ProductPackList or SuppliersList getters.
        /// </summary>
        private readonly Lazy<Controller.IPrescriptionBalanceOwingController> _controller;
        private bool _otherInfoExpanded;
        private bool _isDefaultFieldFocused;
        /// <summary>
        /// Product picked by the user or matched from the pack list; while it is null, the Product
        /// getter builds an item from the product fields stored in Binding.
        /// </summary>
        private SearchProductResultItemDataContract _product;
        /// <summary>
        /// Stays null until the controller's search callback assigns it; null is what makes the
        /// ProductPackList getter start a search.
        /// </summary>
        private List<SearchProductResultItemDataContract> _productPackList;
        /// <summary>
        /// Cached sorted copy, built on the first read after _productPackList is loaded; later
        /// reads return the same collection.
        /// </summary>
        private ObservableCollection<SearchProductResultItemDataContract> _observableProductPackList;
        /// <summary>
        /// Static: once any row has loaded the suppliers, every instance of this class reuses that
        /// array and skips the controller call.
        /// </summary>
        private static SupplierDataContract[] _suppliersList;
        /// <summary>
        /// Per-instance sorted copy of the shared supplier array, built once on first read.
        /// </summary>
        private ObservableCollection<SupplierDataContract> _observableSuppliersList;

        public PrescriptionBalanceOwingViewItemModel(Func<Controller.IPrescriptionBalanceOwingController> controller)
            : base(typeof(PrescriptionBalanceOwingViewItemModel).Name)
        {
            // The factory is not invoked here; see _controller.
            _controller = new Lazy<Controller.IPrescriptionBalanceOwingController>(controller);
            // Both commands evaluate CanExecute on demand; the QtyIssued and
            // ContentContainerSignatureDate setters call RaiseCanExecuteChanged when their inputs
            // change.
            SignCommand = new DelegateCommand(SignCommandExecute, SignCommandCanExecute);
            RemoveSignatureCommand = new DelegateCommand(RemoveSignatureCommandExecute, RemoveSignatureCommandCanExecute);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removal is offered only while the content/container validation signature exists and is
        /// Active.
        /// </summary>
        private bool RemoveSignatureCommandCanExecute()
        {
            return IsContentContainerValidationSigned;
        }

        private void RemoveSignatureCommandExecute()
        {
            // The signature object is kept but marked Unknown, which makes IsValidSignature false
            // and hides its signer text. The assignment to ContentContainerSignatureDate that
            // follows raises the related notifications and command state.
            if (Binding.ContentContainerValidationSignature != null)
            {
                Binding.ContentContainerValidationSignature.State = SignatureState.Unknown;
            }
            ContentContainerSignatureDate = null;
        }

        private bool SignCommandCanExecute()
        {
            // Users without the balance-owing sign-off role can never sign. Otherwise a quantity
            // of zero or more is required, so an empty quantity disables signing.
            if(!this.ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.BalanceOwing)){
                return false;
            }
            return this.HasQty;
        }

        private void SignCommandExecute()
        {
            // A missing signature is created, then forced to Active before FillSignature so that
            // it is stamped with the current user, supervisor and UTC time. FillSignature's return
            // value can be ignored because it mutates this same instance.
            if (Binding.ContentContainerValidationSignature == null)
            {
                Binding.ContentContainerValidationSignature = new SignatureDataContract();
            }
            Binding.ContentContainerValidationSignature.State = SignatureState.Active;
            FillSignature(Binding.ContentContainerValidationSignature);
            // The setter raises the command and text notifications; the date itself was already
            // written by FillSignature.
            ContentContainerSignatureDate = DateTime.Now;
        }

        public override void RefreshDataModel()
        {
            // Raises change notifications for the bound fields so the view rereads them after
            // Binding is replaced or reloaded. ContentContainerValidationText, Product and the two
            // lists are not in this list and are raised elsewhere.
            RaisePropertyChanged(() => QtyIssued);
            RaisePropertyChanged(() => Comment);
            RaisePropertyChanged(() => DeliveryDate);
            RaisePropertyChanged(() => RowIsInvalid);
            RaisePropertyChanged(() => ReleaseMode);
            RaisePropertyChanged(() => IsReleaseModeEnabled);
            RaisePropertyChanged(() => Charge);
            RaisePropertyChanged(() => PatientInformed);
            RaisePropertyChanged(() => ProductOrdered);
            RaisePropertyChanged(() => DateOrdered);
            RaisePropertyChanged(() => Supplier);
            RaisePropertyChanged(() => OrderNumber);
            RaisePropertyChanged(() => ProductReceived);
            RaisePropertyChanged(() => IsDefaultFieldFocused);
            RaisePropertyChanged(() => IsDeliverySigned);
            RaisePropertyChanged(() => IsContentContainerValidationSigned);
            RaisePropertyChanged(() => IsAdditionalDetailsSigned);
            RaisePropertyChanged(() => IsProductOrderedSigned);
            RaisePropertyChanged(() => IsPatientInformedSigned);
            RaisePropertyChanged(() => IsProductReceivedSigned);
            RaisePropertyChanged(() => DeliveryLastUpdate);
            RaisePropertyChanged(() => AdditionalDetailsLastUpdate);
            RaisePropertyChanged(() => ProductOrderedLastUpdate);
            RaisePropertyChanged(() => PatientInformedLastUpdate);
            RaisePropertyChanged(() => ProductReceivedLastUpdate);
            RaisePropertyChanged(() => DeliveryUsername);
            RaisePropertyChanged(() => AdditionalDetailsUsername);
            RaisePropertyChanged(() => ProductOrderedUsername);
            RaisePropertyChanged(() => PatientInformedUsername);
            RaisePropertyChanged(() => ProductReceivedUsername);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first, then all row fields are re-raised. SuppliersList is raised
            // separately because RefreshDataModel does not cover it.
            base.OnLanguageChange(culture);
            RefreshDataModel();
            RaisePropertyChanged(() => SuppliersList);
        }

        public override void SetDirtyRow()
        {
            // Re-raises every field, then asks the base to evaluate the dirty flag of each
            // editable property in turn, including the signature date but not Product.
            RefreshDataModel();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => QtyIssued));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Comment));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => DeliveryDate));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => RowIsInvalid));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ReleaseMode));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Charge));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => PatientInformed));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ProductOrdered));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => DateOrdered));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Supplier));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => OrderNumber));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ProductReceived));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ContentContainerSignatureDate));
        }

        protected override bool IsNavigationTarget(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Accepts a Navigate only when the parameters carry a balance-owing item. It accepts a
            // Refresh only when at least one key handled by OnNavigatedTo is present, so any new
            // Refresh key must be added both here and there.
            switch (requestType)
            {
                case ViewModelService.Navigation.NavigationRequestType.Navigate:
                    return parameterCollection.Contains<PrescriptionServiceBalanceOwingItemDataContract>();
                case ViewModelService.Navigation.NavigationRequestType.Refresh:
                    return (parameterCollection.Any() && (parameterCollection.ContainsKey("GetIsDirty") || parameterCollection.ContainsKey("GetIsEmpty") ||
                        parameterCollection.ContainsKey("RestorePrescriptionDirtyFlags") || parameterCollection.ContainsKey("ParameterBalanceOwingValidateExpander") ||
                        parameterCollection.ContainsKey("ParameterBalanceOwingSetFocus") || parameterCollection.ContainsKey("ServiceDate") ||
                        parameterCollection.ContainsKey(RefreshDataModelParameter) || parameterCollection.ContainsKey(SetDirtyRowParameter)));
                default:
                    return false;
            }
        }

        /// <summary>
        /// Loads an item into the row. With reloadItemOnly true, the working copy is replaced but
        /// the existing OriginalBinding is kept, so later saves still compare against the earlier
        /// baseline; with false, the baseline is reset as well.
        /// </summary>
        public void SetCurrentBalanceOwing(PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwingItemDataContract, bool reloadItemOnly)
        {
            // Active is lowered and Loading raised around the swap. Dirty flags are cleared so
            // that flags from the previous item don't carry into this one.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // Edits go to this clone rather than to the contract passed in.
            var clone = (PrescriptionServiceBalanceOwingItemDataContract) prescriptionServiceBalanceOwingItemDataContract.Clone();

            if (!reloadItemOnly)
            {
                // The baseline is cloned before the local-time conversions below, so its dates are
                // left as received.
                OriginalBinding = (PrescriptionServiceBalanceOwingItemDataContract) clone.Clone();
            }

            // Dates are shown in local time, and AssignDataContext converts them back with
            // ToUniversalTime when saving. A null date stays null.
            clone.DeliveryDate = (clone.DeliveryDate.HasValue ? clone.DeliveryDate.Value.ToLocalTime() : (DateTime?)null);
            clone.DateOrdered = (clone.DateOrdered.HasValue ? clone.DateOrdered.Value.ToLocalTime() : (DateTime?)null);
            AdjustSignatureDateLocal(clone.DeliverySignature);
            AdjustSignatureDateLocal(clone.AdditionalDetailsSignature);
            AdjustSignatureDateLocal(clone.ContentContainerValidationSignature);
            AdjustSignatureDateLocal(clone.ProductOrderedSignature);
            AdjustSignatureDateLocal(clone.PatientInformedSignature);
            AdjustSignatureDateLocal(clone.ProductReceivedSignature);

            // ReleaseMode is overwritten with the converted mode only when FinalReleaseMode sets
            // wasFromLegacy and returns a value; otherwise the stored ReleaseMode is left as it
            // is.
            DeliveryRouteType? releaseMode = clone.FinalReleaseMode(out var wasFromLegacy);
            if (releaseMode.HasValue && wasFromLegacy)
            {
                clone.ReleaseMode = releaseMode.Value.ToBalanceOwingReleaseMode();
            }

            // Binding is assigned after all adjustments, then RefreshDataModel raises every field
            // for the new item.
            Binding = clone;

            RefreshDataModel();
            Active = true;
            Loading = false;
        }

        protected override ViewModelService.Navigation.NavigationResult OnNavigatedTo(ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Tells the navigation service whether the request was handled; it stays false for
            // Focus.
            bool result = false;
            bool reloadItemOnly;

            switch (requestType)
            {
                case ViewModelService.Navigation.NavigationRequestType.Navigate:
                    // The reload-only key only needs to be present; its value is not read.
                    reloadItemOnly = parameterCollection.ContainsKey("ParameterBalanceOwingReloadItemOnly");
                    SetCurrentBalanceOwing(parameterCollection.Item<PrescriptionServiceBalanceOwingItemDataContract>(), reloadItemOnly);
                    result = true;
                    break;
                case ViewModelService.Navigation.NavigationRequestType.Refresh:
                    // GetIsEmpty and GetIsDirty are queries. They return at once with the answer
                    // as the result's value, so no other key in the same request is processed; if
                    // both are present, GetIsEmpty wins.
                    if (parameterCollection.ContainsKey("GetIsEmpty"))
                    {
                        return new ViewModelService.Navigation.NavigationResult(true, IsEmpty);
                    }
                    else if (parameterCollection.ContainsKey("GetIsDirty"))
                    {
                        return new ViewModelService.Navigation.NavigationResult(true, base.IsDirty);
                    }
                    
                    // The remaining keys are independent and may arrive together. Each one present
                    // is applied in this order and marks the request as handled.
                    if (parameterCollection.ContainsKey(RefreshDataModelParameter))
                    {
                        RefreshDataModel();
                        result = true;
                    }
                    
                    // Only a true value triggers SetDirtyRow; a false value under this key is
                    // ignored.
                    if (parameterCollection.ContainsKey(SetDirtyRowParameter) && (bool)parameterCollection[SetDirtyRowParameter])
                    {
                        this.SetDirtyRow();
                        result = true;
                    }
                    
                    if (parameterCollection.ContainsKey("RestorePrescriptionDirtyFlags"))
                    {
                        this.RestorePrescriptionDirtyFlags((DirtyFlagsDataContract)parameterCollection["RestorePrescriptionDirtyFlags"]);
                        result = true;
                    }
                    
                    if(parameterCollection.ContainsKey("ParameterBalanceOwingValidateExpander"))
                    {
                        // Expands the extra-details section when HaveOtherInfo finds any of those
                        // fields filled, and collapses it otherwise.
                        OtherInfoExpanded = HaveOtherInfo();
                        result = true;
                    }

                    if (parameterCollection.ContainsKey("ServiceDate"))
                    {
                        // Writes Binding directly instead of going through the DeliveryDate
                        // setter, so only the DeliveryDate notification fires and no DataValidated
                        // event is raised. The value is taken as given, without the local-time
                        // conversion done on load.
                        Binding.DeliveryDate = (DateTime?)parameterCollection["ServiceDate"];
                        RaisePropertyChanged(() => DeliveryDate);
                        result = true;
                    }
                    
                    if (parameterCollection.ContainsKey("ParameterBalanceOwingSetFocus"))
                    {
                        // Only raises a change when the flag was false; it is not reset here.
                        IsDefaultFieldFocused = true;
                        result = true;
                    }
                    
                    break;
                case ViewModelService.Navigation.NavigationRequestType.Focus:
                    break;
            }

            return new ViewModelService.Navigation.NavigationResult(result, null);
        }

        /// <summary>
        /// Converts a signature's date in place and skips null signatures or missing dates. It is
        /// paired with AdjustSignatureDateUtc, which is used on save.
        /// </summary>
        private static void AdjustSignatureDateLocal(SignatureDataContract signature)
        {
            if (signature == null || !signature.Date.HasValue)
            {
                return;
            }

            signature.Date = signature.Date.Value.ToLocalTime();
        }

        /// <summary>
        /// Reverse of AdjustSignatureDateLocal, applied to the outgoing contract in
        /// AssignDataContext.
        /// </summary>
        private static void AdjustSignatureDateUtc(SignatureDataContract signature)
        {
            if (signature == null || !signature.Date.HasValue)
            {
                return;
            }

            signature.Date = signature.Date.Value.ToUniversalTime();
        }

        public void RestorePrescriptionDirtyFlags(DirtyFlagsDataContract dirtyFlags)
        {
            // Delegates to the base RestoreDirtyFlags; OnNavigatedTo calls it with the flags
            // carried under RestorePrescriptionDirtyFlags.
            this.RestoreDirtyFlags(dirtyFlags);
        }

        private void RaiseDataValidated()
        {
            // Raised by the QtyIssued, DeliveryDate and Comment setters.
            Raise(new PrescriptionBalanceOwingViewItemModelEvent.DataValidatedEvent(this));
        }

        private void RaiseUpdateSummary()
        {
            // Raised only by the QtyIssued setter.
            Raise(new PrescriptionBalanceOwingViewItemModelEvent.UpdateSummaryEvent(this));
        }

        /// <summary>
        /// True when any extra-detail field holds a value, and texts made only of whitespace count
        /// as empty. For example, a row with just an OrderNumber filled returns true, while a row
        /// with both flags false, every nullable empty and blank texts returns false.
        /// </summary>
        private bool HaveOtherInfo()
        {
            bool haveOtherInfo = ReleaseMode.HasValue || Charge.HasValue || PatientInformed || ProductOrdered ||
                DateOrdered.HasValue || !string.IsNullOrWhiteSpace(Supplier) || !string.IsNullOrWhiteSpace(OrderNumber) ||
                ProductReceived;

            return haveOtherInfo;
        }

        #endregion

        #region ViewModel getter/setter

        public PrescriptionServiceBalanceOwingItemDataContract PrescriptionServiceBalanceOwingItemDataContract
        {
            // Exposes the working copy itself, not a clone.
            get { return Binding; }
        }

        public DelegateCommand SignCommand { get; set; }

        public DelegateCommand RemoveSignatureCommand { get; set; }

        private Controller.IPrescriptionBalanceOwingController Controller
        {
            // The first access runs the factory given to the constructor; later accesses reuse the
            // same controller.
            get { return _controller.Value; }
        }

        public bool OtherInfoExpanded
        {
            get
            {
                return _otherInfoExpanded;
            }
            set
            {
                // Equal values return early, so no redundant notification reaches the view;
                // IsDefaultFieldFocused uses the same guard.
                if (_otherInfoExpanded == value)
                {
                    return;
                }
                _otherInfoExpanded = value;
                RaisePropertyChanged(() => OtherInfoExpanded);
            }
        }

        public bool IsDefaultFieldFocused
        {
            get
            {
                return _isDefaultFieldFocused;
            }
            set
            {
                if (_isDefaultFieldFocused == value)
                {
                    return;
                }
                _isDefaultFieldFocused = value;
                RaisePropertyChanged(() => IsDefaultFieldFocused);
            }
        }

        #endregion

        #region IPersistenceService

        public bool RowIsInvalid
        {
            get { return _rowIsInvalid; }
            // Unlike most setters here, this one raises the notification even when the value is
            // unchanged.
            set
            {
                _rowIsInvalid = value;
                RaisePropertyChanged(() => RowIsInvalid);
            }
        }

        public string QuantitiesPackUnit
        {
            get
            {
                // The value comes from whichever handler answers GetPackUnitEvent. That handler
                // must fill Argument during Raise, since Argument is read right after.
                var quantitiesPackUnitRequest = new PrescriptionBalanceOwingViewItemModelEvent.GetPackUnitEvent(this);
                Raise(quantitiesPackUnitRequest);
                return quantitiesPackUnitRequest.Argument;
            }
        }

        #endregion

        #region Properties

        public bool IsEmpty
        {
            get
            {
                // Empty means no quantity was entered; a quantity of 0 is not empty.
                return !QtyIssued.HasValue;
            }
        }

        public bool HasQty
        {
            get
            {
                // Example: null gives false, 0 gives true and -1 gives false. This value drives
                // SignCommand and the collapse of the extra-details section.
                return QtyIssued.HasValue && QtyIssued.Value >= 0;
            }
        }

        public bool IsAllDataValidated
        {
            get
            {
                return true;
            }
        }

        public short DeliveryIndex
        {
            get
            {
                return Binding.DeliveryIndex;
            }
        }

        public string DeliveryIndexTitle
        {
            get
            {
                // Index 0 gives no title; otherwise the index fills the BalanceOwingTitle resource
                // format, e.g. 2 becomes part of that text.
                if (Binding.DeliveryIndex != 0)
                {
                    return string.Format(Resources.PrescriptionBalanceOwingViewItemModel.BalanceOwingTitle, Binding.DeliveryIndex);
                }
                return null;
            }
        }

        public string GenericCode { get; set; }

        public bool QtyIssuedIsNull
        {
            get
            {
                return Binding.QtyIssuedIsNull;
            }
        }

        public Guid UniqueId
        {
            get { return Binding.UniqueId; }
        }

        public virtual decimal? QtyIssued
        {
            get
            {
                // The contract keeps the quantity as a decimal plus a separate null flag, and the
                // flag decides whether the stored number is returned.
                if (!Binding.QtyIssuedIsNull)
                {
                    return Binding.QtyIssued;
                }
                return null;
            }
            [NotifyWhenDirty]
            set
            {
                // Example: null stores QtyIssuedIsNull = true and QtyIssued = 0, while 3.5 stores
                // false and 3.5.
                Binding.QtyIssuedIsNull = !value.HasValue;
                Binding.QtyIssued = value ?? (decimal)0.0;
                // Summary and validation events go out before the view notifications, then
                // SignCommand rechecks HasQty.
                RaiseUpdateSummary();
                RaiseDataValidated();
                RaisePropertyChanged(() => QtyIssued);
                RaisePropertyChanged(() => HasQty);
                SignCommand.RaiseCanExecuteChanged();

                // Clearing the quantity or making it negative collapses the extra-details section.
                if (!HasQty)
                {
                    OtherInfoExpanded = false;
                }
            }
        }

        public virtual DateTime? DeliveryDate
        {
            get
            {
                return Binding.DeliveryDate;
            }
            [NotifyWhenDirty]
            set
            {
                // No equality check, so every assignment raises the notification and
                // DataValidated; Comment behaves the same way.
                Binding.DeliveryDate = value;
                RaisePropertyChanged(() => DeliveryDate);
                RaiseDataValidated();
            }
        }

        public virtual string Comment
        {
            get
            {
                return Binding.Comment;
            }
            [NotifyWhenDirty]
            set
            {
                Binding.Comment = value;
                RaisePropertyChanged(() => Comment);
                RaiseDataValidated();
            }
        }

        public virtual SearchProductResultItemDataContract Product
        {
            get
            {
                // With no chosen product, a fresh item is built from Binding's product fields on
                // each read, but only when both the pack id and the product id are present;
                // otherwise null is returned.
                if (_product == null)
                {
                    if (Binding.ProductPackUniqueId.HasValue && Binding.ProductUniqueId.HasValue)
                    {
                        return new SearchProductResultItemDataContract
                        {
                            SearchProductResult = new SearchProductResultDataContract
                            {
                                PackUniqueId = Binding.ProductPackUniqueId.Value,
                                Identifier = Binding.ProductIdentifier,
                                ProductName = Binding.ProductName,
                                GenericName = Binding.MedicationGenericName,
                                ProductStrength = Binding.MedicationStrength,
                                FormName = Binding.MedicationForm,
                                ProductUniqueId = Binding.ProductUniqueId.Value,
                                PackSizeQuantity = Binding.PackSizeQuantity
                            }
                        };
                    }
                }

                return _product;
            }
            [NotifyWhenDirty]
            set
            {
                // Reference equality: reassigning the same instance does nothing.
                if (_product == value)
                {
                    return;
                }

                _product = value;
                // Copies the selection into Binding. A null product, or a null result inside it,
                // sets all eight product fields to null.
                Binding.ProductPackUniqueId = _product?.SearchProductResult?.PackUniqueId;
                Binding.ProductIdentifier = _product?.SearchProductResult?.Identifier;
                Binding.ProductName = _product?.SearchProductResult?.ProductName;
                Binding.MedicationGenericName = _product?.SearchProductResult?.GenericName;
                Binding.MedicationStrength = _product?.SearchProductResult?.ProductStrength;
                Binding.MedicationForm = _product?.SearchProductResult?.FormName;
                Binding.ProductUniqueId = _product?.SearchProductResult?.ProductUniqueId;
                Binding.PackSizeQuantity = _product?.SearchProductResult?.PackSizeQuantity;
                RaisePropertyChanged(() => Product);
            }
        }

        public ObservableCollection<SearchProductResultItemDataContract> ProductPackList
        {
            get
            {
                // The first read starts SearchGenericEquivalent for GenericCode and returns an
                // empty placeholder. The callback stores the results and raises ProductPackList
                // and Product, so the view reads again and gets the sorted list.
                if (_productPackList == null)
                {
                    _productPackList = null;
                    Controller.SearchGenericEquivalent(GenericCode, productPackList =>
                    {
                        if (productPackList.Results != null && productPackList.Results.Any())
                        {
                            // Each result's Detail becomes a pack item, then a blank item with no
                            // SearchProductResult is inserted at index 0.
                            _productPackList = productPackList.Results.Select(i=>new SearchProductResultItemDataContract{SearchProductResult = i.Detail}).ToList();
                            _productPackList.Insert(0, new SearchProductResultItemDataContract());
                            // When Binding names a pack that the search did not return, an item
                            // built from Binding's stored product fields is appended so the
                            // current selection stays in the list. _product is then set to the
                            // matching entry without going through the Product setter.
                            if (Binding.ProductPackUniqueId.HasValue && Binding.ProductUniqueId.HasValue)
                            {
                                if (_productPackList.Any(i => i.SearchProductResult != null && i.SearchProductResult.PackUniqueId == Binding.ProductPackUniqueId.Value) == false)
                                {
                                    var searchProductResult = new SearchProductResultItemDataContract
                                    {
                                        SearchProductResult = new SearchProductResultDataContract
                                        {
                                            PackUniqueId = Binding.ProductPackUniqueId.Value,
                                            Identifier = Binding.ProductIdentifier,
                                            ProductName = Binding.ProductName,
                                            GenericName = Binding.MedicationGenericName,
                                            ProductStrength = Binding.MedicationStrength,
                                            FormName = Binding.MedicationForm,
                                            ProductUniqueId = Binding.ProductUniqueId.Value,
                                            PackSizeQuantity = Binding.PackSizeQuantity
                                        }
                                    };

                                    _productPackList.Add(searchProductResult);
                                }

                                _product = _productPackList.FirstOrDefault(i => i.SearchProductResult != null && i.SearchProductResult.PackUniqueId == Binding.ProductPackUniqueId.Value);
                            }
                        }

                        else
                        {
                            // No results give an empty list, which is no longer null, so no second
                            // search starts.
                            _productPackList = new List<SearchProductResultItemDataContract>();
                        }
                        RaisePropertyChanged(() => ProductPackList);
                        RaisePropertyChanged(() => Product);
                    });
                    return new ObservableCollection<SearchProductResultItemDataContract>();
                }

                // The observable copy is sorted by CompleteDescription, built once and reused on
                // later reads.
                return _observableProductPackList ??
                       (_observableProductPackList =
                           new ObservableCollection<SearchProductResultItemDataContract>(
                               _productPackList.OrderBy(i => i.CompleteDescription)));
            }
        }

        public virtual Pharmacy.DataContract.Prescription.Enum.BalanceOwingReleaseMode? ReleaseMode
        {
            get
            {
                return Binding.ReleaseMode;
            }
            [NotifyWhenDirty]
            set
            {
                // Equal values return early; the same guard appears in Charge, PatientInformed,
                // DateOrdered, Supplier, OrderNumber and ProductReceived.
                if (value == Binding.ReleaseMode)
                {
                    return;
                }
                
                Binding.ReleaseMode = value;
                RaisePropertyChanged(() => ReleaseMode);
            }
        }

        public bool IsReleaseModeEnabled
        {
            get
            {
                // Editing is allowed only while the work order carries no release mode;
                // ReleaseModeTooltip supplies the explanatory text when it does.
                return !Binding.WorkOrderReleaseMode.HasValue;
            }
        }

        public string ReleaseModeTooltip
        {
            get
            {
                return IsReleaseModeEnabled ? null : Pharmacy.Presentation.ViewModel.Resources.PrescriptionBalanceOwingViewItemModel.ReleaseStatusCanBeModifiedFromOrder;
            }
        }

        public virtual bool? Charge
        {
            get
            {
                return Binding.Charge;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.Charge)
                {
                    return;
                }

                Binding.Charge = value;
                RaisePropertyChanged(() => Charge);
            }
        }

        public virtual bool PatientInformed
        {
            get
            {
                return Binding.PatientInformed;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.PatientInformed)
                {
                    return;
                }

                Binding.PatientInformed = value;
                RaisePropertyChanged(() => PatientInformed);
            }
        }

        public bool ProductOrdered
        {
            get
            {
                // Ordered means DateOrdered has a value. Setting true replaces any stored date
                // with today through the DateOrdered setter, and setting false clears the date.
                return Binding.DateOrdered.HasValue;
            }
            set
            {
                if (value)
                {
                    DateOrdered = DateTime.Today;
                    return;
                }
                DateOrdered = null;
            }
        }

        public virtual DateTime? DateOrdered
        {
            get
            {
                return Binding.DateOrdered;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.DateOrdered)
                {
                    return;
                }
                Binding.DateOrdered = value;
                RaisePropertyChanged(() => DateOrdered);
                // ProductOrdered is raised too, since it is derived from this date.
                RaisePropertyChanged(() => ProductOrdered);
            }
        }

        public virtual string Supplier
        {
            get
            {
                return Binding.Supplier;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.Supplier)
                {
                    return;
                }

                Binding.Supplier = value;
                RaisePropertyChanged(() => Supplier);
            }
        }

        public ObservableCollection<SupplierDataContract> SuppliersList
        {
            get
            {
                // A read while the shared array is still null calls ReadAllSuppliers and returns
                // an empty placeholder. The callback stores the shared array and raises
                // SuppliersList.
                if (_suppliersList == null)
                {
                    Controller.ReadAllSuppliers(suppliersList =>
                    {
                        _suppliersList = suppliersList;
                        RaisePropertyChanged(() => SuppliersList);
                    });
                    return new ObservableCollection<SupplierDataContract>();
                }

                // Each instance builds and caches its own copy of the shared array, sorted by
                // Name.Current.
                return _observableSuppliersList ??
                       (_observableSuppliersList =
                           new ObservableCollection<SupplierDataContract>(
                               _suppliersList.OrderBy(i => i.Name.Current)));
            }
        }

        public virtual string OrderNumber
        {
            get
            {
                return Binding.OrderNumber;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.OrderNumber)
                {
                    return;
                }

                Binding.OrderNumber = value;
                RaisePropertyChanged(() => OrderNumber);
            }
        }

        public virtual bool ProductReceived
        {
            get
            {
                return Binding.ProductReceived;
            }
            [NotifyWhenDirty]
            set
            {
                if (value == Binding.ProductReceived)
                {
                    return;
                }

                Binding.ProductReceived = value;
                RaisePropertyChanged(() => ProductReceived);
            }
        }

        private static bool IsValidSignature(SignatureDataContract signature)
        {
            // Only a present signature in the Active state counts as signed; Unknown or any other
            // state does not.
            return signature != null && signature.State == SignatureState.Active;
        }

        public bool IsDeliverySigned
        {
            get
            {
                return IsValidSignature(Binding.DeliverySignature);
            }
        }

        public bool IsContentContainerValidationSigned
        {
            get
            {
                return IsValidSignature(Binding.ContentContainerValidationSignature);
            }
        }

        public bool IsAdditionalDetailsSigned
        {
            get
            {
                return IsValidSignature(Binding.AdditionalDetailsSignature);
            }
        }

        public bool IsProductOrderedSigned
        {
            get
            {
                return IsValidSignature(Binding.ProductOrderedSignature);
            }
        }

        public bool IsPatientInformedSigned
        {
            get
            {
                return IsValidSignature(Binding.PatientInformedSignature);
            }
        }

        public bool IsProductReceivedSigned
        {
            get
            {
                return IsValidSignature(Binding.ProductReceivedSignature);
            }
        }

        private static string SignatureUsername(SignatureDataContract signature)
        {
            // The Unknown state hides the signer, matching RemoveSignatureCommandExecute, which
            // marks a removed signature Unknown; any other state still shows the name.
            if (signature == null || signature.State == SignatureState.Unknown)
            {
                return null;
            }

            return signature.UserFullName;
        }

        public string DeliveryUsername
        {
            get
            {
                return SignatureUsername(Binding.DeliverySignature);
            }
        }

        public string AdditionalDetailsUsername
        {
            get
            {
                return SignatureUsername(Binding.AdditionalDetailsSignature);
            }
        }

        public string ProductOrderedUsername
        {
            get
            {
                return SignatureUsername(Binding.ProductOrderedSignature);
            }
        }

        public string PatientInformedUsername
        {
            get
            {
                return SignatureUsername(Binding.PatientInformedSignature);
            }
        }

        public string ProductReceivedUsername
        {
            get
            {
                return SignatureUsername(Binding.ProductReceivedSignature);
            }
        }

        private static DateTime? SignatureLastUpdate(SignatureDataContract signature)
        {
            if (signature == null || signature.State == SignatureState.Unknown)
            {
                return null;
            }

            // Also returns null for a missing date; otherwise the date is converted with
            // ToLocalTime.
            return signature.Date?.ToLocalTime();
        }

        public DateTime? DeliveryLastUpdate
        {
            get
            {
                return SignatureLastUpdate(Binding.DeliverySignature);
            }
        }

        public DateTime? AdditionalDetailsLastUpdate
        { 
            get
            {
                return SignatureLastUpdate(Binding.AdditionalDetailsSignature);
            }
        }

        public DateTime? ProductOrderedLastUpdate
        {
            get
            {
                return SignatureLastUpdate(Binding.ProductOrderedSignature);
            }
        }

        public DateTime? PatientInformedLastUpdate
        {
            get
            {
                return SignatureLastUpdate(Binding.PatientInformedSignature);
            }
        }

        public DateTime? ProductReceivedLastUpdate
        {
            get
            {
                return SignatureLastUpdate(Binding.ProductReceivedSignature);
            }
        }

        public virtual DateTime? ContentContainerSignatureDate
        {
            get
            {
                // Reads the date straight from the signature with no state check, so an Unknown
                // signature keeps returning its stored date.
                if (Binding.ContentContainerValidationSignature != null)
                {
                    return Binding.ContentContainerValidationSignature.Date;
                }
                return null;
            }
            [NotifyWhenDirty]
            set
            {
                // The setter only raises notifications: RemoveSignatureCommand rechecks
                // IsContentContainerValidationSigned, and the text and the signed flag refresh.
                RemoveSignatureCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => ContentContainerValidationText);
                RaisePropertyChanged(() => IsContentContainerValidationSigned);
            }
        }

        public string ContentContainerValidationText
        {
            get
            {
                // Returns null for a missing or Unknown signature. Otherwise it returns the signer
                // name and the signature date formatted for the current culture and local time
                // zone, separated by a space.
                if (Binding.ContentContainerValidationSignature == null || Binding.ContentContainerValidationSignature.State == SignatureState.Unknown)
                {
                    return null; 
                }
                
                return string.Format("{0} {1}", Binding.ContentContainerValidationSignature.UserFullName, DateTimeFormatter.GetLocalizedDate(Binding.ContentContainerValidationSignature.Date, CultureInfo.CurrentCulture, TimeZoneInfo.Local));
            }

        }

        /// <summary>
        /// When hasError is true, the QtyTooHigh error is added to QtyIssued and QtyIssued is
        /// always raised. When it is false, QtyIssued is raised only if RemoveError returns true.
        /// </summary>
        public void PutErrorQtyTooHigh(bool hasError)
        {
            var mustRaisePropertyChanged = true;
            if (hasError)
            {
                AddError(PropertySupport.ExtractPropertyName(() => QtyIssued), Resources.PrescriptionBalanceOwingViewItemModel.QtyTooHigh);
            }
            else
            {
                mustRaisePropertyChanged = RemoveError(PropertySupport.ExtractPropertyName(() => QtyIssued));
            }

            if (mustRaisePropertyChanged)
            {
                RaisePropertyChanged(() => QtyIssued);
            }
        }

        /// <summary>
        /// Hands Binding out as the contract to save after converting its dates back to UTC, the
        /// reverse of the conversion in SetCurrentBalanceOwing.
        /// </summary>
        public override void AssignDataContext(ref PrescriptionServiceBalanceOwingItemDataContract dataContract)
        {
            dataContract = Binding;
            dataContract.DeliveryDate = dataContract.DeliveryDate.HasValue ? dataContract.DeliveryDate.Value.ToUniversalTime() : (DateTime?)null;
            dataContract.DateOrdered = dataContract.DateOrdered.HasValue ? dataContract.DateOrdered.Value.ToUniversalTime() : (DateTime?)null;
            AdjustSignatureDateUtc(dataContract.DeliverySignature);
            AdjustSignatureDateUtc(dataContract.AdditionalDetailsSignature);
            AdjustSignatureDateUtc(dataContract.ContentContainerValidationSignature);
            AdjustSignatureDateUtc(dataContract.ProductOrderedSignature);
            AdjustSignatureDateUtc(dataContract.PatientInformedSignature);
            AdjustSignatureDateUtc(dataContract.ProductReceivedSignature);

            // Each field group that differs from OriginalBinding refreshes its own signature:
            // delivery for date, quantity or comment; additional details for release mode or
            // charge; patient informed; product ordered for order date, supplier or order number;
            // and product received. For example, editing only Comment re-signs delivery and leaves
            // the other four alone.
            if (Binding.DeliveryDate != this.OriginalBinding.DeliveryDate || Binding.QtyIssued != this.OriginalBinding.QtyIssued || Binding.Comment != this.OriginalBinding.Comment)
            {
                dataContract.DeliverySignature = FillSignature(dataContract.DeliverySignature);
            }

            if (Binding.ReleaseMode != OriginalBinding.ReleaseMode || Binding.Charge != OriginalBinding.Charge)
            {
                dataContract.AdditionalDetailsSignature = FillSignature(dataContract.AdditionalDetailsSignature);
            }

            if(Binding.PatientInformed != this.OriginalBinding.PatientInformed)
            {
                dataContract.PatientInformedSignature = FillSignature(dataContract.PatientInformedSignature);
            }

            if (Binding.DateOrdered != OriginalBinding.DateOrdered || Binding.Supplier != OriginalBinding.Supplier || Binding.OrderNumber != OriginalBinding.OrderNumber)
            {
                dataContract.ProductOrderedSignature = FillSignature(dataContract.ProductOrderedSignature);
            }

            if (Binding.ProductReceived != this.OriginalBinding.ProductReceived)
            {
                dataContract.ProductReceivedSignature = FillSignature(dataContract.ProductReceivedSignature);
            }
        }

        /// <summary>
        /// A null signature is created as Active. Only Active signatures are stamped with UTC now,
        /// the active user's health professional id (or user id when that is empty) and full name,
        /// and the responsible pharmacist as supervisor, falling back to that health professional's
        /// id. An existing Unknown signature is returned unstamped, so a removed signature is not
        /// reactivated by a later save.
        /// </summary>
        private SignatureDataContract FillSignature(SignatureDataContract signature)
        {
            if (signature == null)
            {
                signature = new SignatureDataContract
                {
                    State = SignatureState.Active
                };
            }

            if (signature.State == SignatureState.Active)
            {
                signature.Date = DateTime.UtcNow;
                signature.UserUniqueId = (Guid.Empty != this.ViewModelFactory.ApplicationContext.ActiveUser.HealthProfessionalUid) ? this.ViewModelFactory.ApplicationContext.ActiveUser.HealthProfessionalUid : this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid;
                signature.UserFullName = this.ViewModelFactory.ApplicationContext.ActiveUser.FullName;
                signature.SupervisorUniqueId = (Guid.Empty != this.ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst) ? this.ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst : this.ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId;
                signature.SupervisorFullName = this.ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FullName();
            }

            return signature;
        }

        public override void SetCurrentModel(PrescriptionServiceBalanceOwingItemDataContract model)
        {
            // Loads as a full item, which also resets OriginalBinding.
            SetCurrentBalanceOwing(model, false);
        }

        #endregion
    }
}
