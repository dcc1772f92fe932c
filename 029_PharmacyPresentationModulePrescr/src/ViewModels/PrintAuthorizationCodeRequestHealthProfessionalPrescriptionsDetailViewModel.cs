/*
 * Shows one health professional's prescriptions for an authorization code request and lets the
 * user pick one of the prescriber's clinics. Load stores the data contract as Binding, builds one
 * child view model per prescription service, copies the clinics and selects the first. Choosing a
 * clinic writes it into Binding and raises a ClinicChanged event carrying the professional and
 * establishment ids. SetParameterClinicChanged takes such an event and applies it only when the
 * professional id matches this one. Both public entry points clear dirty flags and hold Active
 * false and Loading true while they work.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Prescription;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Unity;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
	[TypeConverter(typeof(ViewModelConverter<PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel, IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel>))]
	public class PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel : ContainerViewModel<HealthProfessionalPrescriptions>, IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel
	{ 
		/// <summary>
		/// Backing field for Clinics; it is null when the data contract has no clinic list.
		/// </summary>
		private ObservableConcurrentCollection<PrescriberClinicInfo> _clinics;

		public PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel()
			: base(typeof(PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel).Name)
		{
		}

		public void SetPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailData(HealthProfessionalPrescriptions healthProfessionalPrescriptions)
		{
			Active = false;
			Loading = true;
			ClearDirtyFlags();
			Load(healthProfessionalPrescriptions);
			Active = true;
			Loading = false;
		}

		public void SetParameterClinicChanged(PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged clinicChangedEvent)
		{
			Active = false;
			Loading = true;
			ClearDirtyFlags();
			ClinicChanged(clinicChangedEvent);
			Active = true;
			Loading = false;
		}

		#region Private Methods

		/// <summary>
		/// An event for another professional is ignored; with no matching establishment,
		/// FirstOrDefault yields null and the selection is cleared without any new event.
		/// </summary>
		private void ClinicChanged(PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged clinicChanged)
		{
			if (Binding.HealthProfessionnal.UniqueId == clinicChanged.Argument.HealthProfessionnalUniqueId)
				SelectedClinic = Clinics.FirstOrDefault(i => i.PrescriberEstablishment.EstablishmentUniqueId == clinicChanged.Argument.ClinicOid);
		}

		private void Load(HealthProfessionalPrescriptions parameter)
		{
			Binding = parameter;
			HealthPrescriptions = GetValue(() =>
			{
				var healthPrescriptions = new ObservableConcurrentCollection<IPrintAuthorizationCodeRequestPrescriptionsViewModel>();
				foreach (var prescriptionWrapper in Binding.PrescriptionServices)
				{
					// Each prescription service gets its own child view model from the factory,
					// filled with that service before it is added.
					var prescription = GetViewModelFactory<IPrintAuthorizationCodeRequestPrescriptionsViewModel>(true, null);
					prescription.Value.SetPrintAuthorizationCodeRequestPrescriptionsData(prescriptionWrapper);
					healthPrescriptions.Add(prescription.Value);
				}
				return healthPrescriptions;
			});

			// The clinics are copied into a new collection, and a null list stays null, so
			// IsMultipleClinic reads false.
			Clinics = Binding.Clinics != null ? new ObservableConcurrentCollection<PrescriberClinicInfo>(Binding.Clinics) : null;
			// Selecting the first clinic goes through the setter, so it raises ClinicChanged
			// unless Binding already held that same clinic.
			if (Clinics != null && Clinics.Any())
				SelectedClinic = Clinics.First();

			// An empty property name tells WPF bindings that every property may have changed.
			RaisePropertyChanged(string.Empty);
		}
		#endregion

		#region Public Properties

		public ObservableConcurrentCollection<IPrintAuthorizationCodeRequestPrescriptionsViewModel> HealthPrescriptions { get; set; }

		public string HealtProfessionnalDisplay
		{
			get { return GetValue(() => Binding.HealthProfessionnal.FullNameWithLicense()); }
		}

		public ObservableConcurrentCollection<PrescriberClinicInfo> Clinics
		{
			get
			{
				return _clinics;
			}
			set
			{
				// Assigning an equal collection raises nothing; otherwise IsMultipleClinic is
				// raised too because it is computed from Clinics.
				if (Equals(value, _clinics))
				{
					return;
				}
				_clinics = value;
				RaisePropertyChanged(() => Clinics);
				RaisePropertyChanged(() => IsMultipleClinic);
			}
		}

		public PrescriberClinicInfo SelectedClinic
		{
			get
			{
				// The selection lives on Binding itself, so AssignDataContext hands it back with
				// the rest of the data.
				return Binding.SelectedClinic;
			}
			set
			{
				// Because an equal value returns early, a ClinicChanged event echoed back with the
				// already selected clinic triggers no further event.
				if (Equals(value, Binding.SelectedClinic))
				{
					return;
				}
				Binding.SelectedClinic = value;
				RaisePropertyChanged(() => SelectedClinic);

				// Any change of selection, including the first clinic picked in Load, is announced
				// to other screens; a null selection has no establishment id and is not announced.
				if (value != null)
					Raise(new PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged(this, new PrintAuthorizationCodeRequestClinicChangedParametersArgument { HealthProfessionnalUniqueId = Binding.HealthProfessionnal.UniqueId, ClinicOid = SelectedClinic.PrescriberEstablishment.EstablishmentUniqueId }));
			}
		}

		public bool IsMultipleClinic
		{
			// Two or more clinics give true, for example 2 clinics gives true while 1 clinic or a
			// null list gives false.
			get { return GetValue(() => Clinics != null && Clinics.Count > 1); }
		}

		#endregion

		public void AssignDataContext(ref HealthProfessionalPrescriptions dataContract)
		{
			// Returns the same Binding instance that was loaded, including any clinic chosen
			// since.
			dataContract = Binding;
		}


		#region Navigation

		/// <summary>
		/// Both navigation overrides throw RequestNavigateDeprecatedException, so data reaches this
		/// view model only through the two public setter methods.
		/// </summary>
		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}


		#endregion
	}
}
