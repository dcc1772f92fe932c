/*
 * Switches the professional-service screen between its detail views in response to Prism events,
 * and opens the vigilance pop-out and monograph windows. The constructor subscribes the handlers
 * and builds the map from service type to view type. A display request resolves a view type
 * through GetTypeFromProfessionalServiceSource, then ActivateProfessionalServiceWindow deactivates
 * the other views through ClearProfessionalServicesDetailsRegion before activating the target and
 * the first pricing view. While patient alerts are reported open, display requests are held in one
 * field and replayed once an AlertsDisplayedEvent reports them closed. Views are matched by exact
 * runtime type, and the target views must already be registered in their regions.
 */
using Infrastructure.DataContract.ProfessionalService.Enum;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.Views.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ProfessionalServiceSource = Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSource;
using EditProfessionalServiceEvent = Pharmacy.Presentation.Module.ProfessionalService.PrismEvents.EditProfessionalServiceEvent;
using DisplayProfessionalServiceEvent = Pharmacy.Presentation.Module.ProfessionalService.PrismEvents.DisplayProfessionalServiceEvent;
using NoProfessionalServiceSelectedView = Pharmacy.Presentation.Module.ProfessionalService.Views.NoProfessionalServiceSelectedView;
using EocView = Pharmacy.Presentation.Module.ProfessionalService.Views.EocView;
using RefusalView = Pharmacy.Presentation.Module.ProfessionalService.Views.RefusalView;
using RefusalToFillView = Pharmacy.Presentation.Module.ProfessionalService.Views.RefusalToFillView;
using OpinionView = Pharmacy.Presentation.Module.ProfessionalService.Views.OpinionView;
using MedsCheckView = Pharmacy.Presentation.Module.ProfessionalService.Views.MedsCheckView;
using PharmacistPrescriberView = Pharmacy.Presentation.Module.ProfessionalService.Views.PharmacistPrescriberView;
using VigilancePortalView = Pharmacy.Presentation.Module.ProfessionalService.Views.VigilancePortalView;
using ProfessionalServiceType = Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType;

namespace Pharmacy.Presentation.Module.ProfessionalService
{
    public class ProfessionalServiceViewManager
    {
        private readonly global::Unity.IUnityContainer _container;
        protected readonly Infrastructure.WPF.PrismEvent.IEventManager EventManager;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Used only for the Manual source; the other sources map to fixed view types in
        /// GetTypeFromProfessionalServiceSource.
        /// </summary>
        private readonly Dictionary<ProfessionalServiceType, Type> _professionalServicesViews;
        /// <summary>
        /// Pending display request held while alerts are open; a newer request overwrites an older
        /// one, so only the latest is replayed.
        /// </summary>
        private DisplayProfessionalServiceEvent _displayProfessionalServiceEvent;
        /// <summary>
        /// Mirrors the IsOpen value of the last AlertsDisplayedEvent; it starts false, so display
        /// requests run at once until an alerts event reports open.
        /// </summary>
        private bool _isAlertsDisplayed;

        public ProfessionalServiceViewManager(Infrastructure.WPF.PrismEvent.IEventManager eventManager,
            IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            EventManager = eventManager;

            EventManager.Subscribe<PopOutVigilanceEvent>(PopOutVigilance);
            EventManager.Subscribe<ShowMonographWindowEvent>(ShowMonographWindow);
            // The region-switching handlers run on the UI thread because they activate and
            // deactivate views in regions.
            EventManager.Subscribe<ClearProfessionalServiceCompositeViewEvent>(OnClearProfessionalServiceCompositeView,
                ThreadOption.UIThread);
            EventManager.Subscribe<DisplayProfessionalServiceEvent>(OnDisplayProfessionService, ThreadOption.UIThread);
            EventManager.Subscribe<EditProfessionalServiceEvent>(OnEditProfessionalService, ThreadOption.UIThread);
            EventManager.Subscribe<AlertsDisplayedEvent>(OnPatientAlertsDisplayed, ThreadOption.UIThread);

            _professionalServicesViews = new Dictionary<ProfessionalServiceType, Type>
            {
                {ProfessionalServiceType.EmergencyOralContraception, typeof (EocView)},
                {ProfessionalServiceType.Refusal, typeof (RefusalView)},
                {ProfessionalServiceType.RefusalToFill, typeof (RefusalToFillView)},
                {ProfessionalServiceType.Opinion, typeof (OpinionView)},
                {ProfessionalServiceType.MedsCheck, typeof (MedsCheckView)},
                {ProfessionalServiceType.PharmacistPrescriber, typeof (PharmacistPrescriberView)},
                {ProfessionalServiceType.Vigilance, typeof(VigilancePortalView)}
            };
            Ixbenia.Data.Util.RxVigilanceURLHelper.Initialize();
        }

        private void PopOutVigilance(PopOutVigilanceEvent e)
        {
            // Any other event kind is ignored.
            if (e.Kind == PopOutEventKind.PopOut)
            {
                var popoutView = _container.Resolve<IRxVigilancePoppedOutView>();
                var viewModel = _container.Resolve<IRxVigilanceViewModel>();
                // Turns off the pop-out controls inside the browser shown in the popped-out window
                // before the home page is loaded and the window shown.
                viewModel.BrowserViewModel.ShowPopOut = false;
                viewModel.BrowserViewModel.EnablePopOut = false;
                viewModel.LoadHomePage(false);
                popoutView.Show(viewModel);
            }
        }

        private void ShowMonographWindow(ShowMonographWindowEvent e)
        {
            // Resolves through the global service locator rather than the injected _container.
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            // The type-based overrides feed the event's monograph type, prescription service and
            // flag into the MonographView constructor; the bool override applies to any bool
            // dependency it asks for.
            var window = container.Resolve<MonographView>(
                new DependencyOverride<MonographType>(e.MonographType),
                new DependencyOverride<PrescriptionServiceDataContract>(e.PrescriptionService),
                new DependencyOverride<bool>(e.IncludeAuxiliarySheetByDefault)
            );
            // Owner is the window hosting the first active shell view, which keeps the monograph
            // above it; with no active view the monograph has no owner.
            object mainWindow = _regionManager.Regions["ShellViewportRegion"].ActiveViews.FirstOrDefault();
            if (mainWindow != null)
            {
                window.Owner = System.Windows.Window.GetWindow((DependencyObject) mainWindow);
            }

            // Event Handler for the "Just give me the Auxiliary"
            if (e.CallBackCompleted != null)
            {
                // The window's Tag carries the result: the callback runs when Tag is null, a true
                // bool, or a counselling response. For example, Tag = false leaves
                // hasOpenCounselling false and counsellingInfo null with a non-null Tag, so no
                // callback; Tag = null calls back with null.
                window.Closed += (sender, args) =>
                {
                    var senderMonographView = sender as Window;
                    var hasOpenCounselling = false;
                    DisplayCounsellingSheetResponseDataContract counsellingInfo = null;

                    if (senderMonographView != null && senderMonographView.Tag != null)
                    {
                        if (senderMonographView.Tag is bool)
                        {
                            hasOpenCounselling = (bool)senderMonographView.Tag;
                        }
                        else if (senderMonographView.Tag is DisplayCounsellingSheetResponseDataContract)
                        {
                            var message = senderMonographView.Tag as DisplayCounsellingSheetResponseDataContract;
                            if (message != null)
                            {
                                counsellingInfo = message;
                            }
                        }
                    }
                    // Returns focus to the owning window once the monograph closes.
                    if (window.Owner != null) window.Owner.Focus();

                    if (senderMonographView != null)
                    {
                        if (senderMonographView.Tag == null || hasOpenCounselling || counsellingInfo != null)
                        {
                            e.CallBackCompleted(counsellingInfo);
                        }
                    }
                };
            }
            else
            {
                // The focus handler is attached only if an owner was set when the window was
                // opened.
                if (window.Owner != null)
                    window.Closed += (sender, args) =>
                    {
                        if (window.Owner != null) window.Owner.Focus();
                    };
            }

            window.Show();
        }

        #region PrismEvents

        private void OnClearProfessionalServiceCompositeView(ClearProfessionalServiceCompositeViewEvent obj)
        {
            // Defaults to the placeholder view unless the next source's view is already active in
            // the top region.
            var showNoProfessionalServiceSelectedView = true;
            // No service type is passed, so a Manual source yields null here, which deactivates
            // every top view and shows the placeholder.
            var topRegionType = GetTypeFromProfessionalServiceSource(null, obj.NextVisibleProfessionalServiceSource);
            if (topRegionType != null)
            {
                foreach (var childObj in _regionManager.Regions["ProfessionalServicesTopRegion"].ActiveViews)
                {
                    if (topRegionType == childObj.GetType())
                    {
                        showNoProfessionalServiceSelectedView = false;
                    }
                }
            }
            // When the target is already active it is kept and the other top views are
            // deactivated; pricing views are always deactivated.
            ClearProfessionalServicesDetailsRegion(showNoProfessionalServiceSelectedView, topRegionType);
        }

        private void OnEditProfessionalService(EditProfessionalServiceEvent e)
        {
            // A non-null service needs no change here.
            if (e.ProfessionalService == null)
            {
                // Clear and show "NoProfessionalServiceSelectedView"
                ClearProfessionalServicesDetailsRegion(true, null);
            }
        }

        private void OnDisplayProfessionService(DisplayProfessionalServiceEvent e)
        {
            // Deferred requests are replayed by OnPatientAlertsDisplayed.
            if (_isAlertsDisplayed)
            {
                // Store the event and wait until all alerts are displayed; it will be fired in OnPatientAlertsDisplayed
                _displayProfessionalServiceEvent = e;
                return;
            }

            ActivateProfessionalServiceWindow(e.ServiceType, e.ProfessionalServiceSource);
        }

        private void OnPatientAlertsDisplayed(AlertsDisplayedEvent obj)
        {
            _isAlertsDisplayed = obj.IsOpen;

            // Replays only on a closing alerts event with a request waiting; an opening event just
            // sets the flag.
            if (!_isAlertsDisplayed && _displayProfessionalServiceEvent != null)
            {
                ActivateProfessionalServiceWindow(_displayProfessionalServiceEvent.ServiceType
                    , _displayProfessionalServiceEvent.ProfessionalServiceSource);

                // Cleared so the stored request is replayed once.
                _displayProfessionalServiceEvent = null;
            }
        }

        #endregion

        #region Support Methods

        private Type GetTypeFromProfessionalServiceSource(ProfessionalServiceType? professionalServiceType
            , ProfessionalServiceSource? professionalServiceSource)
        {
            // A null source gives null, which callers treat as no view to show.
            if (professionalServiceSource == null)
            {
                return null;
            }

            switch (professionalServiceSource)
            {
                // Manual needs a service type present in the map; otherwise it falls through to
                // the final null.
                case ProfessionalServiceSource.Manual:
                    if (professionalServiceType != null &&
                        _professionalServicesViews.ContainsKey(professionalServiceType.Value))
                    {
                        return _professionalServicesViews[professionalServiceType.Value];
                    }
                    break;

                case ProfessionalServiceSource.RxAutomation:
                    return typeof(VigilancePortalView);

                case ProfessionalServiceSource.RxConsultAction:
                    return typeof(RxConsultActionView);

                case ProfessionalServiceSource.AdministrativeService:
                    return typeof(AdministrativeServiceView);

                // Any source not listed throws NotImplementedException.
                default:
                    throw new NotImplementedException(nameof(professionalServiceSource));
            }
            
            return null;
        }

        private void ActivateProfessionalServiceWindow(ProfessionalServiceType? professionalServiceType,
            ProfessionalServiceSource professionalServiceSource)
        {
            var topRegionType = GetTypeFromProfessionalServiceSource(professionalServiceType, professionalServiceSource);
            // A null type from a Manual source with a known service type but no mapped view leaves
            // the regions unchanged; only a null service type shows the placeholder.
            if (topRegionType == null)
            {
                if (professionalServiceType == null)
                {
                    // Clear and show "NoProfessionalServiceSelectedView"
                    ClearProfessionalServicesDetailsRegion(true, null);
                }
            }
            else if (!_regionManager.Regions["ProfessionalServicesTopRegion"].ActiveViews.Contains(topRegionType))
            {
                // Deactivates every other top view and all pricing views, leaving views of the
                // target type as they are.
                ClearProfessionalServicesDetailsRegion(false, topRegionType);
                // First throws InvalidOperationException if no view of the target type is
                // registered in the top region.
                var topView = (from v in _regionManager.Regions["ProfessionalServicesTopRegion"].Views
                                       where v.GetType() == topRegionType
                                       select v).First();
                // A view implementing IEoWebBrowser gets ValidateCreateWebControl before it is
                // activated.
                var eoTopView = topView as ProfessionalServiceBaseViewModel.IEoWebBrowser;
                if (eoTopView != null) eoTopView.ValidateCreateWebControl();
                _regionManager.Regions["ProfessionalServicesTopRegion"].Activate(topView);

                // Activates the first registered pricing view; First throws if the pricing region
                // has none.
                var pricingView = _regionManager.Regions["ProfessionalServicesPricingRegion"].Views.First();
                _regionManager.Regions["ProfessionalServicesPricingRegion"].Activate(pricingView);
            }
            // Published on every call, including when no view was switched.
            EventManager.Publish<ActivateProfessionalServiceWindowEvent>(new ActivateProfessionalServiceWindowEvent());
        }

        private void ClearProfessionalServicesDetailsRegion(bool showNoProfessionalServiceSelectedView
            , Type topRegionType)
        {
            // With a null topRegionType every top view is deactivated; otherwise only views of a
            // different type are.
            foreach (var view in _regionManager.Regions["ProfessionalServicesTopRegion"].Views.ToList())
            {
                if (topRegionType == null || topRegionType != view.GetType())
                {
                    _regionManager.Regions["ProfessionalServicesTopRegion"].Deactivate(view);
                }
            }
            foreach (var view in _regionManager.Regions["ProfessionalServicesPricingRegion"].Views.ToList())
            {
                _regionManager.Regions["ProfessionalServicesPricingRegion"].Deactivate(view);
            }

            // The placeholder view must be registered in the top region, or First throws.
            if (showNoProfessionalServiceSelectedView)
            {
                var noProfessionalServiceView =
                    (from v in _regionManager.Regions["ProfessionalServicesTopRegion"].Views
                        where v.GetType() == typeof(NoProfessionalServiceSelectedView)
                        select v).First();
                _regionManager.Regions["ProfessionalServicesTopRegion"].Activate(noProfessionalServiceView);
            }
        }

        #endregion
    }
}
