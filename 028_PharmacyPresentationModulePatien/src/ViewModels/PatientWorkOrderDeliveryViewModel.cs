/*
 * Presents one delivery of a work order: the carrier name, tracking number, received date and
 * note, plus a command that opens the carrier's tracking page. The contract is fixed at
 * construction and may be null; then every text property returns null and both flags are false.
 * TrackingUrl builds the link from a configured format string for each carrier.
 * IsTrackingUrlVisible and the command each recompute it on every use rather than keeping a stored
 * value.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Diagnostics;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientWorkOrderDeliveryViewModel : ContainerViewModel
    {
        #region Private Variables

        private readonly WorkOrderDeliveryDataContract _workOrderDeliveryDataContract;

        #endregion

        #region Constructors

        public PatientWorkOrderDeliveryViewModel(WorkOrderDeliveryDataContract workOrderDeliveryDataContract)
            : base(typeof(PatientWorkOrderDeliveryViewModel).Name)
        {
            _workOrderDeliveryDataContract = workOrderDeliveryDataContract;

            ViewTrackingDetailCommand = new DelegateCommand(ViewTrackingDetailCommandExecute);
        }

        #endregion

        #region Public Properties

        public string Carrier
        {
            get
            {
                if (_workOrderDeliveryDataContract == null)
                {
                    return null;
                }

                return EnumHelper.GetLocalizedText(_workOrderDeliveryDataContract.Carrier);
            }
        }

        public string TrackingNumber
        {
            get
            {
                return _workOrderDeliveryDataContract?.TrackingNumber;
            }
        }

        public bool IsReceived
        {
            get
            {
                // True only when a received date is set. A null contract makes the
                // null-conditional result null, which gives false.
                return _workOrderDeliveryDataContract?.ReceivedDate != null;
            }
        }

        public string ReceivedDate
        {
            get
            {
                // Null when nothing was received. Otherwise the date is formatted with the culture
                // from the application's active culture name and the machine's local time zone.
                if (_workOrderDeliveryDataContract?.ReceivedDate == null)
                {
                    return null;
                }

                return DateTimeFormatter.GetLocalizedDate(
                    _workOrderDeliveryDataContract.ReceivedDate.Value,
                    LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName),
                    TimeZoneInfo.Local);
            }
        }

        public string Note
        {
            get
            {
                return _workOrderDeliveryDataContract?.Note;
            }
        }

        public string TrackingUrl
        {
            get
            {
                // No link is built for a missing contract, an Unknown carrier, or a tracking
                // number that is empty or whitespace.
                if (_workOrderDeliveryDataContract == null || _workOrderDeliveryDataContract.Carrier == Infrastructure.DataContract.Enum.DeliveryCarrier.Unknown || string.IsNullOrWhiteSpace(_workOrderDeliveryDataContract.TrackingNumber))
                {
                    return null;
                }

                // Only CanadaPost and Fedex have configured formats, and each format takes the
                // tracking number as argument {0}. For example, a format "track/{0}" with number
                // 123 gives "track/123". Every other carrier falls through to null.
                switch (_workOrderDeliveryDataContract.Carrier)
                {
                    case Infrastructure.DataContract.Enum.DeliveryCarrier.CanadaPost:
                        return string.Format(ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Common.StringDataContract>(Infrastructure.DataContract.Enum.ConfigurationProperty.PharmacyLinkUrlTrackingCanadaPost).Current, _workOrderDeliveryDataContract.TrackingNumber);

                    case Infrastructure.DataContract.Enum.DeliveryCarrier.Fedex:
                        return string.Format(ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Common.StringDataContract>(Infrastructure.DataContract.Enum.ConfigurationProperty.PharmacyLinkUrlTrackingFedex).Current, _workOrderDeliveryDataContract.TrackingNumber);
                }

                return null;
            }
        }

        public bool IsTrackingUrlVisible
        {
            get
            {
                // Recomputes TrackingUrl, reading the configuration again, on each call.
                return !string.IsNullOrWhiteSpace(TrackingUrl);
            }
        }

        public DelegateCommand ViewTrackingDetailCommand { get; }

        #endregion

        #region Event Handling

        private void ViewTrackingDetailCommandExecute()
        {
            // Read once into a local so the blank check and Process.Start see the same value. A
            // blank result does nothing.
            string trackingUrl = TrackingUrl;

            if (string.IsNullOrWhiteSpace(trackingUrl))
            {
                return;
            }

            // Passes the URL to Process.Start as the name of what to start.
            Process.Start(trackingUrl);
        }

        #endregion
    }
}
