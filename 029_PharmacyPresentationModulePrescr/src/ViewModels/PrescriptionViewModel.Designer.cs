namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System;
    using Unity;

    using Infrastructure.WPF;
    using Pharmacy.Presentation.Context;


    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.CDM;
    
    using Pharmacy.DataContract.Enum;
    using Pharmacy.DataContract.Prescription;

    public partial class PrescriptionViewModel
    {           
        #region 'DetailProduct' Properties

        	public string DetailProductMedicationPackSize
			{
				get { return _detailProductMedicationPackSize; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductMedicationPackSize) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductMedicationPackSize");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductMedicationPackSize = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected string IpDetailProductMedicationPackSize
			{
				set
				{
					if (value == _detailProductMedicationPackSize) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductMedicationPackSize");
					_detailProductMedicationPackSize = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductMedicationFormUniqueIdEnabled
		{
			get { return _isdetailProductMedicationFormUniqueIdEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductMedicationFormUniqueIdEnabled == value) return;
								_isdetailProductMedicationFormUniqueIdEnabled = value;
								RaiseIsDetailProductMedicationFormUniqueIdEnabled();
			}
		}
		
		private void RaiseIsDetailProductMedicationFormUniqueIdEnabled()
		{
						RaisePropertyChanged("IsDetailProductMedicationFormUniqueIdEnabled");
												}

		
			
        	public Guid? DetailProductMedicationFormUniqueId
			{
				get { return _detailProductMedicationFormUniqueId; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductMedicationFormUniqueId) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductMedicationFormUniqueId");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductMedicationFormUniqueId = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected Guid? IpDetailProductMedicationFormUniqueId
			{
				set
				{
					if (value == _detailProductMedicationFormUniqueId) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductMedicationFormUniqueId");
					_detailProductMedicationFormUniqueId = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

					private void DetailProductMedicationFormChanged()
		{
			DetailDosageOnSigRelatedChange();UpdateDetailQuantitiesRemainingQuantities();
			}

												public bool IsDetailProductMedicationFormEnabled
		{
			get { return _isdetailProductMedicationFormEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductMedicationFormEnabled == value) return;
								_isdetailProductMedicationFormEnabled = value;
								RaiseIsDetailProductMedicationFormEnabled();
			}
		}
		
		private void RaiseIsDetailProductMedicationFormEnabled()
		{
						RaisePropertyChanged("IsDetailProductMedicationFormEnabled");
												}

		
			[DataContractAssociation(typeof(RxProduct), "MedicationForm")]
        	public string DetailProductMedicationForm
			{
				get { return _detailProductMedicationForm; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductMedicationForm) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductMedicationForm");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductMedicationForm = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
								DetailProductMedicationFormChanged();
							}
					}
				}
			}

        	protected string IpDetailProductMedicationForm
			{
				set
				{
					if (value == _detailProductMedicationForm) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductMedicationForm");
					_detailProductMedicationForm = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductMedicationFormDescriptionEnabled
		{
			get { return _isdetailProductMedicationFormDescriptionEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductMedicationFormDescriptionEnabled == value) return;
								_isdetailProductMedicationFormDescriptionEnabled = value;
								RaiseIsDetailProductMedicationFormDescriptionEnabled();
			}
		}
		
		private void RaiseIsDetailProductMedicationFormDescriptionEnabled()
		{
						RaisePropertyChanged("IsDetailProductMedicationFormDescriptionEnabled");
												}

		
			
        	public StringDataContract DetailProductMedicationFormDescription
			{
				get { return _detailProductMedicationFormDescription; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductMedicationFormDescription) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductMedicationFormDescription");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductMedicationFormDescription = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected StringDataContract IpDetailProductMedicationFormDescription
			{
				set
				{
					if (value == _detailProductMedicationFormDescription) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductMedicationFormDescription");
					_detailProductMedicationFormDescription = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

					private void DetailProductProductUniqueIdChanged()
		{
			OtherSpecialConsiderationsOnProductUniqueIdChanged();
					    }

						public bool IsDetailProductProductUniqueIdEnabled
		{
			get { return _isdetailProductProductUniqueIdEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductProductUniqueIdEnabled == value) return;
								_isdetailProductProductUniqueIdEnabled = value;
								RaiseIsDetailProductProductUniqueIdEnabled();
			}
		}
		
		private void RaiseIsDetailProductProductUniqueIdEnabled()
		{
						RaisePropertyChanged("IsDetailProductProductUniqueIdEnabled");
												}

		
			
        	public Guid? DetailProductProductUniqueId
			{
				get { return _detailProductProductUniqueId; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductProductUniqueId) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductProductUniqueId");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductProductUniqueId = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
								DetailProductProductUniqueIdChanged();
							}
					}
				}
			}

        	protected Guid? IpDetailProductProductUniqueId
			{
				set
				{
					if (value == _detailProductProductUniqueId) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductProductUniqueId");
					_detailProductProductUniqueId = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductImageUniqueIdEnabled
		{
			get { return _isdetailProductImageUniqueIdEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductImageUniqueIdEnabled == value) return;
								_isdetailProductImageUniqueIdEnabled = value;
								RaiseIsDetailProductImageUniqueIdEnabled();
			}
		}
		
		private void RaiseIsDetailProductImageUniqueIdEnabled()
		{
						RaisePropertyChanged("IsDetailProductImageUniqueIdEnabled");
												}

		
			
        	public Guid? DetailProductImageUniqueId
			{
				get { return _detailProductImageUniqueId; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductImageUniqueId) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductImageUniqueId");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductImageUniqueId = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected Guid? IpDetailProductImageUniqueId
			{
				set
				{
					if (value == _detailProductImageUniqueId) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductImageUniqueId");
					_detailProductImageUniqueId = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductProductExpirationDateEnabled
		{
			get { return _isdetailProductProductExpirationDateEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductProductExpirationDateEnabled == value) return;
								_isdetailProductProductExpirationDateEnabled = value;
								RaiseIsDetailProductProductExpirationDateEnabled();
			}
		}
		
		private void RaiseIsDetailProductProductExpirationDateEnabled()
		{
						RaisePropertyChanged("IsDetailProductProductExpirationDateEnabled");
												}

		
			[DataContractAssociation(typeof(RxProduct), "ProductExpirationDate")]
        	public DateTime? DetailProductProductExpirationDate
			{
				get { return _detailProductProductExpirationDate; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductProductExpirationDate) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductProductExpirationDate");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductProductExpirationDate = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected DateTime? IpDetailProductProductExpirationDate
			{
				set
				{
					if (value == _detailProductProductExpirationDate) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductProductExpirationDate");
					_detailProductProductExpirationDate = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

					private void DetailProductRxLegalStatusChanged()
		{
			IpDetailIdentificationOriginalRxNumber = DetailIdentificationRxNumber;DetailProductSetRxLegalStatusText();SetDetailQuantitiesNumberOfRefills();UpdateIsDetailQuantitiesNumberOfRefillsStringEnabled();
			}

												public bool IsDetailProductRxLegalStatusEnabled
		{
			get { return _isdetailProductRxLegalStatusEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductRxLegalStatusEnabled == value) return;
								_isdetailProductRxLegalStatusEnabled = value;
								RaiseIsDetailProductRxLegalStatusEnabled();
			}
		}
		
		private void RaiseIsDetailProductRxLegalStatusEnabled()
		{
						RaisePropertyChanged("IsDetailProductRxLegalStatusEnabled");
												}

		
			
        	public RxLegalStatus DetailProductRxLegalStatus
			{
				get { return _detailProductRxLegalStatus; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductRxLegalStatus) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductRxLegalStatus");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductRxLegalStatus = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
								DetailProductRxLegalStatusChanged();
							}
					}
				}
			}

        	protected RxLegalStatus IpDetailProductRxLegalStatus
			{
				set
				{
					if (value == _detailProductRxLegalStatus) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductRxLegalStatus");
					_detailProductRxLegalStatus = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

					private void DetailProductCompoundChanged()
		{
			ReloadDetailProductCompoundDataPresentation();
			}

						public bool IsDetailProductCompoundEnabled
		{
			get { return _isdetailProductCompoundEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductCompoundEnabled == value) return;
								_isdetailProductCompoundEnabled = value;
								RaiseIsDetailProductCompoundEnabled();
			}
		}
		
		private void RaiseIsDetailProductCompoundEnabled()
		{
						RaisePropertyChanged("IsDetailProductCompoundEnabled");
												}

		
			[DataContractAssociation(typeof(RxProduct), "Compound")]
        	public PrescriptionCompoundDataContract DetailProductCompound
			{
				get { return _detailProductCompound; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductCompound) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductCompound");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductCompound = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
								DetailProductCompoundChanged();
							}
					}
				}
			}

        	protected PrescriptionCompoundDataContract IpDetailProductCompound
			{
				set
				{
					if (value == _detailProductCompound) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductCompound");
					_detailProductCompound = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductIsProductGenericImageVisibleEnabled
		{
			get { return _isdetailProductIsProductGenericImageVisibleEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductIsProductGenericImageVisibleEnabled == value) return;
								_isdetailProductIsProductGenericImageVisibleEnabled = value;
								RaiseIsDetailProductIsProductGenericImageVisibleEnabled();
			}
		}
		
		private void RaiseIsDetailProductIsProductGenericImageVisibleEnabled()
		{
						RaisePropertyChanged("IsDetailProductIsProductGenericImageVisibleEnabled");
												}

		
			
        	public bool DetailProductIsProductGenericImageVisible
			{
				get { return _detailProductIsProductGenericImageVisible; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductIsProductGenericImageVisible) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductIsProductGenericImageVisible");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductIsProductGenericImageVisible = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected bool IpDetailProductIsProductGenericImageVisible
			{
				set
				{
					if (value == _detailProductIsProductGenericImageVisible) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductIsProductGenericImageVisible");
					_detailProductIsProductGenericImageVisible = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductGenericCodeEnabled
		{
			get { return _isdetailProductGenericCodeEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductGenericCodeEnabled == value) return;
								_isdetailProductGenericCodeEnabled = value;
								RaiseIsDetailProductGenericCodeEnabled();
			}
		}
		
		private void RaiseIsDetailProductGenericCodeEnabled()
		{
						RaisePropertyChanged("IsDetailProductGenericCodeEnabled");
												}

		
			
        	public string DetailProductGenericCode
			{
				get { return _detailProductGenericCode; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductGenericCode) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductGenericCode");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductGenericCode = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected string IpDetailProductGenericCode
			{
				set
				{
					if (value == _detailProductGenericCode) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductGenericCode");
					_detailProductGenericCode = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductOralSolidEnabled
		{
			get { return _isdetailProductOralSolidEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductOralSolidEnabled == value) return;
								_isdetailProductOralSolidEnabled = value;
								RaiseIsDetailProductOralSolidEnabled();
			}
		}
		
		private void RaiseIsDetailProductOralSolidEnabled()
		{
						RaisePropertyChanged("IsDetailProductOralSolidEnabled");
												}

		
			
        	public bool DetailProductOralSolid
			{
				get { return _detailProductOralSolid; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductOralSolid) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductOralSolid");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductOralSolid = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected bool IpDetailProductOralSolid
			{
				set
				{
					if (value == _detailProductOralSolid) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductOralSolid");
					_detailProductOralSolid = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductPackCoveragesEnabled
		{
			get { return _isdetailProductPackCoveragesEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductPackCoveragesEnabled == value) return;
								_isdetailProductPackCoveragesEnabled = value;
								RaiseIsDetailProductPackCoveragesEnabled();
			}
		}
		
		private void RaiseIsDetailProductPackCoveragesEnabled()
		{
						RaisePropertyChanged("IsDetailProductPackCoveragesEnabled");
												}

		
			
        	public PackCoverageDataContract[] DetailProductPackCoverages
			{
				get { return _detailProductPackCoverages; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductPackCoverages) return;
					using (new PropertyContext(this, ContextViewModelEvent.GetCollection))
					{
						PropertyContext.Current.Add("DetailProductPackCoverages");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductPackCoverages = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected PackCoverageDataContract[] IpDetailProductPackCoverages
			{
				set
				{
					if (value == _detailProductPackCoverages) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.GetCollection);
					context.Add("DetailProductPackCoverages");
					_detailProductPackCoverages = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				public bool IsDetailProductMedicationLotEnabled
		{
			get { return _isdetailProductMedicationLotEnabled && IsDetailProductEnabled; }
			set
			{
				if (_isdetailProductMedicationLotEnabled == value) return;
								_isdetailProductMedicationLotEnabled = value;
								RaiseIsDetailProductMedicationLotEnabled();
			}
		}
		
		private void RaiseIsDetailProductMedicationLotEnabled()
		{
						RaisePropertyChanged("IsDetailProductMedicationLotEnabled");
												}

		
			
        	public string DetailProductMedicationLot
			{
				get { return _detailProductMedicationLot; }
				[NotifyWhenDirty]
				set
				{
					if (value == _detailProductMedicationLot) return;
					using (new PropertyContext(this, ContextViewModelEvent.PropertyChanged))
					{
						PropertyContext.Current.Add("DetailProductMedicationLot");
						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}

						_detailProductMedicationLot = value;

						if (!(_isPrescriptionDataContextChanging || _isDetailChanging || _isDetailProductChanging))
						{
						}
					}
				}
			}

        	protected string IpDetailProductMedicationLot
			{
				set
				{
					if (value == _detailProductMedicationLot) return;
					PropertyContext context;
					var isSafeContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.PropertyChanged);
					context.Add("DetailProductMedicationLot");
					_detailProductMedicationLot = value;
					if (isSafeContext)
					{
						context.Dispose();
					}
				}
			}

				private void DetailProductProductCategoriesChanged()
		{
			UpdateDetailAdminServPharmacoProfileVisibility();DetailDosageProductCategoriesChanged();
			}
			        #endregion    
    }
}
