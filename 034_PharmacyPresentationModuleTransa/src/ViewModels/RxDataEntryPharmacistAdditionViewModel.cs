/*
 * Displays one AR detail, such as a pharmacist's addition, as a read-only row with its date,
 * number, description, localized source and the name and time of its creator.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Prescription;
using System;
using System.Globalization;
using PharmacistAdditionResources = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.RxDataEntryPharmacistAdditionViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryPharmacistAdditionViewModel : Presentation.Container.ContainerViewModel
    {
        private readonly ARDetailDataContract _arDetail;

        public RxDataEntryPharmacistAdditionViewModel(ARDetailDataContract arDetail)
            : base(typeof(RxDataEntryPharmacistAdditionViewModel).Name)
        {
            _arDetail = arDetail;
        }

        public string Date
        {
            // The date uses the active application culture and the local time zone.
            get { return DateTimeFormatter.GetLocalizedDate(_arDetail.CreationDate, LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local); }
        }

        public string RxNumber
        {
            get
            {
                // An Rx number, shown as 8 digits, takes precedence over a professional service
                // number; with neither present the row shows no number.
                if (_arDetail.PrescriptionRxNumber != null)
                {
                    return new RxNumber(_arDetail.PrescriptionRxNumber.Value).To8DigitsString();
                }
                if (_arDetail.ProfessionalServiceNumber != null)
                {
                    return _arDetail.ProfessionalServiceNumber.Value.ToString();
                }
                return null;
            }
        }

        public string Description
        {
            get { return _arDetail.Description; }
        }

        public string Source
        {
            get { return EnumHelper.GetLocalizedText(_arDetail.Source); }
        }

        public string CompletedStatus
        {
            get
            {
                // Without a creator name there is no status line at all.
                if (String.IsNullOrWhiteSpace(_arDetail.CreationUserFullName))
                {
                    return null;
                }

                // Unlike Date above, this converts to local time first and formats with the
                // current UI culture, including the time.
                var creationDate = _arDetail.CreationDate.ToLocalTime().GetLocalizedDateTime(CultureInfo.CurrentUICulture, null, false);
                return string.Format(PharmacistAdditionResources.CompletionUserAndDateText, _arDetail.CreationUserFullName, creationDate);
            }
        }
    }
}
