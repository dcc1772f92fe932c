/*
 * Shows a patient's refill request as a tree row with one child row per prescription. The request
 * and the prescription children are fixed at construction. The title depends on the request type.
 * The release mode and the delivery fields depend on the Delivery flag and on whether DeliveryInfo
 * is present. On a language change the localized properties are re-raised and each prescription
 * child receives the new culture.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class TorsaTroRefillRequestTransactionRequestTreeItemViewModel : TorsaTroRefillRequestTransactionMasterTreeItemViewModel
    {
        private readonly TorsaTroNewRequestRefillDataContract _request;
        private readonly ObservableCollection<TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel> _prescriptions;

        public TorsaTroRefillRequestTransactionRequestTreeItemViewModel(TorsaTroNewRequestRefillDataContract request)
            : base(typeof(TorsaTroRefillRequestTransactionRequestTreeItemViewModel).Name)
        {
            _request = request;
            // Built once from the request's prescriptions; the collection is not refreshed if the
            // request's list changes later.
            _prescriptions = new ObservableCollection<TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel>(_request.Prescriptions.Select(p => new TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel(p)));
        }

        public TorsaTroNewRequestRefillDataContract Request
        {
            get { return _request; }
        }
        public ObservableCollection<TorsaTroRefillRequestTransactionRequestSubTreeItemViewModel> Prescriptions
        {
            get { return _prescriptions; }
        }

        public string Title
        {
            get
            {
                // Three request types map to title resources. Any other value makes the getter
                // throw ArgumentOutOfRangeException, which also reaches bindings after a language
                // change.
                switch (_request.RequestType)
                {
                    case TorsaTroRequestType.TorsaTroPrescriptionRefillRequest:
                        return Resources.TorsaTroPatientRequestTreeItemViewModel.RefillTitleText;
                    case TorsaTroRequestType.IvrPrescriptionRefillRequest:
                        return Resources.TorsaTroPatientRequestTreeItemViewModel.IvrTitleText;
                    case TorsaTroRequestType.PublicPrescriptionRefillRequest:
                        return Resources.TorsaTroPatientRequestTreeItemViewModel.PublicTitleText;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string ReleaseDate
        {
            // Formatted with the "g" short date-time pattern, without the local-time conversion
            // that the document row applies.
            get { return _request.ReleaseDate.ToString("g"); }
        }

        public string ReleaseMode
        {
            get
            {
                // Any request with Delivery set shows the home delivery text, even when no
                // DeliveryInfo is attached.
                if (_request.Delivery)
                {
                    return Resources.TorsaTroPatientRequestTreeItemViewModel.HomeDeliveryText;
                }
                return Resources.TorsaTroPatientRequestTreeItemViewModel.PharmacyPickupText;
            }
        }

        public string DeliveryInfoAddress
        {
            get
            {
                // Both address fields stay blank unless delivery is requested and DeliveryInfo
                // exists. This is the same condition that IsDeliveryInfoVisible uses.
                if (!_request.Delivery || _request.DeliveryInfo == null)
                {
                    return string.Empty;
                }

                return _request.DeliveryInfo.Address;
            }
        }
        public string DeliveryInfoCityProvincePostalCode
        {
            get
            {
                if (!_request.Delivery || _request.DeliveryInfo == null)
                {
                    return string.Empty;
                }
                
                // Joins city, province and postal code with a comma and a space; a null part
                // becomes empty, leaving adjacent separators.
                return string.Format("{0}, {1}, {2}", _request.DeliveryInfo.City, _request.DeliveryInfo.Province, _request.DeliveryInfo.PostalCode);
            }
        }
        public bool IsDeliveryInfoVisible
        {
            get { return _request.Delivery && _request.DeliveryInfo != null; }
        }

        public string Comments
        {
            get
            {
                if (_request.Comments != null)
                {
                    // Shows only the Current value of the comments object, and an empty string
                    // when there is none.
                    return _request.Comments.Current;
                }
                return string.Empty;
            }
        }

        public override DateTime? RequestReleaseDate
        {
            // Returns the stored release date as is, with no local-time conversion.
            get { return _request?.ReleaseDate; }
        }

        public override int ItemCount
        {
            // Counts prescription children, falling back to 0 if the collection is null.
            get { return _prescriptions != null ? _prescriptions.Count : 0; }
        }

        public override bool HasNote
        {
            get
            {
                // Only prescription-level comments count as a note; the request's own Comments are
                // not checked.
                return Prescriptions.Any(j => !string.IsNullOrWhiteSpace(j.Comments));
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => ReleaseDate);
            RaisePropertyChanged(() => ReleaseMode);
            // Each prescription child holds localized text, so the new culture is passed to all of
            // them.
            Prescriptions.ForEach(p => p.OnLanguageChange(culture));
        }
    }
}
