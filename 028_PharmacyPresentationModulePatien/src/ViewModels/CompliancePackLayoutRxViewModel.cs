/*
 * Wraps one prescription line of a compliance pack layout for display. The constructor copies the
 * line's number, product, sig, indication, posology texts and deferred flag into properties that
 * raise change notifications. It also derives one alert text from the prescription's dates and
 * renewable state. IsRxAlertTextVisible shows that alert only for parent rows that are not
 * deferred and have a non-empty alert.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CompliancePackLayoutRxViewModel : ContainerViewModel
    {
        /// <summary>
        /// Fixed at construction, and used only to decide whether the alert is visible.
        /// </summary>
        private bool _isParent;
        private string _rxNumber;
        private string _product;
        private string _sig;
        private string _indication;
        private ObservableCollection<string> _posologies;
        private bool _isDeferred;
        private string _rxAlertText;

        public CompliancePackLayoutRxViewModel(CompliancePackLayoutRxDataContract compliancePackLayoutRx, bool isParent)
            : base(typeof(CompliancePackLayoutRxViewModel).Name)
        {
            // The argument must not be null, because its members are read right away, before
            // SetRxAlertText runs its own null check.
            this.DataContract = compliancePackLayoutRx;
            this._isParent = isParent;
            this.RxNumber = compliancePackLayoutRx.RxNumber;
            this.Product = compliancePackLayoutRx.Product;
            this.Sig = compliancePackLayoutRx.Sig;
            this.Indication = compliancePackLayoutRx.Indication;
            // Posologies stays null when the contract has none. Null entries become empty strings,
            // so each column keeps its position.
            if (compliancePackLayoutRx.Posologies != null)
            {
                this.Posologies = new ObservableCollection<string>(compliancePackLayoutRx.Posologies.Select(p => p != null ? p.DisplayText : string.Empty));
            }
            // Set before SetRxAlertText, because the visibility notification raised by RxAlertText
            // reads IsDeferred.
            this.IsDeferred = compliancePackLayoutRx.Deferred;
            this.SetRxAlertText(compliancePackLayoutRx);
        }

        public CompliancePackLayoutRxDataContract DataContract
        {
            get;
            private set;
        }

        public string RxNumber
        {
            get
            {
                return this._rxNumber;
            }
            set
            {
                this._rxNumber = value;
                this.RaisePropertyChanged(() => this.RxNumber);
            }
        }
        public string Product
        {
            get
            {
                return this._product;
            }
            set
            {
                this._product = value;
                this.RaisePropertyChanged(() => this.Product);
            }
        }
        public string Sig
        {
            get
            {
                return this._sig;
            }
            set
            {
                this._sig = value;
                this.RaisePropertyChanged(() => this.Sig);
            }
        }
        public string Indication
        {
            get
            {
                return this._indication;
            }
            set
            {
                this._indication = value;
                this.RaisePropertyChanged(() => this.Indication);
            }
        }
        public ObservableCollection<string> Posologies
        {
            get
            {
                return this._posologies;
            }
            set
            {
                this._posologies = value;
                this.RaisePropertyChanged(() => this.Posologies);
            }
        }
        public bool IsDeferred
        {
            get
            {
                return this._isDeferred;
            }
            set
            {
                this._isDeferred = value;
                this.RaisePropertyChanged(() => this.IsDeferred);
            }
        }
        public string RxAlertText
        {
            get
            {
                return this._rxAlertText;
            }
            set
            {
                this._rxAlertText = value;
                this.RaisePropertyChanged(() => this.RxAlertText);
                // Visibility is derived from RxAlertText, so it is raised together with it. The
                // IsDeferred setter does not raise it.
                this.RaisePropertyChanged(() => this.IsRxAlertTextVisible);
            }
        }
        public bool IsRxAlertTextVisible
        {
            get
            {
                return this._isParent && !this.IsDeferred && !string.IsNullOrEmpty(this.RxAlertText);
            }
        }

        /// <summary>
        /// Picks the first alert that applies, in this order: an expired prescription, then a
        /// renewable state of Undr or Fne, then an expired calendar; if none applies, the alert is
        /// null. Each date is converted to local time and compared by calendar day, so a date equal
        /// to today does not count as past.
        /// </summary>
        private void SetRxAlertText(CompliancePackLayoutRxDataContract compliancePackLayoutRx)
        {
            if (compliancePackLayoutRx == null)
            {
                return;
            }

            if (compliancePackLayoutRx.RxExpiryDate.HasValue &&
                compliancePackLayoutRx.RxExpiryDate.Value.ToLocalTime().Date < System.DateTime.Now.Date)
            {
                // Example: an expiry date that falls yesterday in local time fills RxExpired with
                // that date, formatted for the active culture and the local time zone.
                this.RxAlertText = string.Format(
                    Resources.CompliancePackLayoutRxViewModel.RxExpired,
                    DateTimeFormatter.GetLocalizedDate(
                        compliancePackLayoutRx.RxExpiryDate.Value.ToLocalTime().Date,
                        LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
                        System.TimeZoneInfo.Local));
            }
            else if (compliancePackLayoutRx.RenewableState == Infrastructure.DataContract.Enum.RenewableState.Undr ||
                     compliancePackLayoutRx.RenewableState == Infrastructure.DataContract.Enum.RenewableState.Fne)
            {
                // For Undr or Fne, a past stop date is added to the message. A missing stop date,
                // or one that is today or later, gives the plain not-refillable text instead.
                if (compliancePackLayoutRx.StopDate.HasValue &&
                    compliancePackLayoutRx.StopDate.Value.ToLocalTime().Date < System.DateTime.Now.Date)
                {
                    this.RxAlertText = string.Format(
                        Resources.CompliancePackLayoutRxViewModel.NotRefillableSince,
                        DateTimeFormatter.GetLocalizedDate(
                            compliancePackLayoutRx.StopDate.Value.ToLocalTime().Date,
                            LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
                            System.TimeZoneInfo.Local));
                }
                else
                {
                    this.RxAlertText = Resources.CompliancePackLayoutRxViewModel.NotRefillable;
                }
            }
            else if (compliancePackLayoutRx.HoaCalendarEndDate.HasValue &&
                     compliancePackLayoutRx.HoaCalendarEndDate.Value.ToLocalTime().Date < System.DateTime.Now.Date)
            {
                // Reached only when the prescription has not expired and its renewable state is
                // neither Undr nor Fne.
                this.RxAlertText = string.Format(
                    Resources.CompliancePackLayoutRxViewModel.CalendarExpired,
                    DateTimeFormatter.GetLocalizedDate(
                        compliancePackLayoutRx.HoaCalendarEndDate.Value.ToLocalTime().Date,
                        LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
                        System.TimeZoneInfo.Local));
            }
            else
            {
                // Setting null also raises IsRxAlertTextVisible, which then becomes false.
                this.RxAlertText = null;
            }
        }
    }
}
