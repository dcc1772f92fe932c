using System;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Read-only row wrapping a prescription link contract; every value is read live from the
    /// contract.
    /// </summary>
    public class PrescriptionLinksViewItemModel:Pharmacy.Presentation.ViewModelService.ViewModel
	{
		private readonly PrescriptionLinkedBaseDataContract _prescriptionLinked;

		public PrescriptionLinksViewItemModel(PrescriptionLinkedBaseDataContract prescriptionLinked)
		{
			_prescriptionLinked = prescriptionLinked;
		}
		public string LinkNumber
		{
			get { return _prescriptionLinked.LinkNumber; }
		}

		public string LinkText
		{
			// Localized texts may be absent, in which case null is shown.
			get { return _prescriptionLinked.LinkText?.Current; }
		}

		public string Description
		{
			get { return _prescriptionLinked.Description?.Current; }
		}

		public Pharmacy.DataContract.Prescription.Enum.PrescriptionLinkedType LinkType
		{
			get { return _prescriptionLinked.LinkType; }
		}
		public string LinkTypeText
		{
			get { return EnumHelper<Pharmacy.DataContract.Prescription.Enum.PrescriptionLinkedType>.GetLocalizedText(LinkType); }
		}

		/// <summary>
		/// Hands back the wrapped instance itself, so edits to it show up here after RefreshItem.
		/// </summary>
		public PrescriptionLinkedBaseDataContract GetDataContract()
		{
			return _prescriptionLinked;
		}

		/// <summary>
		/// The contract raises no notifications, so callers invoke this after changing it.
		/// </summary>
		public void RefreshItem()
		{
			RaisePropertyChanged(() => LinkTypeText);
			RaisePropertyChanged(() => LinkNumber);
			RaisePropertyChanged(() => Description);
			RaisePropertyChanged(() => LinkText);
		}

		/// <summary>
		/// This row never resolves other view models, so it supplies no factory.
		/// </summary>
		protected override IViewModelFactoryService ViewModelFactory
		{
			get { return null; }
		}
	}
}
