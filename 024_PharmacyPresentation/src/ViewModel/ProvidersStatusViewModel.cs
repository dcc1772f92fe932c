/*
 * Builds the rows that show the state of each external provider, together with the message text
 * for each row. LoadProviderStatusInformation reads all provider statuses from the controller and
 * drops Windows services. It keeps the PharmacyLink provider only when its on-demand function is
 * enabled, and it turns every remaining status into a ProviderStatusItemViewModel through
 * GetProviderStatusItem. GetProviderStatusItem is static, so a row can also be built from a single
 * status, with the caller choosing whether active providers get a message.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProvidersStatusViewModel : ContainerViewModel
    {
        /// <summary>
        /// The controller is built on first use of ProviderStatusController, which happens at the
        /// first load and not in the constructor.
        /// </summary>
        private readonly Lazy<IProviderStatusController> _providerStatusController;
        private List<ProviderStatusItemViewModel> _providersStatusData;
        /// <summary>
        /// Creates new instance.
        /// </summary>
        /// <param name="providerStatusController">Provider status controller factory.</param>
        public ProvidersStatusViewModel(Func<IProviderStatusController> providerStatusController)
            : base(typeof(ProvidersStatusViewModel).Name)
        {
            _providerStatusController = new Lazy<IProviderStatusController>(providerStatusController);
        }

        protected IProviderStatusController ProviderStatusController
        {
            get
            {
                return _providerStatusController.Value;
            }
        }

        /// <summary>
        /// Assigning this property raises no change notification; only
        /// LoadProviderStatusInformation notifies the view.
        /// </summary>
        public List<ProviderStatusItemViewModel> ProvidersStatusData
        {
            get => _providersStatusData;
            set => _providersStatusData = value;
        }

        /// <summary>
        /// Initialize Publisher Status Bar
        /// </summary>
        public void LoadProviderStatusInformation()
        {
            var providersStatusDataContract = ProviderStatusController.GetProvidersStatusInformation()
                .Where(i => !i.IsWindowsService);

            // Each load replaces the previous list with a new one instead of clearing and
            // refilling it.
            _providersStatusData = new List<ProviderStatusItemViewModel>(); 

            foreach (var externalPublisherStatus in providersStatusDataContract)
            {
                if (externalPublisherStatus.ExternalProviderUniqueId == ConstantUniqueIds.PharmacyLinkExternalProviderUniqueId)
                {
                    // The configuration is read inside the loop, once for each PharmacyLink
                    // status; when PatientPortalPharmacyLink is not set, that provider gets no row
                    // at all.
                    var functionsFlag = ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);

                    if (functionsFlag.HasFlag(OnDemandService.PatientPortalPharmacyLink))
                    {
                        // Rows built here pass false, so active providers carry no message and
                        // only suspended ones show text.
                        _providersStatusData.Add(GetProviderStatusItem(externalPublisherStatus, false));
                    }
                }
                else
                {
                    _providersStatusData.Add(GetProviderStatusItem(externalPublisherStatus, false));
                }
            }

            // The view is bound before the load, so it is told of the new list.
            RaisePropertyChanged(() => ProvidersStatusData);
        }

        public static ProviderStatusItemViewModel GetProviderStatusItem(ExternalProviderStatusDataContract externalProviderStatus, bool showMessageForActiveItem)
        {
            var cellItemObject = new ProviderStatusItemViewModel
            {
                Status = externalProviderStatus.Status,
                ProviderName = externalProviderStatus.ExternalProvider?.Name
            };

            // For a suspended provider with a recovery time still in the future, the message shows
            // only the time when that time falls today (for example "14:05") and the weekday plus
            // time otherwise (for example "Tuesday 9:30" in an English culture). A missing or past
            // time gives the message without an expected return. ToLocalTime treats a Kind of
            // Unspecified as UTC.
            if (cellItemObject.Status == ServerStatus.Suspended)
            {
                if (externalProviderStatus.ExpectedRecoveryDateTime != null &&
                    externalProviderStatus.ExpectedRecoveryDateTime.Value.ToLocalTime() > DateTime.Now)
                {
                    DateTime date = externalProviderStatus.ExpectedRecoveryDateTime.Value;
                    date = date.ToLocalTime();
                    if (date.Date == DateTime.Today)
                    {
                        cellItemObject.ProviderMessage =
                            string.Format(ProviderStatusViewModel.ProviderStatusMessageWithExpectedReturn,
                                          externalProviderStatus.ExpectedRecoveryDateTime.Value.ToLocalTime()
                                                                .ToString("H:mm"));
                    }
                    else
                    {
                        cellItemObject.ProviderMessage =
                            string.Format(ProviderStatusViewModel.ProviderStatusMessageWithExpectedReturn,
                                          externalProviderStatus.ExpectedRecoveryDateTime.Value.ToLocalTime()
                                                                .ToString("dddd H:mm"));
                    }
                }
                else
                {
                    cellItemObject.ProviderMessage = ProviderStatusViewModel.ProviderStatusMessageWithoutExpectedReturn;
                }

                cellItemObject.ProviderSubMessage = ProviderStatusViewModel.ProviderSubMessageOffline;
            }
            else if (showMessageForActiveItem)
            {
                // The provider is not suspended and the caller asked for a message, so the row
                // gets the back-online text, with a sub message only for the DSQ provider; when
                // the caller did not ask, the row has no messages.
                cellItemObject.ProviderMessage = ProviderStatusViewModel.ProviderStatusMessageReturnOnline;

                if (externalProviderStatus.ExternalProviderUniqueId == ConstantUniqueIds.DsqExternalProviderUniqueId)
                {
                    cellItemObject.ProviderSubMessage = ProviderStatusViewModel.ProviderDSQSubMessageOnline;
                }
            }
            return cellItemObject;
        }
    }

    public class ProviderStatusItemViewModel
    {
        public ServerStatus Status { get; set; }
        public string ProviderName { get; set; }
        public string ProviderMessage { get; set; }
        public string ProviderSubMessage { get; set; }

        /// <summary>
        /// Any status other than Active or Suspended makes both flags false.
        /// </summary>
        public bool IsProviderActive
        {
            get
            {
                return this.Status == ServerStatus.Active;
            }
        }

        public bool IsProviderOffLine
        {
            get
            {
                return this.Status == ServerStatus.Suspended;
            }
        }
    }
}
