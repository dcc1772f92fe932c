/*
 * Presents one patient insurance card as display-ready text for a coverage list item. Each string
 * property reads from the card given to the constructor and returns an empty string when that card
 * is null, so bindings never receive null for a missing card. The insurance data handler is
 * created lazily: the factory passed in runs only when InsuranceDataHandler is first read.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Generator;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using System;
using System.Globalization;
using Pharmacy.Presentation.DataHandler;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class InsuranceCoverageItemViewModel
    {
        #region Fields
        /// <summary>
        /// Wraps the constructor's factory; Lazy&lt;T&gt; in its default mode runs the factory at
        /// most once and caches the handler for later reads.
        /// </summary>
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;
        private PatientCardDataContract _patientCard;
        #endregion
        #region Properties
        public IInsuranceDataHandler InsuranceDataHandler
        {
            get
            {
                return _insuranceDataHandler.Value;
            }
        }
        public String ThirdPartyName
        {
            get
            {
                if (_patientCard == null)
                    return String.Empty;

                string tprtyName = _patientCard.ThirdPartyName;
                // Any status other than Active appends the localized inactive label in
                // parentheses, e.g. a card named X that is not active shows as "X (<inactive
                // text>)".
                if (_patientCard.Status != DataContract.Common.TypeState.Active)
                    tprtyName += String.Format(" ({0})", Resources.InsuranceCoverageItemViewModel.Inactive);
                return tprtyName;
            }
        }

        public String CardNumber
        {
            get
            {
                if (_patientCard == null)
                    return String.Empty;

                return CardNumberGenerator.Generate(_patientCard);
            }
        }

        public String Beneficiary
        {
            get
            {
                if (_patientCard == null)
                    return String.Empty;

                return EnumHelper<Infrastructure.DataContract.Enum.Beneficiary>.GetLocalizedText(_patientCard.Beneficiary, null);
            }
        }
        public String ExpirationDate
        {
            get
            {
                // A missing expiration date and DateTime.MaxValue are both shown as blank, so a
                // card stored with the maximum date displays no expiry.
                if (_patientCard == null || !_patientCard.ExpirationDate.HasValue ||
                    _patientCard.ExpirationDate.Value == DateTime.MaxValue)
                    return String.Empty;

                return DateTimeFormatter.GetLocalizedDate(_patientCard.ExpirationDate.Value, CultureInfo.CurrentUICulture);
            }
        }

        public String OverrideFirstName
        {
            get
            {
                if (_patientCard == null)
                    return String.Empty;

                // The override names come from the card's claiming name fields, ClaimingFirstName
                // here and ClaimingName below.
                return _patientCard.ClaimingFirstName;

            }
        }

        public String OverrideLastName
        {
            get
            {
                if (_patientCard == null)
                    return String.Empty;

                return _patientCard.ClaimingName;
            }
        }
        #endregion

        #region Constructor
        public InsuranceCoverageItemViewModel(Func<IInsuranceDataHandler> insuranceDataHandler, PatientCardDataContract patientCard)
        {
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
            _patientCard = patientCard;
        }
        #endregion
    }
}
