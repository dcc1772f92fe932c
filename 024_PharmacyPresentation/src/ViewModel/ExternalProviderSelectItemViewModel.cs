/*
 * Extends the provider item with a three-way choice for one provider (leave as is, include or
 * exclude). It also supplies the localized options a selector can bind to, next to the chosen
 * value. The options are built once from resource strings and cached, while the selection is a
 * plain stored value.
 */
using System.Linq;

using Infrastructure.DataContract.USS;
using Infrastructure.WPF;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
	public class ExternalProviderSelectItemViewModel : ExternalProviderItemViewModel
	{
		public enum IncludeExcludeEnum
		{
			/// <summary>
			/// DoNotModify is 0, the enum default, so a new item starts with this choice until
			/// another is set.
			/// </summary>
			DoNotModify = 0,
			Include,
			Exclude
		}

		private IncludeExcludeEnum _rxManageProviderSelection;
		private ObservableConcurrentCollection<EnumViewModel<IncludeExcludeEnum>> _rxManageProviderList;

		public ExternalProviderSelectItemViewModel(ExternalProviderDataContract provider, PatientPersonalizationType? patientPersonalizationType)
			: base(provider, patientPersonalizationType)
		{

		}

		public IncludeExcludeEnum RxManageProviderSelection
		{
			get { return _rxManageProviderSelection; }
			set
			{
				// Unlike IsLinked in the base class, this notifies even when the value is
				// unchanged.
				_rxManageProviderSelection = value;
				RaisePropertyChanged(() => RxManageProviderSelection);
			}
		}

		public ObservableConcurrentCollection<EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>> RxManageProviderList
		{
			get
			{
				// Built on first read and then cached. The three entries keep the enum's order.
				if (_rxManageProviderList == null)
				{
					_rxManageProviderList = new ObservableConcurrentCollection<EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>>()
					{
						new EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>{Text = Resources.ExternalProviderSelectItemViewModel.DoNotModify, Value = ExternalProviderSelectItemViewModel.IncludeExcludeEnum.DoNotModify},
						new EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>{Text = Resources.ExternalProviderSelectItemViewModel.Include, Value = ExternalProviderSelectItemViewModel.IncludeExcludeEnum.Include},
						new EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>{Text = Resources.ExternalProviderSelectItemViewModel.Exclude, Value = ExternalProviderSelectItemViewModel.IncludeExcludeEnum.Exclude}
					};
				}

				// Each read returns a new collection holding the same cached entries, so adding to
				// or removing from the returned collection leaves the cache unchanged.
				return new ObservableConcurrentCollection<EnumViewModel<ExternalProviderSelectItemViewModel.IncludeExcludeEnum>>(_rxManageProviderList.ToList());
			}
		}
	}
}
