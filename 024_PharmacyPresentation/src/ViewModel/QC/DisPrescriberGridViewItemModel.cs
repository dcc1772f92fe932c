/*
 * Presents one health provider detail record as a read-only grid row, exposing its names, license,
 * address and a looked-up professional type for binding. The record reaches Binding through
 * navigation or SetCurrentModel, and both paths run SetCurrentDisHealthProviderDetail, which
 * raises change notifications for each displayed property.
 */
using Infrastructure.Common.Collection;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel.QC
{
	public class DisPrescriberGridViewItemModel : GridViewItemModel<DisHealthProviderDetailDataContract>, IDisPrescriberGridViewItemModel
	{
		private ICdmDataHandler CdmDataHandler { get; set; }

		public DisPrescriberGridViewItemModel(ICdmDataHandler cdmDataHandler) : base(typeof(DisPrescriberGridViewItemModel).Name)
		{
			this.CdmDataHandler = cdmDataHandler;
		}

		/// <summary>
		/// Writes the current Binding out through the ref parameter instead of reading from it.
		/// </summary>
		public override void AssignDataContext(ref DisHealthProviderDetailDataContract dataContract)
		{
			dataContract = this.Binding;
		}

		public string LastName
		{
			get 
			{ 
				return this.Binding.LastName; 
			}
		}

		public string FirstName
		{
			get 
			{ 
				return this.Binding.FirstName; 
			}
		}

		public string License
		{
			get 
			{ 
				return this.Binding.ProfessionalLicense; 
			}
		}

		public string Type
		{
			get { 
				// The description is looked up on every read by the record's type id, and an
				// unresolved id gives an empty string.
				var professionalTypeDataContract = this.CdmDataHandler.ReadProfessionalType(this.Binding.ProfessionalTypeUniqueId);

				if (professionalTypeDataContract == null)
				{
					return string.Empty; 
				}

				return professionalTypeDataContract.Description.Current; 
			}
		}

		public string Address
		{
			get 
			{ 
				return this.Binding.Address; 
			}
		}

		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			// Navigate is accepted only when the parameters carry a health provider detail record,
			// Refresh accepts any non-empty parameter set, and other request types are declined.
			switch (requestType)
			{
				case NavigationRequestType.Navigate:
					return parameterCollection.Contains<DisHealthProviderDetailDataContract>();

				case NavigationRequestType.Refresh:
					return parameterCollection.Any();
				
				default:
					return false;
			}
		}

		public override void RefreshDataModel()
		{
			// Each notification makes the view re-read the property, so Type runs a fresh lookup.
			this.RaisePropertyChanged(() => this.LastName);
			this.RaisePropertyChanged(() => this.FirstName);
			this.RaisePropertyChanged(() => this.License);
			this.RaisePropertyChanged(() => this.Type);
			this.RaisePropertyChanged(() => this.Address);
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			var bindingSet = false;

			switch (requestType)
			{
				case NavigationRequestType.Navigate:
					this.SetCurrentDisHealthProviderDetail(parameterCollection.Item<DisHealthProviderDetailDataContract>());
					bindingSet = true;
					break;

				// Refresh reports the binding as set without replacing it; Focus leaves bindingSet
				// false.
				case NavigationRequestType.Refresh:
					bindingSet = true;
					break;

				case NavigationRequestType.Focus:
					// Do nothing
					break;
			}

			return new NavigationResult(bindingSet, null);
		}

		public void SetCurrentDisHealthProviderDetail(DisHealthProviderDetailDataContract disHealthProviderDetailDataContract)
		{
			// Active is false and Loading true while the record is swapped and notifications are
			// raised. Dirty flags are cleared before the new record is bound.
			this.Active = false;
			this.Loading = true;

			this.ClearDirtyFlags();

			this.Binding = disHealthProviderDetailDataContract;
			this.RefreshDataModel();

			this.Active = true;
			this.Loading = false;
		}

		public override void SetDirtyRow()
		{
			// Do nothing here as read-only.
		}

		public override void SetCurrentModel(DisHealthProviderDetailDataContract model)
		{
			// Sends the grid's model assignment down the same path as navigation.
			this.SetCurrentDisHealthProviderDetail(model);
		}
	}
}
