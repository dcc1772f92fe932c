/*
 * Presents one vaccination record as a grid row. Each getter reads the VaccinationDataContract
 * held in Binding and turns it into display text or a flag, and falls back to an empty string,
 * false, null or a fixed default when nothing is bound. Dates are rendered on every read, in the
 * culture named by the application context and the local time zone. SetCurrentModel swaps the
 * bound record, RefreshDataModel re-raises change notifications for the getters (and runs again
 * after a language change), and SetDirtyRow marks a subset of columns dirty before notifying them.
 * The three booster slots are walked in fixed orders to find the latest administration date, the
 * next booster due and whether the latest step was refused.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using Pharmacy.DataContract.Patient;
    using Infrastructure.Common.Extension;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
    using System.Globalization;
    using Infrastructure.DataContract.Formatter;
    using System.Collections.Generic;
    using Pharmacy.DataContract.Patient.Enum;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.Common.Helpers;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Infrastructure.Common.Exception;
    using Microsoft.Practices.Prism.ViewModel;
    using Pharmacy.DataContract.Note;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.CDM;
    using PatientVaccinationGridViewItemModel_Resources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientVaccinationGridViewItemModel;

    /// <summary>
    /// Represents vaccination view model for grid view item.
    /// </summary>
    public class PatientVaccinationGridViewItemModel : GridViewItemModel<VaccinationDataContract>, IPatientVaccinationGridViewItemModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientVaccinationGridViewItemModel"/> class.
        /// </summary>
        public PatientVaccinationGridViewItemModel()
            : base(typeof(PatientVaccinationGridViewItemModel).Name)
        {
        }

        #endregion Constructors

        #region Public

        /// <summary>
        /// Gets a value indicating whether this view model can be used as navigation target.
        /// </summary>
        /// <param name="requestType">The navigation request type.</param>
        /// <param name="parameterCollection">Collection of parameters.</param>
        /// <returns><b>true</b> if it's possible to directly activate the new view model instance; otherwise <b>false</b>.</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every request is accepted here, but OnNavigatedTo always throws, so a navigation
            // request that reaches this item ends in RequestNavigateDeprecatedException instead of
            // activating it. Records are bound through SetCurrentModel instead.
            return true;
        }

        /// <summary>
        /// Called when navigation service provides the navigation event to the view model.
        /// </summary>
        /// <param name="requestType">The navigation request type.</param>
        /// <param name="parameterCollection">Collection of parameters.</param>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // The exception carries this instance's runtime type and the name of the request type,
            // so a derived type is reported under its own name.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion Public

        /// <summary>
        /// Assigns the bound data contract to the given reference.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        public override void AssignDataContext(ref VaccinationDataContract dataContract)
        {
            // Writes the current Binding into the caller's variable and replaces whatever it held.
            // When no record is bound, the caller receives null.
            dataContract = this.Binding;
        }

        /// <summary>
        /// Gets the Administration date.
        /// </summary>
        public string AdministrationDate
        {
            get
            {
                // Unbound rows show a blank cell here instead of failing on the dereferences
                // below. Most getters in this class open with the same kind of guard.
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                // DIS is the only system tested. Records from any other InformationSystem,
                // including Local, take the date-and-time path below.
                if (this.Binding.System == Pharmacy.DataContract.Patient.Enum.InformationSystem.DIS)
                {
                    // Same split as LastAdministrationDateString: DIS records show only the
                    // date, other systems show date and time.
                    return DateTimeFormatter.GetLocalizedDate(this.Binding.AdministrationDate, new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
                }

                // The culture is rebuilt from ActiveCultureName on every read. new CultureInfo
                // throws CultureNotFoundException if that name is not a recognised culture, so a
                // bad culture name surfaces as soon as the grid reads this cell.
                return this.Binding.AdministrationDate.GetLocalizedDateTime(
                    new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
                    TimeZoneInfo.Local);
            }
        }

        /// <summary>
        /// Text form of LastAdministrationDate. When a booster slot has moved past Pending or
        /// Planned, the cell shows that booster's date instead of the initial administration date,
        /// and it uses the same DIS split as AdministrationDate.
        /// </summary>
        public string LastAdministrationDateString
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                if (this.Binding.System == Pharmacy.DataContract.Patient.Enum.InformationSystem.DIS)
                {
                    // The DIS branch formats only the date part; every other system also
                    // shows the time of day, so records from the two sources render differently in
                    // the same column.
                    return DateTimeFormatter.GetLocalizedDate(LastAdministrationDate, new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
                }

                return LastAdministrationDate.GetLocalizedDateTime(
                    new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName),
                    TimeZoneInfo.Local);
            }
        }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        public VaccineStatus Status
        {
            get
            {
                if (this.Binding == null)
                {
                    // An unbound item reports Pending here, while the Pending flag further down
                    // reports false for the same case, so the two differ only when Binding is
                    // null.
                    return VaccineStatus.Pending;
                }

                return this.Binding.Status;
            }
        }

        /// <summary>
        /// Gets the last administration date according to third, second or booster administration date, if any.
        /// </summary>
        public DateTime? LastAdministrationDate
        {
            get
            {
                // Booster slots are tried from the third back to the first. A slot counts only
                // when its period and period type are both set and its status is neither Pending
                // nor Planned. Example: first booster Administered, second Planned, third with no
                // period; the third is skipped, the second is skipped as Planned, so the first
                // booster's date is returned.
                if (this.Binding == null)
                {
                    return null;
                }
                else if (this.Binding.ThirdBoosterPeriod.HasValue &&
                    this.Binding.ThirdBoosterPeriodType.HasValue && this.Binding.ThirdBoosterStatus != VaccineBoosterStatus.Pending && this.Binding.ThirdBoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.GetBoosterDate(OrdinalBooster.Third);
                }
                else if (this.Binding.SecondBoosterPeriod.HasValue &&
                    this.Binding.SecondBoosterPeriodType.HasValue && this.Binding.SecondBoosterStatus != VaccineBoosterStatus.Pending && this.Binding.SecondBoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.GetBoosterDate(OrdinalBooster.Second);
                }
                else if (this.Binding.BoosterPeriod.HasValue &&
                    this.Binding.BoosterPeriodType.HasValue && this.Binding.BoosterStatus != VaccineBoosterStatus.Pending && this.Binding.BoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.GetBoosterDate(OrdinalBooster.First);
                }

                // With no booster past the Pending or Planned stage, including records with no
                // booster periods at all, the initial administration date counts as the last one.
                return this.Binding.AdministrationDate;
            }
        }

        /// <summary>
        /// Gets the ProductDescription.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                // Passed through as stored, so a bound record with no description yields null, not
                // the empty string used for unbound rows. The same holds for the other
                // pass-through texts such as LotNumber, SigDecoded, PatientReaction and Comment.
                return this.Binding.ProductDescription;
            }
        }

        /// <summary>
        /// Gets the list of vaccine antigens covered by this shot.
        /// </summary>
        public string VaccineTypes
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                // The antigen list text comes from the contract's DisplayVaccineTypes extension.
                // This getter only guards against an unbound row.
                return this.Binding.DisplayVaccineTypes();
            }
        }

        /// <summary>
        /// Gets next booster date (a date or empty string if no booster is pending or planned).
        /// </summary>
        public string NextBoosterDate
        {
            get
            {
                // Unlike LastAdministrationDate, slots are tried from first to third, and the
                // first one still Pending or Planned wins. Example: first Administered, second
                // Planned, third Pending gives the second booster's date. If every set slot is
                // past that stage, or no slot has both period and type, the cell is empty.
                if (this.Binding == null)
                {
                    return string.Empty;
                }
                else if (this.Binding.BoosterPeriod.HasValue &&
                    this.Binding.BoosterPeriodType.HasValue &&
                    (this.Binding.BoosterStatus == VaccineBoosterStatus.Pending ||
                    this.Binding.BoosterStatus == VaccineBoosterStatus.Planned))
                {
                    // Upcoming boosters show only the date part, whatever the record's information
                    // system.
                    return DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.First), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
                }
                else if (this.Binding.SecondBoosterPeriod.HasValue &&
                    this.Binding.SecondBoosterPeriodType.HasValue &&
                    (this.Binding.SecondBoosterStatus == VaccineBoosterStatus.Pending ||
                    this.Binding.SecondBoosterStatus == VaccineBoosterStatus.Planned))
                {
                    return DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.Second), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
                }
                else if (this.Binding.ThirdBoosterPeriod.HasValue &&
                    this.Binding.ThirdBoosterPeriodType.HasValue &&
                    (this.Binding.ThirdBoosterStatus == VaccineBoosterStatus.Pending ||
                    this.Binding.ThirdBoosterStatus == VaccineBoosterStatus.Planned))
                {
                    return DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.Third), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets first booster date and status.
        /// </summary>
        public string BoosterDateAndStatus
        {
            get
            {
                // The slot is shown only when its period and period type are both set, whatever
                // its status, in the form "<date> (<status text>)". The second and third booster
                // variants below apply the same rule to their own slot.
                if (this.Binding == null || !this.Binding.BoosterPeriod.HasValue || !this.Binding.BoosterPeriodType.HasValue)
                {
                    return string.Empty;
                }

                // The status label comes from EnumHelper's localized text, so it is re-rendered
                // together with the date when OnLanguageChange refreshes the row.
                return string.Format(
                    "{0} ({1})",
                         DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.First), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                         Infrastructure.DataContract.Helper.EnumHelper<VaccineBoosterStatus>.GetLocalizedText(this.Binding.BoosterStatus));
            }
        }

        /// <summary>
        /// Gets second booster date and status.
        /// </summary>
        public string SecondBoosterDateAndStatus
        {
            get
            {
                if (this.Binding == null || !this.Binding.SecondBoosterPeriod.HasValue || !this.Binding.SecondBoosterPeriodType.HasValue)
                {
                    return string.Empty;
                }

                return string.Format(
                    "{0} ({1})",
                         DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.Second), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                         Infrastructure.DataContract.Helper.EnumHelper<VaccineBoosterStatus>.GetLocalizedText(this.Binding.SecondBoosterStatus));
            }
        }

        /// <summary>
        /// Gets third booster date and status.
        /// </summary>
        public string ThirdBoosterDateAndStatus
        {
            get
            {
                if (this.Binding == null || !this.Binding.ThirdBoosterPeriod.HasValue || !this.Binding.ThirdBoosterPeriodType.HasValue)
                {
                    return string.Empty;
                }

                return string.Format(
                    "{0} ({1})",
                         DateTimeFormatter.GetLocalizedDate(this.Binding.GetBoosterDate(OrdinalBooster.Third), new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                         Infrastructure.DataContract.Helper.EnumHelper<VaccineBoosterStatus>.GetLocalizedText(this.Binding.ThirdBoosterStatus));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient refused vaccination.
        /// </summary>
        public bool Refused
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                // Reads only the record's own status. A refused booster on an administered record
                // leaves this false; RefusedLast covers that case.
                return this.Binding.Status == VaccineStatus.Refused;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient had been administered the vaccine.
        /// </summary>
        public bool Administered
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                return this.Binding.Status == VaccineStatus.Administered;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient is still waiting for the vaccine.
        /// </summary>
        public bool Pending
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                return this.Binding.Status == VaccineStatus.Pending;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the last booster of patient refused vaccination.
        /// </summary>
        public bool RefusedLast
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                // Uses the same third-to-first walk as LastAdministrationDate, so the flag
                // describes the same step whose date that property shows. Example: a third booster
                // with status Refused makes this true even when Status is Administered, while a
                // second booster Administered with the third still Planned makes it false.
                if (this.Binding.ThirdBoosterPeriod.HasValue &&
                    this.Binding.ThirdBoosterPeriodType.HasValue && this.Binding.ThirdBoosterStatus != VaccineBoosterStatus.Pending && this.Binding.ThirdBoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.ThirdBoosterStatus == VaccineBoosterStatus.Refused;
                }
                else if (this.Binding.SecondBoosterPeriod.HasValue &&
                    this.Binding.SecondBoosterPeriodType.HasValue && this.Binding.SecondBoosterStatus != VaccineBoosterStatus.Pending && this.Binding.SecondBoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.SecondBoosterStatus == VaccineBoosterStatus.Refused;
                }
                else if (this.Binding.BoosterPeriod.HasValue &&
                    this.Binding.BoosterPeriodType.HasValue && this.Binding.BoosterStatus != VaccineBoosterStatus.Pending && this.Binding.BoosterStatus != VaccineBoosterStatus.Planned)
                {
                    return this.Binding.BoosterStatus == VaccineBoosterStatus.Refused;
                }

                // When no booster has moved past Pending or Planned, the record's own status
                // decides, which gives the same answer as Refused.
                return this.Binding.Status == VaccineStatus.Refused;
            }
        }

        /// <summary>
        /// Gets the refusal reason if present.
        /// </summary>
        public string RefusalReason
        {
            get
            {
                // The null-conditional chain gives null when the binding, the reason, its text or
                // its current text is missing. In that case null is returned, not an empty string.
                if (this.Binding?.VaccinationRefusalReason?.Text?.Current == null)
                {
                    return null;
                }

                // The reason text is wrapped in parentheses, so a reason R is shown as "(R)".
                return string.Format("({0})", this.Binding.VaccinationRefusalReason.Text.Current);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient had been planned booster.
        /// </summary>
        public bool BoosterPlanned
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                // True when any of the three slots with period and period type set is Planned.
                // Pending slots do not count here, although NextBoosterDate shows them.
                return (this.Binding.BoosterPeriod.HasValue && this.Binding.BoosterPeriodType.HasValue && this.Binding.BoosterStatus == VaccineBoosterStatus.Planned) ||
                        (this.Binding.SecondBoosterPeriod.HasValue && this.Binding.SecondBoosterPeriodType.HasValue && this.Binding.SecondBoosterStatus == VaccineBoosterStatus.Planned) ||
                        (this.Binding.ThirdBoosterPeriod.HasValue && this.Binding.ThirdBoosterPeriodType.HasValue && this.Binding.ThirdBoosterStatus == VaccineBoosterStatus.Planned);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient was administered in the current establishment.
        /// </summary>
        public bool AdministeredInPharmacy
        {
            get
            {
                // Both establishment flags return false when the record has no establishment id or
                // no establishment is active, so a row can have neither flag set. Otherwise the
                // equality test here and the inequality test in AdministeredElsewhere make exactly
                // one of the two true.
                if (this.Binding == null || this.Binding.EstablishmentUniqueId.IsNullOrEmpty() || this.ViewModelFactory.ApplicationContext.ActiveEstablishment == null)
                {
                    return false;
                }

                return this.Binding.EstablishmentUniqueId == this.ViewModelFactory.ApplicationContext.ActiveEstablishment.UniqueId;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the patient was administered in a different establishment.
        /// </summary>
        public bool AdministeredElsewhere
        {
            get
            {
                if (this.Binding == null || this.Binding.EstablishmentUniqueId.IsNullOrEmpty() || this.ViewModelFactory.ApplicationContext.ActiveEstablishment == null)
                {
                    return false;
                }

                return this.Binding.EstablishmentUniqueId != this.ViewModelFactory.ApplicationContext.ActiveEstablishment.UniqueId;
            }
        }

        /// <summary>
        /// Gets the LotNumber.
        /// </summary>
        public string LotNumber
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                return this.Binding.LotNumber;
            }
        }

        /// <summary>
        /// Gets the ProductExpirationDate.
        /// </summary>
        public string ProductExpirationDate
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                // Only the date part is shown. The contract's expiration value goes straight to
                // DateTimeFormatter, which decides how an unset date renders.
                return DateTimeFormatter.GetLocalizedDate(this.Binding.ProductExpirationDate, new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        /// <summary>
        /// Gets the SigDecoded.
        /// </summary>
        public string SigDecoded
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                return this.Binding.SigDecoded;
            }
        }

        /// <summary>
        /// Gets the administered quantity of vaccines (as text).
        /// </summary>
        public string AdministeredQty
        {
            get
            {
                // A missing quantity shows as a blank cell rather than zero. A present quantity is
                // turned into text by the ToMaximumOfTwoDigits extension.
                if (this.Binding == null || !this.Binding.AdministeredQty.HasValue)
                {
                    return string.Empty;
                }

                return this.Binding.AdministeredQty.Value.ToMaximumOfTwoDigits();
            }
        }

        /// <summary>
        /// Gets the site of administration.
        /// </summary>
        public string AdministrationSite
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                return this.Binding.AdministrationSiteText();
            }
        }

        /// <summary>
        /// Gets the way to administer the vaccine.
        /// </summary>
        public string AdministrationRoute
        {
            get
            {
                // Each level of the route is null-checked except Text.Current, which is returned
                // as stored and may itself be null.
                if (this.Binding == null || this.Binding.AdministrationRoute == null || this.Binding.AdministrationRoute.Text == null)
                {
                    return string.Empty;
                }

                return this.Binding.AdministrationRoute.Text.Current;
            }
        }

        /// <summary>
        /// Gets the administrator of vaccine.
        /// </summary>
        public string Vaccinator
        {
            get
            {
                if (this.Binding == null || this.Binding.Vaccinator == null)
                {
                    return string.Empty;
                }

                // Delegates to the contract overload of FormatHealthProfessional. The null check
                // here turns a missing vaccinator into empty text, where that overload would
                // return null.
                return FormatHealthProfessional(this.Binding.Vaccinator);
            }
        }

        /// <summary>
        /// Gets the place of administration.
        /// </summary>
        public string EstablishmentName
        {
            get
            {
                if (this.Binding == null || this.Binding.Establishment == null)
                {
                    return string.Empty;
                }

                // FormatEstablishment builds a block joined with line breaks, so this cell can
                // span up to four lines.
                return this.FormatEstablishment(this.Binding.Establishment);
            }
        }

        /// <summary>
        /// Gets the PatientReaction.
        /// </summary>
        public string PatientReaction
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                return this.Binding.PatientReaction;
            }
        }

        /// <summary>
        /// Gets a value indicating whether patient counselling had been given.
        /// </summary>
        public bool IsPatientCouncellingGiven
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                return this.Binding.IsPatientCouncellingGiven;
            }
        }

        /// <summary>
        /// Gets the informed health professional.
        /// </summary>
        public string InformedHealthProfessional
        {
            get
            {
                if (this.Binding == null || this.Binding.InformedHealthProfessional == null)
                {
                    return string.Empty;
                }

                // Uses the same contract overload as Vaccinator, so both cells share the name,
                // type and license layout.
                return this.FormatHealthProfessional(this.Binding.InformedHealthProfessional);
            }
        }

        /// <summary>
        /// Gets the Reported by title.
        /// </summary>
        public string ReportedByTitle
        {
            get
            {
                if (this.Binding == null || this.Binding.Reporter == null)
                {
                    return string.Empty;
                }

                // Only these three reporter types get a title; any other type value yields an
                // empty title.
                switch (this.Binding.Reporter.Type)
                {
                    case ReporterType.Patient:
                        return PatientVaccinationGridViewItemModel_Resources.ReportedByPatient;

                    case ReporterType.HealthcareProvider:
                        return PatientVaccinationGridViewItemModel_Resources.ReportedByHealthcareProvider;

                    case ReporterType.Guardian:
                        return PatientVaccinationGridViewItemModel_Resources.ReportedByGuardian;

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the Reported by description.
        /// </summary>
        public string ReportedByDescription
        {
            get
            {
                if (this.Binding == null || this.Binding.Reporter == null)
                {
                    return string.Empty;
                }

                // A patient reporter gets a title above but falls to the default branch here, so
                // it has no description. A healthcare provider is formatted from the reporter's
                // own name fields through the enum overload, with Identifier shown as the license;
                // a guardian goes through FormatGuardian.
                switch (this.Binding.Reporter.Type)
                {
                    case ReporterType.HealthcareProvider:
                        return this.FormatHealthProfessional(
                            this.Binding.Reporter.FirstName,
                            this.Binding.Reporter.LastName,
                            this.Binding.Reporter.ProfessionalType,
                            this.Binding.Reporter.Identifier);

                    case ReporterType.Guardian:
                        return this.FormatGuardian(this.Binding.Reporter);

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the creation user.
        /// </summary>
        public string CreationUser
        {
            get
            {
                // With no creator name there is no line at all, even though a creation date
                // exists.
                if (this.Binding == null || string.IsNullOrEmpty(this.Binding.CreationUserFullName))
                {
                    return string.Empty;
                }

                // The parts are joined by single spaces: name, the resource text On, the local
                // date, the resource text At and the local time. The culture here comes from
                // LanguageHelper.ConvertToCultureInfo rather than new CultureInfo.
                return string.Format(
                    "{0} {1} {2} {3} {4}", this.Binding.CreationUserFullName,
                                         PatientVaccinationGridViewItemModel_Resources.On,
                                         DateTimeFormatter.GetLocalizedDate(this.Binding.CreationDate.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                         PatientVaccinationGridViewItemModel_Resources.At,
                                         this.Binding.CreationDate.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        /// <summary>
        /// Gets the modification user.
        /// </summary>
        public string ModificationUser
        {
            get
            {
                // Hidden once the record has a Deleted timestamp, so a deleted row shows
                // SuppressionUser in its place. A modified record with a null user name still
                // renders; string.Format writes null as empty, so the text starts with a space.
                if (this.Binding == null || !this.Binding.ModificationDate.HasValue || this.Binding.Deleted.HasValue)
                {
                    return string.Empty;
                }

                return string.Format(
                    "{0} {1} {2} {3} {4}", this.Binding.ModificationUserFullName,
                                         PatientVaccinationGridViewItemModel_Resources.On,
                                         DateTimeFormatter.GetLocalizedDate(this.Binding.ModificationDate.Value.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                         PatientVaccinationGridViewItemModel_Resources.At,
                                         this.Binding.ModificationDate.Value.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        /// <summary>
        /// Gets the suppression user.
        /// </summary>
        public string SuppressionUser
        {
            get
            {
                if (this.Binding == null || !this.Binding.Deleted.HasValue)
                {
                    return string.Empty;
                }

                // The name comes from ModificationUserFullName and the date and time from Deleted.
                // No other user field is read for the deletion line.
                return string.Format(
                    "{0} {1} {2} {3} {4}", this.Binding.ModificationUserFullName,
                                         PatientVaccinationGridViewItemModel_Resources.On,
                                         DateTimeFormatter.GetLocalizedDate(this.Binding.Deleted.Value.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local),
                                         PatientVaccinationGridViewItemModel_Resources.At,
                                         this.Binding.Deleted.Value.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the model is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                if (this.Binding == null)
                {
                    return false;
                }

                // Deletion is detected by the presence of a Deleted timestamp. ModificationUser
                // and SuppressionUser use the same test, so on a bound record the three stay
                // consistent.
                return this.Binding.Deleted.HasValue;
            }
        }

        /// <summary>
        /// Gets the Comment.
        /// </summary>
        public string Comment
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }

                return this.Binding.Comment;
            }
        }

        /// <summary>
        /// Gets the information system <see cref="InformationSystem"/> of loaded vaccination data contract.
        /// On local or null records System is set to InformationSystem.Local.
        /// </summary>
        /// <remarks>
        /// This flag is used to enable local changes on patient <see cref="VaccinationDataContract"/> from other information system <see cref="InformationSystem"/>.
        /// </remarks>
        public InformationSystem System => this.Binding?.System ?? InformationSystem.Local;

        /// <summary>
        /// Gets the SystemName.
        /// </summary>
        public string SystemName => EnumHelper<InformationSystem>.GetLocalizedText(this.System);

        /// <summary>
        /// Gets a value indicating whether the view model is bound to local vaccination record.
        /// If is True, vaccination can be updated or deleted.
        /// </summary>
        public bool IsLocalSystem => this.System == InformationSystem.Local;

        /// <summary>
        /// Gets the dose number.
        /// Default value if the vaccination information does not contain the dose number.
        /// </summary>
        public long DoseNumber => this.Binding == null ? 1 : this.Binding.DoseNumber;

        /// <summary>
        /// Gets a value indicating whether this vaccination has a note.
        /// </summary>
        public bool HasNote => this.Binding != null && this.Binding.Note.HasActiveNoteDetails();

        /// <summary>
        /// Refreshes the data model.
        /// </summary>
        public override void RefreshDataModel()
        {
            // Every displayed property is re-raised because the getters compute their text on each
            // read from the binding, the active culture and the active establishment; a property
            // left out here keeps stale text after a refresh.
            this.RaisePropertyChanged(() => AdministrationDate);
            this.RaisePropertyChanged(() => LastAdministrationDate);
            this.RaisePropertyChanged(() => ProductDescription);
            this.RaisePropertyChanged(() => VaccineTypes);
            this.RaisePropertyChanged(() => NextBoosterDate);
            this.RaisePropertyChanged(() => BoosterDateAndStatus);
            this.RaisePropertyChanged(() => SecondBoosterDateAndStatus);
            this.RaisePropertyChanged(() => ThirdBoosterDateAndStatus);
            this.RaisePropertyChanged(() => Refused);
            this.RaisePropertyChanged(() => Administered);
            this.RaisePropertyChanged(() => Pending);
            this.RaisePropertyChanged(() => BoosterPlanned);
            this.RaisePropertyChanged(() => Status);
            this.RaisePropertyChanged(() => RefusedLast);
            this.RaisePropertyChanged(() => RefusalReason);
            this.RaisePropertyChanged(() => AdministeredInPharmacy);
            this.RaisePropertyChanged(() => AdministeredElsewhere);
            this.RaisePropertyChanged(() => LotNumber);
            this.RaisePropertyChanged(() => ProductExpirationDate);
            this.RaisePropertyChanged(() => SigDecoded);
            this.RaisePropertyChanged(() => AdministeredQty);
            this.RaisePropertyChanged(() => AdministrationSite);
            this.RaisePropertyChanged(() => AdministrationRoute);
            this.RaisePropertyChanged(() => Vaccinator);
            this.RaisePropertyChanged(() => EstablishmentName);
            this.RaisePropertyChanged(() => PatientReaction);
            this.RaisePropertyChanged(() => IsPatientCouncellingGiven);
            this.RaisePropertyChanged(() => InformedHealthProfessional);
            this.RaisePropertyChanged(() => ReportedByTitle);
            this.RaisePropertyChanged(() => ReportedByDescription);
            this.RaisePropertyChanged(() => CreationUser);
            this.RaisePropertyChanged(() => ModificationUser);
            this.RaisePropertyChanged(() => SuppressionUser);
            this.RaisePropertyChanged(() => IsDeleted);
            this.RaisePropertyChanged(() => Comment);
            this.RaisePropertyChanged(() => this.System);
            this.RaisePropertyChanged(() => SystemName);
            this.RaisePropertyChanged(() => IsLocalSystem);
            this.RaisePropertyChanged(() => DoseNumber);
            this.RaisePropertyChanged(() => HasNote);
        }

        /// <summary>
        /// Called when provides a language update.
        /// </summary>
        /// <param name="culture">New language.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first. The getters read the culture name from the application
            // context, not from the culture argument, so refreshing afterwards re-renders every
            // date and enum text in the active culture.
            base.OnLanguageChange(culture);

            this.RefreshDataModel();
        }

        /// <summary>
        /// Sets the current individual patient vaccination data contract model.
        /// </summary>
        /// <param name="patientVaccineDataContract">Current patient vaccination data contract.</param>
        public override void SetCurrentModel(VaccinationDataContract patientVaccineDataContract)
        {
            // The binding is replaced while the item is marked inactive and loading. Dirty flags
            // are cleared before the new contract is assigned, so marks from the previous record
            // do not carry over, and Active and Loading are restored only after Binding is set.
            this.Active = false;
            this.Loading = true;

            this.ClearDirtyFlags();

            // There is no null check. A null contract leaves the item unbound, and every getter
            // then returns its unbound default.
            this.Binding = patientVaccineDataContract;
            this.Active = true;
            this.Loading = false;
        }

        /// <summary>
        /// Updates data on currency changed.
        /// </summary>
        public override void SetDirtyRow()
        {
            // Each column is first passed to HandleDirtyFlag by name and then notified, so the
            // flag is already set when the grid re-reads the value. Columns not listed here, such
            // as Status, System, LastAdministrationDate and the per-booster date-and-status texts,
            // get no dirty mark, although RefreshDataModel still notifies them.
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministrationDate));
            this.RaisePropertyChanged(() => this.AdministrationDate);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ProductDescription));
            this.RaisePropertyChanged(() => this.ProductDescription);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.VaccineTypes));
            this.RaisePropertyChanged(() => this.VaccineTypes);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.NextBoosterDate));
            this.RaisePropertyChanged(() => this.NextBoosterDate);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.RefusedLast));
            this.RaisePropertyChanged(() => this.RefusedLast);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministeredInPharmacy));
            this.RaisePropertyChanged(() => this.AdministeredInPharmacy);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministeredElsewhere));
            this.RaisePropertyChanged(() => this.AdministeredElsewhere);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.LotNumber));
            this.RaisePropertyChanged(() => this.LotNumber);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ProductExpirationDate));
            this.RaisePropertyChanged(() => this.ProductExpirationDate);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.SigDecoded));
            this.RaisePropertyChanged(() => this.SigDecoded);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministeredQty));
            this.RaisePropertyChanged(() => this.AdministeredQty);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministrationSite));
            this.RaisePropertyChanged(() => this.AdministrationSite);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministrationRoute));
            this.RaisePropertyChanged(() => this.AdministrationRoute);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Vaccinator));
            this.RaisePropertyChanged(() => this.Vaccinator);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.EstablishmentName));
            this.RaisePropertyChanged(() => this.EstablishmentName);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.PatientReaction));
            this.RaisePropertyChanged(() => this.PatientReaction);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.IsPatientCouncellingGiven));
            this.RaisePropertyChanged(() => this.IsPatientCouncellingGiven);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.InformedHealthProfessional));
            this.RaisePropertyChanged(() => this.InformedHealthProfessional);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ReportedByTitle));
            this.RaisePropertyChanged(() => this.ReportedByTitle);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ReportedByDescription));
            this.RaisePropertyChanged(() => this.ReportedByDescription);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.IsDeleted));
            this.RaisePropertyChanged(() => this.IsDeleted);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Comment));
            this.RaisePropertyChanged(() => this.Comment);

            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.DoseNumber));
            this.RaisePropertyChanged(() => this.DoseNumber);

            // It is not necessary to handle dirty flags for hide/show columns (i.e. CreationUser and ModificationUser), as they are never modified by users
        }

        #region Private methods

        /// <summary>
        /// Formats the health professional.
        /// </summary>
        /// <param name="healthProfessional">Health professional.</param>
        /// <returns>Formated health professional as text.</returns>
        private string FormatHealthProfessional(HealthProfessionalDataContract healthProfessional)
        {
            // Returns null for a missing professional, whereas the getters that call this return
            // an empty string for that case.
            if (healthProfessional == null)
            {
                return null;
            }

            // Example: first name A, last name B, type description X and license L give "A B, X
            // (L)"; without a type the result is "A B (L)". string.Format writes null names as
            // empty, so two null names leave a single space.
            string result = string.Format("{0} {1}", healthProfessional.FirstName, healthProfessional.LastName);

            // Only Description is null-checked. A null Current text formats as empty, which leaves
            // a trailing comma and space.
            if (healthProfessional.ProfessionalType != null && healthProfessional.ProfessionalType.Description != null)
            {
                result += string.Format(", {0}", healthProfessional.ProfessionalType.Description.Current);
            }

            if (!string.IsNullOrEmpty(healthProfessional.ProfessionalLicense))
            {
                result += string.Format(" ({0})", healthProfessional.ProfessionalLicense);
            }

            return result;
        }

        /// <summary>
        /// Formats the health professional.
        /// </summary>
        /// <param name="firstName">First name.</param>
        /// <param name="lastName">Last name.</param>
        /// <param name="professionalType">Profesional type.</param>
        /// <param name="license">License.</param>
        /// <returns>Formated health professional as text.</returns>
        private string FormatHealthProfessional(string firstName, string lastName, StandardProfessionalType? professionalType, string license)
        {
            // Same layout as the contract overload, but the type is an enum turned into text by
            // EnumHelper rather than a stored description. ReportedByDescription passes the
            // reporter's Identifier as the license shown in parentheses.
            string result = string.Format("{0} {1}", firstName, lastName);

            if (professionalType != null)
            {
                result += string.Format(", {0}", Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(professionalType.Value, null));
            }

            if (!string.IsNullOrEmpty(license))
            {
                result += string.Format(" ({0})", license);
            }

            return result;
        }

        /// <summary>
        /// Formats the establishment.
        /// </summary>
        /// <param name="establishment">Establishment.</param>
        /// <returns>Formated establishment as text.</returns>
        private string FormatEstablishment(EstablishmentDataContract establishment)
        {
            if (establishment == null)
            {
                return null;
            }

            // Lines are added in a fixed order (name, formatted phone, address, second address
            // line), and each is skipped when null, empty or whitespace. With all four blank the
            // result is an empty string, not null.
            var lines = new List<string>();

            if (!string.IsNullOrWhiteSpace(establishment.Name))
            {
                lines.Add(establishment.Name);
            }

            if (!string.IsNullOrWhiteSpace(establishment.PhoneNumber))
            {
                lines.Add(PhoneNumberFormatter.GetFormattedPhoneNumber(establishment.PhoneNumber, true));
            }

            if (!string.IsNullOrWhiteSpace(establishment.Address))
            {
                lines.Add(establishment.Address);
            }

            if (!string.IsNullOrWhiteSpace(establishment.AddressLine2))
            {
                lines.Add(establishment.AddressLine2);
            }

            // Environment.NewLine makes the separator follow the platform. Example: a record with
            // a name and an address but no phone or second line gives a two-line block.
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Formats the guardian.
        /// </summary>
        /// <param name="reporter">Representation of a guardian <see cref="InformantDataContract"/>.</param>
        /// <returns>Formated guardian as text.</returns>
        private string FormatGuardian(InformantDataContract reporter)
        {
            // Produces first name, last name and the relation's current text, for example "A B,
            // R". The reporter and its RelationName are dereferenced without checks, so the caller
            // must pass a guardian whose relation is set.
            return string.Format("{0} {1}, {2}", reporter.FirstName, reporter.LastName, reporter.RelationName.Current);
        }

        #endregion Private methods
    }
}
