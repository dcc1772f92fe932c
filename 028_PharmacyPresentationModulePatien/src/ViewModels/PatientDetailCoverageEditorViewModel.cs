/*
 * Edits one patient insurance coverage inside the patient detail screen, building on a shared
 * coverage editor base class. SetCurrentCoverage hands in the insurance catalogue and the coverage
 * record (Binding). LoadCoverageEditorData copies that record into editable properties, picks the
 * matching insurance and card, and sets the initial focus. Save writes the edited values back into
 * the same record object and passes it to the parent PatientDetailCoverageViewModel; cancel also
 * defers to the parent, and both clear the search text. The parent is also asked for RAMQ
 * detection, duplicate searches and the current patient.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using System.Collections.Generic;
using Infrastructure.Common;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModel;
using System.Linq;
using Pharmacy.DataContract.Generator;
using System.Globalization;
using Pharmacy.Presentation.Common;
using Syrafen.Shared.Common;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDetailCoverageEditorViewModel, IPatientDetailCoverageEditorViewModel>))]
    public class PatientDetailCoverageEditorViewModel : CoverageEditorBaseViewModel, IPatientDetailCoverageEditorViewModel
    {
        private bool _isEditMode;
        private bool _isNewOne;

        /// <summary>
        /// Every use in this class tolerates a null parent: save and cancel skip the callback, the
        /// RAMQ checks return false, the duplicate search yields an empty list and no patient is
        /// found.
        /// </summary>
        public IPatientDetailCoverageViewModel PatientDetailCoverageViewModel { get; set; }

        public PatientDetailCoverageEditorViewModel(Func<IShellConfigurationManager> configurationManager) : 
            base(configurationManager)
        {
            CanCloseChanged += OnCanCloseChanged;
            // Save can run only while CanClose is true, and the CanCloseChanged subscription above
            // makes the command re-query that condition.
            SaveCommand = new DelegateCommand(DoSave, () => CanClose);
            CancelCommand = new DelegateCommand(DoCancel);
        }

        public void LoadCoverageEditorData()
        {
            // Stays true while all the property assignments below run, and is cleared only at the
            // very end of the method.
            _loading = true;

            // Beneficiary and expiration date are captured before CurrentInsurance and
            // CurrentInsuranceCard are assigned, and are reapplied near the end, so the values
            // restored are the ones Binding held when loading began.
            var saveBeneficiary = Binding?.Beneficiary;
            var saveExpirationDate = Binding?.ExpirationDate;

            // Any culture name starting with "en-" selects English, so "en-CA" gives English while
            // "fr-CA", or a bare "en", gives French.
            Language = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-")
                           ? EnumLanguage.English
                           : EnumLanguage.French;

            // Cleared first so a card from a previously loaded coverage never survives when no
            // match is found below.
            CurrentInsuranceCard = null;

            // Edits go into a copy, so Binding.FieldValues is untouched until DoSave replaces it;
            // a null FieldValues yields an empty collection.
            var saveFieldValues = new Dictionary<string, string>();
            if (Binding != null && Binding.FieldValues != null)
            {
                foreach (var field in Binding.FieldValues)
                {
                    saveFieldValues.Add(field.Key, field.Value);
                }
            }

            FieldCollection = saveFieldValues;

            // Picks the first insurance whose card list contains Binding's card id; null when
            // there is no card or no insurance matches.
            CurrentInsurance = Binding?.Card == null
                                   ? null
                                   : InsuranceListWithCards.FirstOrDefault(
                                       insurance => insurance.Cards.Any(card => card.UniqueId.Equals(Binding.Card.UniqueId)));

            var currentCard = PatientDetailCoverageViewModel?.GetInsuranceCardFromPatient(Binding);
            if (currentCard != null)
            {
                CardDataContract dc = currentCard;
                if (CurrentInsurance != null)
                {
                    // The card is looked up again by id in the chosen insurance's list so that the
                    // selection is an object from that list; First throws if the id is absent
                    // there.
                    CurrentInsuranceCard = CurrentInsurance.Cards.First(o => o.UniqueId == dc.UniqueId);
                }
            }
            FirstName = Binding == null ? null : Binding.ClaimingFirstName;
            LastName = Binding == null ? null : Binding.ClaimingName;
            InsuranceComment = Binding == null ? null : Binding.Comment;
            SpouseBirthDate = Binding?.SpouseBirthDate;
            CurrentBeneficiary = Binding == null ? default(Beneficiary?) : saveBeneficiary;
            ExpirationDate = Binding == null ? default(DateTime?) : saveExpirationDate;
            // Notifies the view of the derived properties too (Card, Image, BeneficiaryList), not
            // only the ones assigned above.
            RaisePropertyChanged(() => IsNewOne);
            RaisePropertyChanged(() => InsuranceListWithCards);
            RaisePropertyChanged(() => CurrentInsurance);
            RaisePropertyChanged(() => CurrentInsuranceCard);
            RaisePropertyChanged(() => Card);
            RaisePropertyChanged(() => Image);
            RaisePropertyChanged(() => BeneficiaryList);
            RaisePropertyChanged(() => CurrentBeneficiary);
            RaisePropertyChanged(() => ExpirationDate);
            RaisePropertyChanged(() => SpouseBirthDate);
            RaisePropertyChanged(() => CanClose);
            // Both focus flags are cleared, then exactly one is set: a new coverage focuses the
            // search box, an existing one the beneficiary field.
            SearchViewModel.IsSearchStringFocused = false;
            IsCurrentBeneficiaryFocus = false;
            if (IsNewOne)
            {
                SearchViewModel.IsSearchStringFocused = true;
            }
            else
            {
                IsCurrentBeneficiaryFocus = true;
            }
            _loading = false;
        }

        public bool IsEditMode
        {
            get { return _isEditMode; }
            set
            {
                _isEditMode = value;
                RaisePropertyChanged(() => IsEditMode);
            }
        }


        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        private void DoCancel()
        {
            PatientDetailCoverageViewModel?.DoCancel(null);
            SearchViewModel.SetSearchStringValue(string.Empty, false, false, null);
        }

        private void DoSave()
        {
            // Mutates Binding in place and needs both Binding and CurrentInsuranceCard to be
            // non-null. A null beneficiary is stored as the enum's default value.
            Binding.ExpirationDate = ExpirationDate;
            Binding.Beneficiary = CurrentBeneficiary.GetValueOrDefault();
            // The card reference is stored as a bare DataContractBase carrying only the selected
            // card's id.
            Binding.Card = new Infrastructure.DataContract.DataContractBase { UniqueId = CurrentInsuranceCard.UniqueId };

            // Every field value is passed through FormatFieldValue for the selected card before
            // being stored.
            Binding.FieldValues =
                FieldCollection.ToDictionary(field => field.Key,
                                             field => FormatFieldValue(field.Value, field.Key, CurrentInsuranceCard.UniqueId));
            Binding.ClaimingFirstName = FirstName;
            Binding.ClaimingName = LastName;
            Binding.SpouseBirthDate = SpouseBirthDate;
            Binding.ThirdPartyUniqueId = CurrentInsuranceCard.ThirdParty.UniqueId;
            Binding.ThirdPartyDeactivationDate = CurrentInsuranceCard.ThirdParty.DeactivationDate;
            Binding.ThirdPartyName = CurrentInsuranceCard.ThirdParty.Name.Current;
            // The parent receives a Save result that carries IsNewOne, so it can tell an addition
            // from an edit.
            PatientDetailCoverageViewModel?.DoSave(new ModalResult<PatientCardDataContract>(ModalResult<PatientCardDataContract>.Button.Save, IsNewOne, Binding));
            SearchViewModel.SetSearchStringValue(string.Empty, false, false, null);
        }

        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public void OnCanCloseChanged()
        {
            SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only for the EsiSunLifeInsuranceCard id are short values left-padded with zeros:
        /// GroupNumber "1234" becomes "001234" and ClientId "12345" becomes "0000012345". Null
        /// values, longer values and all other keys or cards come back unchanged.
        /// </summary>
        string FormatFieldValue(string value, string key, Guid cardUniqueId)
        {
            if (value == null)
            {
                return value;
            }

            if (cardUniqueId == ConstantUniqueIds.EsiSunLifeInsuranceCard)
            {
                if (key == "GroupNumber" && value.Length < 6)
                {
                    return value.PadLeft(6, '0');
                }

                if (key == "ClientId" && value.Length < 10)
                {
                    return value.PadLeft(10, '0');
                }
            }

            return value;
        }

        /// <summary>
        /// Starts from the card's defaults for plan type, plan value, claim-next-insurer and price
        /// code, and overrides each one that is present in FieldCollection. For RAMQ, SAAQ and
        /// CNESST cards it then fills Field1 with a Quebec health number, but only when Field1 is
        /// not already set.
        /// </summary>
        protected override void PrePopulateCardInformation()
        {
            if (CurrentInsuranceCard != null)
            {
                var planType = CurrentInsuranceCard.PlanType;
                var planTypeValue = CurrentInsuranceCard.PlanTypeValue;
                var claimNextInsurer = CurrentInsuranceCard.ClaimNextInsurer;
                var priceCode = CurrentInsuranceCard.PriceCode;

                if (FieldCollection != null)
                {
                    if (FieldCollection.ContainsKey(CardFieldNameEnum.PlanType.ToString()))
                    {
                        planType = (CardPlanType)FieldCollection[CardFieldNameEnum.PlanType.ToString()].AsInt32();
                    }

                    if (FieldCollection.ContainsKey(CardFieldNameEnum.PlanTypeValue.ToString()))
                    {
                        decimal planTypeValueParsedValue;
                        // Invariant culture with only AllowDecimalPoint accepts "12.5", but "1,5"
                        // or "-1" fail to parse, so the card default is kept.
                        if (decimal.TryParse(FieldCollection[CardFieldNameEnum.PlanTypeValue.ToString()],
                                             NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,
                                             out planTypeValueParsedValue))
                        {
                            planTypeValue = planTypeValueParsedValue;
                        }
                    }

                    if (FieldCollection.ContainsKey(CardFieldNameEnum.ClaimNextInsurer.ToString()))
                    {
                        claimNextInsurer = FieldCollection[CardFieldNameEnum.ClaimNextInsurer.ToString()].AsBoolean();
                    }

                    if (FieldCollection.ContainsKey(CardFieldNameEnum.PriceCode.ToString()))
                    {
                        priceCode = FieldCollection[CardFieldNameEnum.PriceCode.ToString()];
                    }
                }
                SelectedCurrentCardPlanType = planType;
                PlanTypeValue = planTypeValue;
                ClaimNextInsurer = claimNextInsurer;
                PatientPricingPolicy.SetPriceCodeData(priceCode);

                var isRamqCard = PatientDetailCoverageViewModel != null && PatientDetailCoverageViewModel.IsRamqCard(CurrentInsuranceCard);
                if (!isRamqCard && 
                    CurrentInsuranceCard.UniqueId != ConstantUniqueIds.SaaqInsuranceCard && 
                    CurrentInsuranceCard.UniqueId != ConstantUniqueIds.CnesstInsuranceCard)
                {
                    return;
                }

                // An existing Field1 entry is never overwritten, even if it is empty.
                if (FieldCollection != null && FieldCollection.ContainsKey(CardFieldNameEnum.Field1.ToString()))
                {
                    return;
                }

                if (FieldCollection == null)
                {
                    FieldCollection = new Dictionary<string, string>();
                }

                var patient = PatientDetailCoverageViewModel != null
                                  ? PatientDetailCoverageViewModel.GetCurrentPatient()
                                  : null;
                var phn = string.Empty;
                if (patient != null && patient.PhnCollection != null && patient.PhnCollection.Any())
                {
                    // Prefers the first non-empty health number recorded for Quebec on the
                    // patient.
                    var foundPhn = patient.PhnCollection.FirstOrDefault(p => !String.IsNullOrEmpty(p.Phn) && p.Province == EnumCanadaProvince.Quebec);
                    if (foundPhn != null)
                    {
                        phn = foundPhn.Phn;
                    }
                }
                // Falls back to generating a number from name, birth date and gender; a missing
                // birth date becomes DateTime.MinValue. Without a patient, Field1 is set to an
                // empty string.
                if (String.IsNullOrEmpty(phn) && patient != null)
                {
                    var generator = new PhnGenerator(EnumCanadaProvince.Quebec);
                    phn = generator.Generate(patient.LastName, patient.FirstName, patient.BirthDate.GetValueOrDefault(), patient.Gender, EnumCanadaProvince.Quebec);
                }
                FieldCollection[CardFieldNameEnum.Field1.ToString()] = phn;
            }
        }

        protected override bool CheckIfCovergageAlreadyExist(PatientCardDataContract newPatientCardDataContract)
        {
            // Reports a duplicate when the search returns any match while this is a new coverage
            // with an empty id, or else any match whose id differs from the edited one. For
            // example, editing X with results {X} gives false, while {X, Y} gives true.
            var searches = PatientDetailCoverageViewModel != null
                               ? PatientDetailCoverageViewModel.SearchPatientCard(newPatientCardDataContract)
                               : new List<PatientCardDataContract>();
            //Verify for a coverage with same insurance and card
            var existingCoverage = searches.Any(
                                                coverage => (IsNewOne && newPatientCardDataContract.UniqueId.Equals(Guid.Empty)) ||
                                                             !coverage.UniqueId.Equals(newPatientCardDataContract.UniqueId)
                                               );
            return existingCoverage;
        }

        protected override bool IsRamqCard()
        {
            if (PatientDetailCoverageViewModel == null)
            {
                return false;
            }
            return PatientDetailCoverageViewModel.IsRamqCard(CurrentInsuranceCard);
        }

        /// <summary>
        /// Binding is assigned only after the dirty flags are cleared and the insurance list is
        /// set, while Active is false and Loading is true; both flags are restored afterwards.
        /// </summary>
        public void SetCurrentCoverage(bool isNewOne, ObservableConcurrentCollection<InsuranceDataContract> insuranceWithCards, PatientCardDataContract patientCards)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            IsNewOne = isNewOne;
            SetInsuranceListWithCards(insuranceWithCards, patientCards);

            Binding = patientCards;
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Accepts every navigation request, whatever its type or parameters.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }
    }
}
