using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Agenda.Controllers;
using Pharmacy.Presentation.Module.Agenda.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Agenda.Services;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Pharmacy.Presentation.Module.Agenda.Views;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Views;

namespace Pharmacy.Presentation.Module.Agenda
{
	/// <summary>
	/// Registers the agenda view models in Unity, the agenda screen and notification dialog with
	/// the view factory, and the agenda sub-views with their Prism regions, all under the module
	/// name "Agenda".
	/// </summary>
	public class AgendaModule : BaseModule
	{
        public AgendaModule(IUnityContainer container, IRegionManager regionManager)
			: base(container, regionManager, moduleName: "Agenda")
		{
		}

        public override void Configure(IUnityContainer container)
        {
            RegisterViewModels(container);
        }

        /// <summary>
        /// Public and static, so the same registrations can be made on any container without a
        /// module instance. Registrations that set no lifetime manager use Unity's default, which
        /// gives a new instance on each resolve.
        /// </summary>
        public static void RegisterViewModels(IUnityContainer container)
        {
            container.RegisterType<IAppointmentPatientController, AppointmentPatientController>();
            container.RegisterType<IAppointmentNotificationService, AppointmentNotificationService>();
            container.RegisterType<LinkPatientFileViewModel>();
            container.RegisterType<OnlineCalendarDetailsViewModel>();
            container.RegisterType<AppointmentNotificationViewModel>();
            container.RegisterType<AppointmentDialogViewModel>();
            container.RegisterType<AppointmentCommunicationViewModel>();
            container.RegisterType<BatchCreateTimeSlotViewModel>();
            container.RegisterType<BatchDeleteTimeSlotViewModel>();
            container.RegisterType<DayOfWeekViewModel>();
            container.RegisterType<AppointmentTypeCommunicationMethodBatchTimeSlotViewModel>();
            container.RegisterType<TimeSlotLockedPopupViewModel>();
            container.RegisterType<IAgendaAppointmentConfirmDeleteViewModel, AgendaAppointmentConfirmDeleteViewModel>();
            container.RegisterType<IAgendaPrintViewModel, AgendaPrintViewModel>();
            // The agenda view model is the only type registered through the interception helper
            // rather than plain RegisterType.
            container.RegisterWithVirtualMethodInterceptor<IAgendaViewModel, AgendaViewModel>();
			container.RegisterType<AgendaAvailabilitySearchViewModel>();
			container.RegisterType<RejectVirtualPharmacyRegistrationViewModel>();
        }

        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            var viewFactory = container.Resolve<IViewFactory>();

            // The agenda screen opens maximized in the shell viewport, with a footer and the
            // Agenda button context.
            var viewProperties = ViewProperties
                .CreateInstance<AgendaView>(ViewportViews.AgendaView, regionName: "ShellViewportRegion");
            viewProperties.ViewContext = ButtonCommandContext.Agenda;
            viewProperties.HasFooter = true;
			viewFactory.RegisterView(maximized: true, viewProperties: viewProperties);

            // The notification window opens as a dialog box, not maximized and without a footer.
            // Its view parameters reach the view model through InitializeView.
            viewProperties = ViewProperties
                .CreateInstance<AppointmentNotificationWindow>(ViewportViews.AppointmentNotification,
					regionName: "ShellViewportRegion");
            viewProperties.HasFooter = false;
            viewProperties.WindowExtraStyles = ViewProperties.EnumWindowExtraStyle.Popup;
            viewProperties.InitializeView = InitializeView;
			viewFactory.RegisterView(maximized: false, viewProperties: viewProperties);

			// Prism creates each view when a region with the exact same name appears, so these
			// strings must match the region names declared in the hosting views.
			regionManager.RegisterViewWithRegion<AgendaPrintView>("PrintAgendaRegion");
			regionManager.RegisterViewWithRegion<BatchCreateTimeSlotView>("BatchCreateTimeSlotRegion");
			regionManager.RegisterViewWithRegion<BatchDeleteTimeSlotView>("BatchDeleteTimeSlotRegion");
			regionManager.RegisterViewWithRegion<TimeSlotLockedPopupView>("TimeSlotLockedRegion");
			regionManager.RegisterViewWithRegion<AgendaAppointmentConfirmDeleteView>("AgendaAppointmentConfirmDeleteRegion");
			regionManager.RegisterViewWithRegion<LinkPatientFileView>("LinkPatientFileRegion");
			regionManager.RegisterViewWithRegion<OnlineCalendarDetailsView>("ViewOnlineCalendarDetailsRegion");
			regionManager.RegisterViewWithRegion<AgendaAvailabilitySearchView>("AgendaAvailabilitySearchRegion");
			regionManager.RegisterViewWithRegion<RejectVirtualPharmacyRegistrationView>("RejectVirtualPharmacyRegistrationRegion");
        }

        /// <summary>
        /// Throws if the view is not a FrameworkElement. If the DataContext is not a
        /// ContainerViewModel, including null, the parameters are dropped and nothing is displayed.
        /// </summary>
        private static void InitializeView(object view, ViewParameterCollection viewParameterCollection)
        {
            if (((FrameworkElement)view).DataContext is ContainerViewModel viewModel)
                viewModel.RequestNavigate(NavigationRequestType.DisplayView, viewParameterCollection);
        }
    }
}
