/*
 * Wires the patient module into the application. It maps the module's controllers, workflow
 * proxies and view models in the Unity container, binds its views to named Prism regions and
 * registers its shell viewport and modal views with the view factory. It then calls two controller
 * initializers and subscribes handlers to the external-provider request events. The container
 * overload of Configure only does the type mappings. The region-manager overload chains the region
 * bindings, then calls ConfigureView, InitializeCache and SubscribeExternalProviders in that
 * order. Those later steps resolve types mapped in RegisterViewModels, so the mappings have to
 * exist before the region-manager overload runs, and the two workflow predicates decide which
 * shell composite view takes the active workflow.
 */
using System.Linq;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Controllers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.Provider;
using Pharmacy.Presentation.Module.Patient.Proxy;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels.AB;
using Pharmacy.Presentation.Module.Patient.ViewModels.QC;
using Pharmacy.Presentation.Module.Patient.ViewModels.FormViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels.NL;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Views;

namespace Pharmacy.Presentation.Module.Patient
{
	/// <summary>
	/// Module built on BaseModule with no fields of its own; whatever it sets up lives in the
	/// container, the region manager, the view factory and the event manager subscriptions.
	/// </summary>
	public class PatientModule : BaseModule
	{
		/// <summary>
		/// The module name comes from the Global resources and goes to BaseModule together with the
		/// container and region manager; the constructor adds nothing else.
		/// </summary>
		public PatientModule(IUnityContainer container, IRegionManager regionManager)
			: base(container, regionManager, Resources.Global.ModuleName)
		{
		}

		/// <summary>
		/// Type-registration entry point, which forwards to the static RegisterViewModels so the
		/// same mappings can also be made without a module instance.
		/// </summary>
		public override void Configure(IUnityContainer container)
		{
			RegisterViewModels(container);
		}

		/// <summary>
		/// Registers the module's controllers, workflow proxies and view models behind the
		/// interfaces their callers resolve; the workflow proxies are shared, one each.
		/// </summary>
		public static void RegisterViewModels(IUnityContainer container)
		{
			// Controllers
			container.RegisterType<ICommunicationSendController, CommunicationSendController>();
			// A registration with no lifetime manager keeps Unity's transient default, so each
			// Resolve of one of these controller interfaces builds a new controller.
			// SubscribeExternalProviders captures the instances it resolves in its handlers and
			// keeps using them. InitializeCache lets its instances go after one call each.
			container.RegisterType<ICommunicationTemplateController, CommunicationTemplateController>();
			container.RegisterType<IPaperClaimCardController, PaperClaimCardController>();
			container.RegisterType<IPatientCarePlanNoteController, PatientCarePlanNoteController>();
			container.RegisterType<IPatientClinicalInformationController, PatientClinicalInformationController>();
			container.RegisterType<IPatientCompliancePackController, PatientCompliancePackController>();
			container.RegisterType<IPatientConsentController, PatientConsentController>();
			container.RegisterType<IPatientDetailCompositeController, PatientDetailCompositeController>();
			container.RegisterType<IPatientDetailDemographicController, PatientDetailDemographicController>();
			container.RegisterType<IPatientLabTestController, PatientLabTestController>();
			container.RegisterType<IPatientLabTestDSQController, PatientLabTestDSQController>();
			container.RegisterType<IPatientSearchLinkedPharmaciesController, PatientSearchLinkedPharmaciesController>();
			container.RegisterType<IPatientTaskItemController, PatientTaskItemController>();
			container.RegisterType<IPatientVaccinationController, PatientVaccinationController>();
			container.RegisterType<IPatientWorkOrderController, PatientWorkOrderController>();
			container.RegisterType<IReceiptController, ReceiptController>();
			container.RegisterType<IShellPatientHeaderController, ShellPatientHeaderController>();

			// Workflow proxies
			container.RegisterType<ICreateCarePlanNoteWorkflowProxy, CreateCarePlanNoteWorkflowProxy>(new ContainerControlledLifetimeManager());
			// With ContainerControlledLifetimeManager the container builds the proxy on the first
			// Resolve and returns that same object on every later Resolve from this container.
			// Every screen that resolves one of these proxy interfaces therefore works against one
			// instance and whatever state it carries.
			container.RegisterType<ICreatePatientWorkflowProxy, CreatePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
			container.RegisterType<IDeletePatientWorkflowProxy, DeletePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
			container.RegisterType<IMergePatientWorkflowProxy, MergePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
			container.RegisterType<IUnMergePatientWorkflowProxy, UnMergePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
			container.RegisterType<IUpdateCarePlanNoteWorkflowProxy, UpdateCarePlanNoteWorkflowProxy>(new ContainerControlledLifetimeManager());
			container.RegisterType<IUpdatePatientWorkflowProxy, UpdatePatientWorkflowProxy>(new ContainerControlledLifetimeManager());

			// View models
			container.RegisterType<IAllergySearchAutoCompleteProvider, AllergySearchAutoCompleteProvider>();
			// This interface and the one on the next line are written with their full namespaces,
			// which the usings at the top do not import.
			container.RegisterType<Pharmacy.Presentation.Container.Interface.IAuthorizationGridViewModel, AuthorizationGridViewModel>();
			container.RegisterType<Pharmacy.Presentation.ViewModel.Interface.ICarePlanNoteConfirmDeleteViewModel, CarePlanNoteConfirmDeleteViewModel>();
			container.RegisterType<ICarePlanNoteScannedImagesBrowserViewModel, CarePlanNoteScannedImagesBrowserViewModel>();
			container.RegisterType<ICarePlanSearchAutoCompleteBoxViewModel, CarePlanSearchAutoCompleteBoxViewModel>();
			container.RegisterType<ICarePlanTemplateEditorViewModel, CarePlanTemplateEditorViewModel>();
			container.RegisterType<ICarePlanTemplateManagerGridItemViewModel, CarePlanTemplateManagerGridItemViewModel>();
			container.RegisterType<IChronicServiceJustificationEditorViewModel, ChronicServiceJustificationEditorViewModel>();
			container.RegisterType<IChronicServiceJustificationGridViewItemModel, ChronicServiceJustificationGridViewItemModel>();
			container.RegisterType<IChronicServiceJustificationGridViewModel, ChronicServiceJustificationGridViewModel>();
			container.RegisterType<ICommunicationTemplateManagerGridItemViewModel, CommunicationTemplateManagerGridItemViewModel>();
			container.RegisterType<ICommunicationTemplateManagerViewModel, CommunicationTemplateManagerViewModel>();
			container.RegisterType<IGroupPatientListViewItemModel, GroupPatientListViewItemModel>();
			container.RegisterType<IHealthcareProviderSearchViewModel, HealthcareProviderSearchViewModel>();
			container.RegisterType<ILabTestsManagerViewModel, LabTestsManagerViewModel>();
			container.RegisterType<IPaperClaimCardTemplateManagerViewModel, PaperClaimCardTemplateManagerViewModel>();
			container.RegisterType<IPatientAccountsViewModel, PatientAccountsViewModel>();
			container.RegisterType<IPatientAppointmentsViewModel, PatientAppointmentsViewModel>();
			container.RegisterType<IPatientAppointmentsCarePlanNoteGridViewItemModel, PatientAppointmentsCarePlanNoteGridViewItemModel>();
			container.RegisterType<IPatientAppointmentsGridViewItemModel, PatientAppointmentsGridViewItemModel>();
			container.RegisterType<IPatientAutoRefillPreferencesViewModel, PatientAutoRefillPreferencesViewModel>();
			container.RegisterType<IPatientCarePlanMetadataListViewModel, PatientCarePlanMetadataListViewModel>();
			container.RegisterType<IPatientCarePlanNoteAppointmentsViewModel, PatientCarePlanNoteAppointmentsViewModel>();
			container.RegisterType<IPatientCarePlanNoteDetailViewModel, PatientCarePlanNoteDetailViewModel>();
			// The care plan note list and group detail views create their own view model, which the composite must share.
			container.RegisterType<PatientCarePlanNoteGroupDetailViewModel>(new ContainerControlledLifetimeManager());
			// This mapping has no lifetime of its own, so resolving the interface is redirected to
			// the concrete type. That type's container-controlled registration on the line above
			// supplies the single shared instance, so views resolving the class and callers
			// resolving the interface get the same object. Giving the interface its own lifetime
			// manager here would split them into two separate instances.
			container.RegisterType<IPatientCarePlanNoteGroupDetailViewModel, PatientCarePlanNoteGroupDetailViewModel>();
			// Here the shared lifetime is attached to the interface key itself. Every resolve of
			// IPatientCarePlanNoteListViewModel returns one instance, while resolving the
			// PatientCarePlanNoteListViewModel class directly would build a new one that does not
			// share it.
			container.RegisterType<IPatientCarePlanNoteListViewModel, PatientCarePlanNoteListViewModel>(new ContainerControlledLifetimeManager());
			// One composite registers the care plan note's save and cancel on the shared composite commands.
			container.RegisterType<PatientCarePlanNoteCompositeViewModel>(new ContainerControlledLifetimeManager());
			container.RegisterType<IPatientCarePlanNoteTaskItemsViewModel, PatientCarePlanNoteTaskItemsViewModel>();
			container.RegisterType<IPatientClinicalInformationGridViewItemModel, PatientClinicalInformationGridViewItemModel>();
			container.RegisterType<IPatientClinicalInformationGridViewModel, PatientClinicalInformationGridViewModel>();
			container.RegisterType<IPatientClinicalInformationViewModel, PatientClinicalInformationViewModel>();
			container.RegisterType<IPatientClinicalProblemsHistoryGridViewItemModel, PatientClinicalProblemsHistoryGridViewItemModel>();
			container.RegisterType<IPatientClinicalProblemsHistoryViewModel, PatientClinicalProblemsHistoryViewModel>();
			container.RegisterType<IPatientCompliancePackOutputsGridViewItemModel, PatientCompliancePackOutputsGridViewItemModel>();
			container.RegisterType<IPatientCompliancePackOutputsViewModel, PatientCompliancePackOutputsViewModel>();
			container.RegisterType<IPatientConsentEditorViewModel, PatientConsentEditorViewModel>();
			container.RegisterType<IPatientConsentGridViewItemModel, PatientConsentGridViewItemModel>();
			container.RegisterType<IPatientConsentGridViewModel, PatientConsentGridViewModel>();
			container.RegisterType<IPatientConsentScannedImagesBrowserViewModel, PatientConsentScannedImagesBrowserViewModel>();
			container.RegisterType<IPatientConsentViewModel, PatientConsentViewModel>();
			container.RegisterType<IPatientPharmacyLinkEnrollmentEditorViewModel, PatientPharmacyLinkEnrollmentEditorViewModel>();
			container.RegisterType<IPatientDetailCareProviderGridViewItemModel, PatientDetailCareProviderGridViewItemModel>();
			container.RegisterType<IPatientDetailCareProviderViewModel, PatientDetailCareProviderViewModel>();
			container.RegisterType<IPatientDetailClinicalProblemEditorViewModel, PatientDetailClinicalProblemEditorViewModel>();
			container.RegisterType<IPatientDetailCompositeViewModel, PatientDetailCompositeViewModel>();
			container.RegisterType<IPatientDetailCoverageEditorViewModel, PatientDetailCoverageEditorViewModel>();
			container.RegisterType<IPatientDetailCoverageGridViewItemModel, PatientDetailCoverageGridViewItemModel>();
			container.RegisterType<IPatientDetailCoverageViewModel, PatientDetailCoverageViewModel>();
			container.RegisterType<IPatientDetailDemographicViewModel, PatientDetailDemographicViewModel>();
			container.RegisterType<IPatientDetailDifferenceItemViewModel, PatientDetailDifferenceItemViewModel>();
			container.RegisterType<IPatientDetailGroupEditorViewModel, PatientDetailGroupEditorViewModel>();
			container.RegisterType<IPatientDetailGroupGridViewItemModel, PatientDetailGroupGridViewItemModel>();
			container.RegisterType<IPatientDetailGroupViewModel, PatientDetailGroupViewModel>();
			container.RegisterType<IPatientDetailObservationEditorViewModel, PatientDetailObservationEditorViewModel>();
			container.RegisterType<IPatientDetailObservationGridViewItemModel, PatientDetailObservationGridViewItemModel>();
			container.RegisterType<IPatientDetailObservationViewModel, PatientDetailObservationViewModel>();
			container.RegisterType<IPatientDetailPatientPortalViewModel, PatientDetailPatientPortalViewModel>();
			container.RegisterType<IPatientDetailProfessionalServiceGridViewItemModel, PatientDetailProfessionalServiceGridViewItemModel>();
			container.RegisterType<IPatientDetailProfessionalsServicesEditorViewModel, PatientDetailProfessionalsServicesEditorViewModel>();
			container.RegisterType<IPatientDetailProfessionalsServicesViewModel, PatientDetailProfessionalsServicesViewModel>();
			container.RegisterType<IPatientDiscountViewModel, PatientDiscountViewModel>();
			container.RegisterType<IPatientDispensingOptionGridViewModel, PatientDispensingOptionGridViewModel>();
			container.RegisterType<IPatientDocumentsViewModel, PatientDocumentsViewModel>();
			container.RegisterType<IPatientIncidentEditorViewModel, PatientIncidentEditorViewModel>();
			container.RegisterType<IPatientIncidentViewModel, PatientIncidentViewModel>();
			container.RegisterType<IPatientIncidentsGridViewItemModel, PatientIncidentsGridViewItemModel>();
			container.RegisterType<IPatientLabTestDSQViewModel, PatientLabTestDSQViewModel>();
			container.RegisterType<IPatientLabTestDetailViewModel, PatientLabTestDetailViewModel>();
			container.RegisterType<IPatientLabTestEditorViewModel, PatientLabTestEditorViewModel>();
			container.RegisterType<IPatientLabTestEditorRangeListViewItemModel, PatientLabTestEditorRangeListViewItemModel>();
			container.RegisterType<IPatientLabTestListViewModel, PatientLabTestListViewModel>();
			container.RegisterType<IPatientLabTestResultGridItemViewModel, PatientLabTestResultGridItemViewModel>();
			container.RegisterType<IPatientLabTestResultScannedImagesBrowserViewModel, PatientLabTestResultScannedImagesBrowserViewModel>();
			container.RegisterType<IPatientMedicalConditionEditorViewModel, PatientMedicalConditionEditorViewModel>();
			container.RegisterType<IPatientMedicalConditionHistoryGridViewItemModel, PatientMedicalConditionHistoryGridViewItemModel>();
			container.RegisterType<IPatientMedicalConditionHistoryViewModel, PatientMedicalConditionHistoryViewModel>();
			container.RegisterType<IPatientMedicalConditionsGridViewItemModel, PatientMedicalConditionsGridViewItemModel>();
			container.RegisterType<IPatientMedicalConditionsGridViewModel, PatientMedicalConditionsGridViewModel>();
			container.RegisterType<IPatientMergeParametersViewModel, PatientMergeParametersViewModel>();
			container.RegisterType<IPatientPaymentCardGridViewItemModel, PatientPaymentCardGridViewItemModel>();
			container.RegisterType<IPatientPaymentCardsViewModel, PatientPaymentCardsViewModel>();
			container.RegisterType<IPatientPaymentOptionsViewModel, PatientPaymentOptionsViewModel>();
			container.RegisterType<IPatientPersonalizationViewModel, PatientPersonalizationViewModel>();
			container.RegisterType<IPatientPortalHistoryGridViewItemModel, PatientPortalHistoryGridViewItemModel>();
			container.RegisterType<IPatientProfileSimulatorClinicalProblemEditorViewModel, PatientProfileSimulatorClinicalProblemEditorViewModel>();
			container.RegisterType<IPatientProfileSimulatorMedicalConditionEditorViewModel, PatientProfileSimulatorMedicalConditionEditorViewModel>();
			container.RegisterType<IPatientScannedImagesBrowserViewModel, PatientScannedImagesBrowserViewModel>();
			// The DIS patient search uses one separate interface per province for Alberta,
			// Newfoundland and Labrador and Quebec. The sync view models further down share one
			// interface per page and add province types through interceptor registrations instead.
			container.RegisterType<IPatientSearchDisViewModelAB, PatientSearchDisViewModelAB>();
			container.RegisterType<IPatientSearchDisViewModelNL, PatientSearchDisViewModelNL>();
			container.RegisterType<IPatientSearchDisViewModelQC, PatientSearchDisViewModelQC>();
			container.RegisterType<IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel, PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel>();
			container.RegisterType<IPatientSearchLinkedPharmaciesViewModel, PatientSearchLinkedPharmaciesViewModel>();
			container.RegisterType<IPatientSyncCompositeViewModel, PatientSyncDisCompositeViewModel>();
			// Seven default sync page mappings, made without any province: clinical information,
			// demographic, notes, observation, prescriptions, professional services and
			// vaccination.
			container.RegisterType<IPatientSyncDisClinicalInformationViewModel, PatientSyncDisClinicalInformationViewModel>();
			container.RegisterType<IPatientSyncDisDemographicViewModel, PatientSyncDisDemographicViewModel>();
			container.RegisterType<IPatientSyncDisNotesViewModel, PatientSyncDisNotesViewModel>();
			container.RegisterType<IPatientSyncDisObservationViewModel, PatientSyncDisObservationViewModel>();
			container.RegisterType<IPatientSyncDisPrescriptionsViewModel, PatientSyncDisPrescriptionsViewModel>();
			container.RegisterType<IPatientSyncDisProfessionalServicesViewModel, PatientSyncDisProfessionalServicesViewModel>();
			container.RegisterType<IPatientSyncDisVaccinationViewModel, PatientSyncDisVaccinationViewModel>();
			// The DIS sync pages of Alberta, Quebec and Newfoundland take their province's view models.
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisClinicalInformationViewModel, PatientSyncDisClinicalInformationViewModelAB>(EnumCanadaProvince.Alberta);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisDemographicViewModel, PatientSyncDisDemographicViewModelAB>(EnumCanadaProvince.Alberta);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisNotesViewModel, PatientSyncDisNotesViewModelAB>(EnumCanadaProvince.Alberta);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisPrescriptionsViewModel, PatientSyncDisPrescriptionsViewModelAB>(EnumCanadaProvince.Alberta);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisProfessionalServicesViewModel, PatientSyncDisProfessionalServicesViewModelAB>(EnumCanadaProvince.Alberta);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisDemographicViewModel, PatientSyncDisDemographicViewModelQC>(EnumCanadaProvince.Quebec);
			container.RegisterWithVirtualMethodInterceptor<IPatientSyncDisClinicalInformationViewModel, PatientSyncDisClinicalInformationViewModelNL>(EnumCanadaProvince.NewfoundlandAndLabrador);
			container.RegisterType<IPatientTaskItemEditorViewModel, PatientTaskItemEditorViewModel>();
			container.RegisterType<IPatientTaskItemsViewModel, PatientTaskItemsViewModel>();
			container.RegisterType<IPatientTorsaTroEnrollmentEditorViewModel, PatientTorsaTroEnrollmentEditorViewModel>();
			container.RegisterType<IPatientVaccinationAppointmentsViewModel, PatientVaccinationAppointmentsViewModel>();
			container.RegisterType<IPatientVaccinationEditorPopupViewModel, PatientVaccinationEditorPopupViewModel>();
			container.RegisterType<IPatientVaccinationGridViewItemModel, PatientVaccinationGridViewItemModel>();
			container.RegisterType<IPatientVaccinationViewModel, PatientVaccinationViewModel>();
			container.RegisterType<IPatientVaccinationEditorViewModel, PatientVaccinationEditorViewModel>();
			container.RegisterType<IPatientWorkOrderDetailViewModel, PatientWorkOrderDetailViewModel>();
			container.RegisterType<IPatientWorkOrderListViewModel, PatientWorkOrderListViewModel>();
			container.RegisterType<IPendingVaccinationsViewModel, PendingVaccinationsViewModel>();
			container.RegisterType<IPillboxJustificationEditorViewModel, PillboxJustificationEditorViewModel>();
			container.RegisterType<IPillboxJustificationGridViewItemModel, PillboxJustificationGridViewItemModel>();
			container.RegisterType<IPillboxJustificationGridViewModel, PillboxJustificationGridViewModel>();
			container.RegisterType<IReactionSearchViewModel, ReactionSearchViewModel>();
			container.RegisterType<IRecentPatientHistoryViewModel, RecentPatientHistoryViewModel>();
			container.RegisterType<IShellLabTestViewModel, ShellLabTestViewModel>();
			container.RegisterType<ShellPatientDetailViewModel>(new ContainerControlledLifetimeManager());
			// As with the care plan note group detail, this mapping carries no lifetime and
			// resolves through the singleton class registration on the line above. The interface
			// and the class therefore share one ShellPatientDetailViewModel.
			container.RegisterType<IShellPatientDetailViewModel, ShellPatientDetailViewModel>();
			container.RegisterType<ISimilarPatientViewModel, SimilarPatientViewModel>();
			container.RegisterType<IUpdateFamilyCoverageItemRowViewModel, UpdateFamilyCoverageItemRowViewModel>();
			container.RegisterType<IUpdateFamilyCoverageItemViewModel, UpdateFamilyCoverageItemViewModel>();
			container.RegisterType<IVaccinationBoostersViewModel, VaccinationBoostersViewModel>();
		}

		/// <summary>
		/// Needs the mappings from RegisterViewModels, because the region views, ConfigureView and
		/// InitializeCache resolve types mapped there. The per-province lists given to
		/// RegisterViewWithViewFactory split as follows. DIS search has its own views for Quebec,
		/// Alberta and Newfoundland and Labrador, and the generic view elsewhere. Observations have
		/// no entry for Alberta or Quebec. Sync clinical information uses the Alberta view, an
		/// EmptyView for Quebec and the generic view elsewhere. Sync observation and vaccination
		/// use EmptyView for Alberta and Quebec. Sync prescriptions has a real view only for
		/// Alberta.
		/// </summary>
		public override void Configure(IRegionManager regionManager, IUnityContainer container)
		{
			// A type bound with RegisterViewWithRegion is created by Prism when a region of that
			// name appears, not here. Several types are bound to more than one region and are
			// resolved separately for each. Examples are PatientDetailDemographicView in three
			// regions, EventsHistoryView in three, and PatientAppointmentsView and
			// PatientTaskItemsView in both patient detail and care plan note regions.
			// CommonRibbonRight receives two button bars. The PatientSearchDisSearchRegion entry
			// uses a lambda that asks the view factory for the PatientDisSearch view type only
			// when the region builds its view.
			regionManager
				// Patient Detail View
				.RegisterViewWithRegion<ShellPatientDetailView>("ShellPatientDetailRegion")

				// Header
				.RegisterViewWithRegion<ShellPatientHeaderDetailView>("ShellPatientHeaderDetailRegion")

				// Save / Cancel Button Bars
				.RegisterViewWithRegion<PatientSaveCancelButtonBarView>("CommonRibbonRight")
				.RegisterViewWithRegion<PatientCarePlanNoteSaveCancelButtonBarView>("CommonRibbonRight")

				// Demographic
				.RegisterViewWithRegion<PatientDetailDemographicView>("PatientDetailRegionDemographic")

				// Clinical Information
				.RegisterViewWithRegion<PatientClinicalInformationView>("PatientDetailRightRegionClinicalInformation")

				// Scanned Images Browser
				.RegisterViewWithRegion<PatientScannedImagesBrowserView>("PatientDetailRegionScannedImageBrowser")

				// Coverage
				.RegisterViewWithRegion<PatientDetailCoverageView>("PatientDetailRightRegionCoverage")

				// Consent
				.RegisterViewWithRegion<PatientConsentView>("PatientDetailRightRegionConsent")

				// Pregnancy
				.RegisterViewWithRegion<PregnancyEditorView>("PregnancyRegion")

				// Professional Services
				.RegisterViewWithRegion<PatientDetailProfessionalsServicesView>("PatientDetailRightRegionProfessional")

				// Disclosure Message Detail
				.RegisterViewWithRegion<PatientDetailDemographicView>("PatientSearchDetailDisRegion")

				// Merge Patient Parameters
				.RegisterViewWithRegion<PatientMergeParametersView>("MergePatientParametersRegion")

				// Unmerge Patient Parameters
				.RegisterViewWithRegion<PatientUnmergeParametersView>("UnmergePatientParametersRegion")

				// Merge Patient Demographics View
				.RegisterViewWithRegion<PatientMergeDemographicView>("PatientDemographicMergePreviewRegion")
				.RegisterViewWithRegion<PatientMergeInsuranceCoverageView>("PatientInsuranceCoverageMergePreviewRegion")
				.RegisterViewWithRegion<PatientMergeClinicalInformationView>("PatientClinicalInfoMergePreviewRegion")
				.RegisterViewWithRegion<PatientMergeClinicalNotesView>("PatientClinicalNotesMergePreviewRegion")
				.RegisterViewWithRegion<PatientMergePrescriptionsInformationView>("PatientPrescriptionsInfoMergePreviewRegion")
				.RegisterViewWithRegion<PatientMergeClinicalServicesInformationView>("PatientClinicalServicesInfoMergePreviewRegion")

				// Profile Simulator "Add Clinical Problem" Modal
				.RegisterViewWithRegion<PatientProfileSimulatorClinicalProblemEditorView>("ProfileSimulatorAddClinicalProblemRegion")

				// Profile Simulator "Add Medical Condition" Modal
				.RegisterViewWithRegion<PatientProfileSimulatorClinicalProblemEditorView>("ProfileSimulatorAddMedicalConditionRegion")

				// Dispensing Options, Justifications and Authorizations
				.RegisterViewWithRegion<DispensingOptionPatientGridView>("PatientDispensingOptions")
				.RegisterViewWithRegion<PillboxJustificationGridView>("PatientPillBoxJustification")
				.RegisterViewWithRegion<ChronicServiceJustificationGridView>("PatientChronicServiceJustification")
				.RegisterViewWithRegion<AuthorizationGridView>("PatientAuthorizations")

				// Discount, Accounts and Payment
				.RegisterViewWithRegion<PatientDiscountView>("PatientDiscount")
				.RegisterViewWithRegion<PatientAccountsView>("PatientAccounts")
				.RegisterViewWithRegion<PatientPaymentCardsView>("PatientPaymentCards")
				.RegisterViewWithRegion<PatientAutoRefillPreferencesView>("PatientAutoRefillPreferences")

				// Group, Care Provider and Personalization
				.RegisterViewWithRegion<PatientDetailGroupView>("PatientDetailRightRegionGroup")
				.RegisterViewWithRegion<PatientDetailCareProviderView>("PatientDetailRightRegionCareProvider")
				.RegisterViewWithRegion<PatientPersonalizationView>("PatientDetailRightRegionPersonalization")
				.RegisterViewWithRegion<GroupPatientListView>("GroupPatientListRegion")
				.RegisterViewWithRegion<PatientCompliancePackOutputsView>("PatientDetailRightRegionCompliancePackOutputs")

				// Appointments
				.RegisterViewWithRegion<PatientAppointmentsView>("PatientDetailRightRegionAppointments")
				.RegisterViewWithRegion<PatientAppointmentsView>("PatientCarePlanNoteAppointmentsRegion")

				// Task Items
				.RegisterViewWithRegion<PatientTaskItemsView>("PatientDetailRightRegionTaskItems")
				.RegisterViewWithRegion<PatientTaskItemsView>("PatientCarePlanNoteFollowUpRegion")

				// Patient Search in Direct View
				.RegisterViewWithViewFactory(container, new[]
				{
					ViewProperties.CreateInstance<PatientSearchDisViewQC>(ViewportViews.PatientDisSearch, EnumCanadaProvince.Quebec, "PatientSearchDisRegion"),
					ViewProperties.CreateInstance<PatientSearchDisViewAB>(ViewportViews.PatientDisSearch, EnumCanadaProvince.Alberta, "PatientSearchDisRegion"),
					ViewProperties.CreateInstance<Views.NL.PatientSearchDisViewNL>(ViewportViews.PatientDisSearch, EnumCanadaProvince.NewfoundlandAndLabrador, "PatientSearchDisRegion")
				}
				.Union(ViewProperties.CreateInstance<PatientSearchDisView>(ViewportViews.PatientDisSearch,
					IncludeAllProvincesExcept(EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec, EnumCanadaProvince.NewfoundlandAndLabrador), "PatientSearchDisRegion"))
				.ToArray())
				// The search screen's own DIS popup shows the same province view
				.RegisterViewWithRegion("PatientSearchDisSearchRegion", () => container.Resolve(container.Resolve<IViewFactory>().GetViewProperties(ViewportViews.PatientDisSearch).ViewType))

				// Observations
				.RegisterViewWithViewFactory(container, ViewProperties.CreateInstance<PatientDetailObservationsView>(ViewportViews.PatientObservation,
					IncludeAllProvincesExcept(EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec), "PatientDetailRightRegionObservation"))

				// Events History
				.RegisterViewWithRegion<EventsHistoryView>("PatientDetailRightRegionEventsHistory")
				.RegisterViewWithRegion<RecentPatientHistoryView>("ShellPatientHistoryRegion")

				// Family Coverage
				.RegisterViewWithRegion<UpdateFamilyCoverageView>("UpdateFamilyCoverageRegion")

				// Linked Pharmacies
				.RegisterViewWithRegion<PatientSearchLinkedPharmaciesView>("PatientSearchInLinkedPharmaciesRegion")
				.RegisterViewWithRegion<PatientDetailDemographicView>("PatientSearchLinkedPharmaciesPatientDetailRegion")

				// Similar Patient View
				.RegisterViewWithRegion<SimilarPatientView>("SimilarPatientRegion")

				// Patient Sync Demographics View
				.RegisterViewWithRegion<PatientSyncCompositeView>("PatientSyncCompositeRegion")
				.RegisterViewWithRegion<PatientSyncDisDemographicView>("PatientSyncDisDemographicRegion")
				.RegisterViewWithViewFactory(container, new[]
					{
						ViewProperties.CreateInstance<PatientSyncDisClinicalInformationViewAB>(ViewportViews.PatientSyncDisClinicalInformation, EnumCanadaProvince.Alberta, "PatientSyncDisClinicalInformationRegion")
					}
					.Union(ViewProperties.CreateInstance<PatientSyncDisClinicalInformationView>(ViewportViews.PatientSyncDisClinicalInformation,
						IncludeAllProvincesExcept(EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec), "PatientSyncDisClinicalInformationRegion"))
					.Union(new[]
					{
						ViewProperties.CreateInstance<EmptyView>(ViewportViews.PatientSyncDisClinicalInformation, EnumCanadaProvince.Quebec, "PatientSyncDisClinicalInformationRegion")
					})
					.ToArray())

				// Patient Sync Disclosure Message Detail
				.RegisterViewWithRegion<PatientSyncDisProfessionalServicesView>("PatientSyncDisProfessionalServicesRegion")
				.RegisterViewWithRegion<PatientSyncDisNotesView>("PatientSyncDisNotesRegion")
				.RegisterViewWithViewFactory(container, ViewProperties.CreateInstance<PatientSyncDisObservationView>(ViewportViews.PatientSyncDisObservation,
						IncludeAllProvincesExcept(EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec), "PatientSyncDisObservationRegion")
					.Union(ViewProperties.CreateInstance<EmptyView>(ViewportViews.PatientSyncDisObservation,
						new[] { EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec }, "PatientSyncDisObservationRegion"))
					.ToArray())
				.RegisterViewWithViewFactory(container, ViewProperties.CreateInstance<PatientSyncDisVaccinationView>(ViewportViews.PatientSyncDisVaccination,
						IncludeAllProvincesExcept(EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec), "PatientSyncDisVaccinationRegion")
					.Union(ViewProperties.CreateInstance<EmptyView>(ViewportViews.PatientSyncDisVaccination,
						new[] { EnumCanadaProvince.Alberta, EnumCanadaProvince.Quebec }, "PatientSyncDisVaccinationRegion"))
					.ToArray())
				.RegisterViewWithViewFactory(container, new[]
					{
						ViewProperties.CreateInstance<PatientSyncDisPrescriptionsView>(ViewportViews.PatientSyncDisPrescriptions, EnumCanadaProvince.Alberta, "PatientSyncDisPrescriptionsRegion")
					}
					.Union(ViewProperties.CreateInstance<EmptyView>(ViewportViews.PatientSyncDisPrescriptions,
						IncludeAllProvincesExcept(EnumCanadaProvince.Alberta), "PatientSyncDisPrescriptionsRegion"))
					.ToArray())
				.RegisterViewWithRegion<ConfirmDoCompleteDurAnalysisWithIncompleteEhrView>("MessagesConfirmDoCompleteDurAnalysisWithIncompleteEhrRegion")

				// Patient Detail Incidents Information
				.RegisterViewWithRegion<PatientIncidentView>("PatientDetailRightRegionIncidents")

				// Patient Documents View
				.RegisterViewWithRegion<PatientDocumentsView>("PatientDetailRightRegionDocuments")

				// Lab Test
				.RegisterViewWithRegion<ShellLabTestView>("ShellLabTestRegion")
				.RegisterViewWithRegion<PatientLabTestListView>("PatientLabTestListRegion")
				.RegisterViewWithRegion<PatientLabTestDSQView>("PatientLabTestDSQRegion")
				.RegisterViewWithRegion<PatientLabTestDetailView>("PatientLabTestDetailRegion")
				.RegisterViewWithRegion<PatientLabTestEditorView>("PatientLabTestRegion")
				.RegisterViewWithRegion<PatientLabReferenceRangeEditorView>("PatientLabReferenceRangeRegion")
				.RegisterViewWithRegion<PrintLabResultsParametersView>("PrintLabResultsParametersRegion")

				// Patient Detail Vaccination Information
				.RegisterViewWithRegion<PatientVaccinationView>("PatientDetailRightRegionVaccination")

				// Patient Care Plan Note
				.RegisterViewWithRegion<ShellCarePlanNoteView>("ShellCarePlanNoteRegion")
				.RegisterViewWithRegion<PatientCarePlanNoteListView>("PatientCarePlanNoteListRegion")
				.RegisterViewWithRegion<PatientCarePlanNoteDetailView>("PatientCarePlanNoteDetailRegion")
				.RegisterViewWithRegion<PatientCarePlanNoteGroupDetailView>("PatientCarePlanNoteGroupDetailRegion")
				.RegisterViewWithRegion<PatientCarePlanEditorView>("PatientCarePlanEditorRegion")
				.RegisterViewWithRegion<PrintCarePlanParametersView>("PrintCarePlanRegion")
				.RegisterViewWithRegion<CarePlanNoteConfirmDeleteView>("PatientCarePlanNoteConfirmDeleteRegion")
				.RegisterViewWithRegion<EventsHistoryView>("PatientCarePlanNoteEventsHistoryRegion")
				.RegisterViewWithRegion<EventsHistoryView>("PatientWorkOrderEventsHistoryRegion")
				.RegisterViewWithRegion<PatientCarePlanMetadataListView>("PatientCarePlanMetadataListRegion")
				.RegisterViewWithRegion<CarePlanTemplateManagerView>("CarePlanTemplateManagerRegion")

				//Task Letter View
				.RegisterViewWithRegion<PatientTaskItemEditorView>("TaskItemEditorRegion")
				.RegisterViewWithRegion<RecurringTaskItemQuestionView>("RecurringTaskItemQuestionRegion")
				.RegisterViewWithRegion<SearchReceiptView>("SearchReceiptRegion")
				.RegisterViewWithRegion<PatientIncidentEditorView>("IncidentEditorRegion")

				//Notification Send View
				.RegisterViewWithRegion<NotificationSendView>("NotificationSendRegion")

				//Virtual Visit Patient Invitation Confirmation View
				.RegisterViewWithRegion<VirtualVisitPatientInvitationConfirmationView>("VirtualVisitPatientInvitationConfirmationRegion")

				// Vaccination Form Print Parameters View
				.RegisterViewWithRegion<PrintVaccinationFormParametersView>("PrintVaccinationFormRegion")

				// Vaccination Form
				.RegisterViewWithRegion<EditableVaccinationFormView>("EditableVaccinationFormRegion")

				// Add Vaccine Modal
				.RegisterViewWithRegion<PatientVaccinationEditorViewPopup>("AddVaccineRegion")

				// Global Task Items
				.RegisterViewWithRegion<PendingUpdatePatientTasksView>("PendingUpdatePatientTasksRegion")

				// Patient Portal Login History
				.RegisterViewWithRegion<PatientDetailPatientPortalView>("PatientDetailRightRegionPortalHistory")

				// Patient Work Order
				.RegisterViewWithRegion<ShellWorkOrderView>("ShellWorkOrderRegion")
				.RegisterViewWithRegion<PatientWorkOrderListView>("PatientWorkOrderListRegion")
				.RegisterViewWithRegion<PatientWorkOrderDetailView>("PatientWorkOrderDetailRegion")

				// Lab Test
				.RegisterViewWithRegion<PatientLabTestDSQDetailView>("PatientLabTestDSQDetailRegion")

				// Paper Claim Card
				.RegisterViewWithRegion<PaperClaimCardTemplateManagerView>("PaperClaimCardTemplateManagerRegion")

				// PreAuthorized Refill List View
				.RegisterViewWithRegion<PreAuthorizedRefillListView>("PreAuthorizedRefillListRegion")

				// Patient Pharmacy Link New Code
				.RegisterViewWithRegion<PatientPharmacyLinkNewCodeView>("PatientPharmacyLinkNewCodeRegion")

				// Print Custom Label
				.RegisterViewWithRegion<PrintCustomLabelView>("PrintCustomLabelRegion")

				// Communication Template
				.RegisterViewWithRegion<CommunicationTemplateManagerView>("CommunicationTemplateManagerRegion")
				.RegisterViewWithRegion<CommunicationTemplateEditorView>("CommunicationTemplateEditorRegion")

				/*
				 * Compliance Pack
				 */
				// AskConsent
				.RegisterViewWithRegion<AskConsentView>("AskConsentRegion")

				// Compliance Pack
				.RegisterViewWithRegion<ShellCompliancePackView>("ShellCompliancePackRegion")
				.RegisterViewWithRegion<SignPatientCompliancePackChangesView>("SignPatientCompliancePackChangesRegion")
				.RegisterViewWithRegion<PatientCompliancePackChangeDiffView>("PatientCompliancePackChangeDiffRegion")
				.RegisterViewWithRegion<PatientCompliancePackNoteEditorView>("PatientCompliancePackNoteEditorRegion")
				.RegisterViewWithRegion<CustomizePatientCompliancePackView>("CustomizePatientCompliancePackRegion")
				.RegisterViewWithRegion<PrintPatientCompliancePackView>("PrintPatientCompliancePackRegion")
				.RegisterViewWithRegion<PrintPatientCompliancePackPreparationView>("PrintPatientCompliancePackPreparationRegion")
				.RegisterViewWithRegion<ViewPatientDocumentInformationView>("ViewPatientDocumentInformationViewRegion");

			// The three follow-up steps run once, after all region bindings. The viewport views
			// come first, then the two controller initializers, then the event subscriptions,
			// whose handlers stay attached after this method returns.
			ConfigureView(container);
			InitializeCache(container);
			// Only from here on are the external-provider request events answered by this module;
			// a request published before this call finds no handler from it.
			SubscribeExternalProviders(container);

		}

		/// <summary>
		/// Resolves two transient controllers and calls one initializer on each: insurance on the
		/// shell patient header controller, and the creatinine clearance formula on the clinical
		/// information controller. Both instances are locals and are dropped when the method
		/// returns. Within this class it is called only from the region-manager Configure.
		/// </summary>
		private static void InitializeCache(IUnityContainer container)
		{
			var shellPatientHeaderController = container.Resolve<IShellPatientHeaderController>();
			shellPatientHeaderController.InitializeInsurance();
			var patientClinicalInformationController = container.Resolve<IPatientClinicalInformationController>();
			patientClinicalInformationController.InitializeCreatinineClearanceFormula();
		}

		/// <summary>
		/// The external providers of the linked-pharmacy service answer those who ask for them (the Rx ribbon, the
		/// patient consent, the services status), once per request and with no screen open: subscribed once, here,
		/// and held strongly (the module itself is not kept), over one controller resolved at start. The external
		/// provider configurations (the patient consent's always-apply) are answered the same way.
		/// </summary>
		private static void SubscribeExternalProviders(IUnityContainer container)
		{
			// The event manager and both controllers are resolved once, outside the handlers, and
			// captured by them. Every later request is therefore served by these same instances,
			// not by freshly resolved transient ones.
			var eventManager = container.Resolve<IEventManager>();
			var linkedPharmaciesController = container.Resolve<IPatientSearchLinkedPharmaciesController>();
			// Both request events get the same response. The event argument is ignored and a fresh
			// read of the external providers starts, so two requests produce two reads and two
			// LoadExternalProviderListEvent publications.
			eventManager.Subscribe<GetExternalProviderListEvent>(e => PublishExternalProviders(eventManager, linkedPharmaciesController), true);
			eventManager.Subscribe<ReadAllExternalProviderEvent>(e => PublishExternalProviders(eventManager, linkedPharmaciesController), true);
			var patientController = container.Resolve<IPatientController>();
			// A configuration request triggers ReadAllExternalProviderConfiguration, and its
			// callback result goes unchanged into a new LoadExternalProviderConfigurationListEvent
			// with a fresh GUID. Unlike the provider list, there is no null check and no failure
			// flag, so a null result is published as a null configuration list.
			eventManager.Subscribe<GetExternalProviderConfigurationListEvent>(e => patientController.ReadAllExternalProviderConfiguration(
				r => eventManager.Publish(new LoadExternalProviderConfigurationListEvent { UniqueId = System.Guid.NewGuid(), ExternalProviderConfigurations = r })), true);
		}

		/// <summary>
		/// The external providers read from the linked-pharmacy service are sent as one LoadExternalProviderListEvent; a
		/// failure, which the controller turns into a null result, as ExceptionOccured.
		/// </summary>
		private static void PublishExternalProviders(IEventManager eventManager, IPatientSearchLinkedPharmaciesController controller)
		{
			// GetExternalProviders reports through its callback, and the event fields are derived
			// from r. With a result, ExceptionOccured is false, ExternalProviders is copied, and
			// USSThirdPartyConfigurationNotFound is true only when the result's flag is true. With
			// null, ExceptionOccured is true, ExternalProviders is null and the flag is false,
			// because the lifted comparison of a null bool? with true gives false. Every
			// publication carries a new GUID as UniqueId.
			controller.GetExternalProviders(
				r => eventManager.Publish(new LoadExternalProviderListEvent { UniqueId = System.Guid.NewGuid(), ExceptionOccured = r == null, ExternalProviders = r?.ExternalProviders, USSThirdPartyConfigurationNotFound = r?.USSThirdPartyConfigurationNotFound == true }));
		}

		/// <summary>
		/// Builds the province set for the generic, province-wide registrations. The caller's
		/// provinces are followed by None, so None is always passed for exclusion. For example,
		/// IncludeAllProvincesExcept(Alberta, Quebec) hands [Alberta, Quebec, None] to
		/// GetValuesExcept. With no arguments the array passed is just [None].
		/// </summary>
		private static System.Collections.Generic.IEnumerable<EnumCanadaProvince> IncludeAllProvincesExcept(params EnumCanadaProvince[] excludedProvinces)
		{
			// Concat keeps the caller's order and any repeated provinces before appending None,
			// and ToArray materializes that list before the helper sees it.
			return EnumHelper<EnumCanadaProvince>.GetValuesExcept((excludedProvinces.Concat(new[] { EnumCanadaProvince.None })).ToArray());
		}

		/// <summary>
		/// Decides whether the patient detail composite view handles the active workflow. A null
		/// workflow gives false; only the six patient workflow types (those the screen's proxies run) give true.
		/// </summary>
		public bool IsPatientWorkflow(IWorkflowDataContext activeWorkflow)
		{
			if (activeWorkflow == null)
			{
				return false;
			}

			// Any other workflow type, including a new patient-related one, falls to default.
			// ConfigureView assigns this method as the patient detail composite's
			// IsProcessThisWorkflow, so that predicate returns false for any type missing from
			// these cases.
			switch (activeWorkflow.WorkflowType)
			{
				case WorkflowType.ConsultPatient:
				case WorkflowType.CreatePatient:
				case WorkflowType.UpdatePatient:
				case WorkflowType.MergePatient:
				case WorkflowType.UnMergePatient:
				case WorkflowType.DeletePatient:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Decides whether the care plan note composite view handles the active workflow. A null
		/// workflow gives false; only the care plan note creation and update give true.
		/// </summary>
		public bool IsCarePlanNoteWorkflow(IWorkflowDataContext activeWorkflow)
		{
			if (activeWorkflow == null)
			{
				return false;
			}

			// Assigned in ConfigureView as the care plan note composite's IsProcessThisWorkflow.
			// None of the patient workflow types listed in IsPatientWorkflow is among these cases,
			// so they all return false here.
			switch (activeWorkflow.WorkflowType)
			{
				case WorkflowType.CreateCarePlanNote:
				case WorkflowType.UpdateCarePlanNote:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Registers nine full viewport views, all for province None and region
		/// ShellViewportRegion, plus one modal view. Only the patient detail and care plan note
		/// composites get an IsProcessThisWorkflow predicate, and only the patient detail composite
		/// names a ModelViewType. The method is public, yet within this class its only call is from
		/// the region-manager Configure.
		/// </summary>
		public void ConfigureView(IUnityContainer container)
		{
			// The factory is resolved from the container rather than passed in, so IViewFactory
			// must already be registered when this runs.
			IViewFactory viewFactory = container.Resolve<IViewFactory>();

			#region viewFactory.RegisterView

			var viewPropertyShellPatientDetail = ViewProperties.CreateInstance<PatientDetailCompositeView>(ViewportViews.PatientRead, EnumCanadaProvince.None, "ShellViewportRegion");
			// The method group becomes a delegate bound to this PatientModule instance, so the
			// view properties keep a reference to this module object for as long as the factory
			// holds them.
			viewPropertyShellPatientDetail.IsProcessThisWorkflow = IsPatientWorkflow;
			viewPropertyShellPatientDetail.HasFooter = true;
			viewPropertyShellPatientDetail.ModelViewType = typeof(IPatientDetailCompositeViewModel);
			// The Patient button command context goes with this view. Each composite below gets
			// its own context value, while the task items view and the lab tests manager set none.
			viewPropertyShellPatientDetail.ViewContext = ButtonCommandContext.Patient;
			viewFactory.RegisterView(true, viewPropertyShellPatientDetail);

			var viewPropertyShellPatientSearch = ViewProperties.CreateInstance<PatientSearchView>(ViewportViews.PatientSearch, EnumCanadaProvince.None, "ShellViewportRegion");
			// The patient search view has a footer and the PatientSearch context but no workflow
			// predicate.
			viewPropertyShellPatientSearch.HasFooter = true;
			viewPropertyShellPatientSearch.ViewContext = ButtonCommandContext.PatientSearch;
			viewFactory.RegisterView(true, viewPropertyShellPatientSearch);

			// The pre-authorized refills view is registered as a modal view with no region. On the
			// next line its class becomes a container singleton, so every Resolve of
			// PatientPreAuthorizedRefillsView returns the same view object.
			var viewPropertyPatientPreAuthorizedRefills = ModalViewProperties.CreateInstance<PatientPreAuthorizedRefillsView>(ViewportViews.PreAuthorizedRefillsPatient, EnumCanadaProvince.None);
			viewFactory.RegisterModalView(viewPropertyPatientPreAuthorizedRefills);
			container.RegisterType<PatientPreAuthorizedRefillsView>(new ContainerControlledLifetimeManager());

			var viewPropertyPatientTaskItems = ViewProperties.CreateInstance<GlobalTaskItemsView>(ViewportViews.TaskItems, EnumCanadaProvince.None, "ShellViewportRegion");
			// Footer is turned off explicitly here, unlike the composites, which all set HasFooter
			// to true; the lab tests manager below leaves HasFooter unset.
			viewPropertyPatientTaskItems.HasFooter = false;
			viewFactory.RegisterView(true, viewPropertyPatientTaskItems);

			var viewPropertyInviteMyPatient = ViewProperties.CreateInstance<PatientLabTestCompositeView>(ViewportViews.LabTests, EnumCanadaProvince.None, "ShellViewportRegion");
			viewPropertyInviteMyPatient.HasFooter = true;
			viewPropertyInviteMyPatient.ViewContext = ButtonCommandContext.LabTests;
			viewFactory.RegisterView(true, viewPropertyInviteMyPatient);

			var viewPropertyLabTestsManager = ViewProperties.CreateInstance<LabTestsManagerView>(ViewportViews.LabTestsManager, EnumCanadaProvince.None, "ShellViewportRegion");
			// InitializeView receives the created view and its viewport parameters.
			// InitializeLabTestsManagerBrowserView uses them to hand a web address and a close
			// action to the browser view model behind the view.
			viewPropertyLabTestsManager.InitializeView = InitializeLabTestsManagerBrowserView;
			viewPropertyLabTestsManager.WindowExtraStyles = ViewProperties.EnumWindowExtraStyle.Popup;
			viewFactory.RegisterView(true, viewPropertyLabTestsManager);

			var viewPropertyCarePlanNoteComposite = ViewProperties.CreateInstance<PatientCarePlanNoteCompositeView>(ViewportViews.CarePlanNote, EnumCanadaProvince.None, "ShellViewportRegion");
			// The care plan note composite is selected through IsCarePlanNoteWorkflow, which is
			// bound to this instance like the patient predicate.
			viewPropertyCarePlanNoteComposite.IsProcessThisWorkflow = IsCarePlanNoteWorkflow;
			viewPropertyCarePlanNoteComposite.HasFooter = true;
			viewPropertyCarePlanNoteComposite.ViewContext = ButtonCommandContext.CarePlanNote;
			viewFactory.RegisterView(true, viewPropertyCarePlanNoteComposite);

			//Global Vaccination Composite
			var viewPropertyGlobalVaccinationComposite = ViewProperties.CreateInstance<GlobalVaccinationCompositeView>(ViewportViews.VaccinationView, EnumCanadaProvince.None, "ShellViewportRegion");
			// The global vaccination, work order and compliance pack composites all follow the
			// same pattern: footer on, their own button context, and no workflow predicate.
			viewPropertyGlobalVaccinationComposite.HasFooter = true;
			viewPropertyGlobalVaccinationComposite.ViewContext = ButtonCommandContext.Vaccination;
			viewFactory.RegisterView(true, viewPropertyGlobalVaccinationComposite);

			var viewPropertyPatientWorkOrderComposite = ViewProperties.CreateInstance<PatientWorkOrderCompositeView>(ViewportViews.WorkOrdersView, EnumCanadaProvince.None, "ShellViewportRegion");
			viewPropertyPatientWorkOrderComposite.HasFooter = true;
			viewPropertyPatientWorkOrderComposite.ViewContext = ButtonCommandContext.WorkOrders;
			viewFactory.RegisterView(true, viewPropertyPatientWorkOrderComposite);

			var viewPropertyPatientCompliancePackComposite = ViewProperties.CreateInstance<PatientCompliancePackCompositeView>(ViewportViews.CompliancePack, EnumCanadaProvince.None, "ShellViewportRegion");
			viewPropertyPatientCompliancePackComposite.HasFooter = true;
			viewPropertyPatientCompliancePackComposite.ViewContext = ButtonCommandContext.CompliancePack;
			viewFactory.RegisterView(true, viewPropertyPatientCompliancePackComposite);
			#endregion
		}

		/// <summary>
		///     This method is used to initialize the LabTestsManagerView browser when a parameter is present in the viewport..
		/// </summary>
		/// <param name="view">The view to initialize</param>
		/// <param name="parameterCollection">The parameters being passed to the view</param>
		private static void InitializeLabTestsManagerBrowserView(object view, ViewParameterCollection parameterCollection)
		{
			// The view must be a FrameworkElement, because the explicit cast throws
			// InvalidCastException for any other type. A DataContext that is null or not a
			// BrowserViewModel makes the method return without changing anything.
			if (!(((FrameworkElement) view).DataContext is BrowserViewModel viewModel))
			{
				return;
			}

			//Load the parameters
			if (parameterCollection["ParameterShowLabTestsManager"] is WebAddress)
			{
				// The address is taken only when the ParameterShowLabTestsManager value is a
				// WebAddress; null or any other type leaves the view model's current WebAddress as
				// it was.
				viewModel.WebAddress = (WebAddress) parameterCollection["ParameterShowLabTestsManager"];
			}

			// The as cast yields null when the OnCloseAction value is null or of another type. The
			// action is copied only when both the contract and its delegate are non-null, so this
			// method never replaces a close action already on the view model with null.
			var action = parameterCollection["OnCloseAction"] as CloseActionDataContract;
			if ((action != null) && (action.OnCloseAction != null))
			{
				viewModel.OnCloseAction = action.OnCloseAction;
			}
		}
	}
}
