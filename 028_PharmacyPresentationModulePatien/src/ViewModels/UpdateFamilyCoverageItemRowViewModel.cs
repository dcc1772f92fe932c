/*
 * Wraps one family-coverage entry as a selectable row. Setting UpdateFamilyCoverage seeds the
 * beneficiary choice and the check state. Read-only properties format the name, phone, home
 * address and birth date for display, and Convert turns the row into a selection contract. Changes
 * to the beneficiary or the check state are passed up to the owning item view model, which
 * recomputes its select-all flag and the dialog's save-command availability. The patient module
 * controller is created lazily, on the first province lookup.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class UpdateFamilyCoverageItemRowViewModel : ContainerViewModel,
                                                        IUpdateFamilyCoverageItemRowViewModel
    {
        private UpdateFamilyCoverageDataContract _updateFamilyCoverage;
        /// <summary>
        /// Owning item. AddRow assigns it after UpdateFamilyCoverage, so the IsChecked and
        /// CurrentBeneficiary changes made by that setter do not yet reach the parent or the
        /// dialog.
        /// </summary>
        public UpdateFamilyCoverageItemViewModel Parent;
        private readonly Lazy<IPatientModuleController> _patientModuleController;

        public UpdateFamilyCoverageItemRowViewModel(Func<IPatientModuleController> patientModuleController) : base(typeof(UpdateFamilyCoverageItemRowViewModel).Name)
        {
            // The factory is not invoked until PatientModuleController is first read, and the Lazy
            // then reuses that one instance.
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleController);
        }

        public UpdateFamilyCoverageDataContract UpdateFamilyCoverage
        {
            get 
            {
                return _updateFamilyCoverage;
            }
            set
            {
                _updateFamilyCoverage = value;
                // A null contract clears the field but keeps the previous beneficiary and check
                // values. A non-null contract goes through the property setters, which notify only
                // when the value actually differs.
                if (_updateFamilyCoverage != null)
                {
                    CurrentBeneficiary = _updateFamilyCoverage.Beneficiary;
                    IsChecked = _updateFamilyCoverage.IsPatientFile;
                }
            }
        }

        public string FirstName
        {
            get
            {
                return (UpdateFamilyCoverage != null) ? UpdateFamilyCoverage.FirstName : null;
            }
        }

        public string LastName
        {
            get
            {
                return (UpdateFamilyCoverage != null) ? UpdateFamilyCoverage.LastName : null;
            }
        }

        public string Phone
        {
            get
            {
                if (UpdateFamilyCoverage != null && UpdateFamilyCoverage.ContactInfoCollection != null)
                {
                    // Takes the first non-null entry whose category is phone; entries in other
                    // contact categories are ignored.
                    ContactInfoDataContract phone = UpdateFamilyCoverage.ContactInfoCollection.FirstOrDefault(ci => ci != null && (ci.Entry != null && ci.Entry.Category == CategoryContactInfo.Phone));
                    if (phone == null || phone.Entry == null || phone.Entry.TypeValue == null)
                        return null;
                    // A stored value that is not digits only is shown as entered; a ten-digit
                    // value 5145551234 displays as "514 555-1234".
                    long number;
                    if (!long.TryParse(phone.Entry.TypeValue, out number))
                        return phone.Entry.TypeValue;
                    return string.Format("{0:### ###-####}", number);
                }
                return null;
            }
        }

        private IEnumerable<ProvinceDataContract> ProvinceList
        {
            get { return PatientModuleController.GetProvinceList(); }
        }

        private IPatientModuleController PatientModuleController
        {
            get { return _patientModuleController.Value; }
        }

        public string Address
        {
            get
            {
                if (UpdateFamilyCoverage == null || UpdateFamilyCoverage.AddressHome == null)
                    return string.Empty;
                AddressDataContract address = UpdateFamilyCoverage.AddressHome;
                // The street number is left out when it is missing or not positive. Invariant
                // culture keeps its digits independent of the UI culture.
                string streetNumber = (address.StreetNumber.HasValue && address.StreetNumber.Value > 0) ? address.StreetNumber.Value.ToString(CultureInfo.InvariantCulture) + " " : string.Empty;
                string streetName = (!string.IsNullOrEmpty(address.StreetName)) ? address.StreetName + ", " : string.Empty;
                string city = (!string.IsNullOrEmpty(address.City)) ? address.City + ", " : string.Empty;
                // A province reference is matched by UniqueId in the controller's list and shown
                // by its current name with a comma. If no id matches, only the comma remains.
                // Without a reference, the free-text ProvinceName is used with no comma.
                string province = (address.Province != null) ? ProvinceList.Where(p => p.UniqueId == address.Province.UniqueId).Select(p => p.Name.Current).FirstOrDefault() + ", " : (address.ProvinceName ?? string.Empty);
                string postalCode = address.PostalCode ?? string.Empty;
                string[] addressList = { streetNumber, streetName, city, province, postalCode };
                // Empty pieces are dropped before joining, so a missing part adds no extra space.
                // The separators come from the pieces themselves.
                return string.Join(" ", addressList.Where(item => !string.IsNullOrEmpty(item)));
            }
        }

        public string BirthDate
        {
            get
            {
                if (UpdateFamilyCoverage == null || !UpdateFamilyCoverage.BirthDate.HasValue)
                    return string.Empty;
                // Formatted with the current culture's short date pattern.
                return UpdateFamilyCoverage.BirthDate.Value.ToShortDateString();
            }
        }

        public bool IsBeneficiaryEnable
        {
            get
            {
                // The beneficiary can be chosen only for rows that add coverage. For any other
                // event type the selector stays disabled.
                return UpdateFamilyCoverage != null
                       && UpdateFamilyCoverage.EventType == Infrastructure.DataContract.EventsHistory.Enum.EventType.Addition;
            }
        }

        public ObservableCollection<Beneficiary?> BeneficiaryList
        {
            get
            {
                if (UpdateFamilyCoverage == null || UpdateFamilyCoverage.CardBeneficiaries == null)
                    return new ObservableCollection<Beneficiary?>();
                // A new collection is built on every read. Values are ordered by their position in
                // OrderedBeneficiary.OrderedList, and a null value sorts with key 0.
                return new ObservableCollection<Beneficiary?>(UpdateFamilyCoverage.CardBeneficiaries.Select(i => (Beneficiary?)i.Beneficiary).OrderBy(m => m == null ? 0 : OrderedBeneficiary.OrderedList.IndexOf((Beneficiary)m)));
            }
        }

        private Beneficiary? _currentBeneficiary;
        public Beneficiary? CurrentBeneficiary
        {
            get { return _currentBeneficiary; }
            set
            {
                // The equality check prevents repeated notifications and repeated save
                // re-evaluation when the same value is set again.
                if (value == _currentBeneficiary)
                    return;
                _currentBeneficiary = value;
                RaisePropertyChanged(() => CurrentBeneficiary);
                // Save depends on checked Addition rows having a beneficiary, so the dialog (the
                // parent's parent) must re-query its SaveCommand.
                if (Parent != null && Parent.Parent != null)
                {
                    Parent.Parent.SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked == value)
                    return;
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
                // Lets the item recompute its select-all flag, which in turn re-queries the
                // dialog's save command.
                if (Parent != null)
                {
                    Parent.SetIsAllChecked();
                }
            }
        }

        /// <summary>
        /// Sets the check state without the equality test and without calling the parent. The
        /// select-all loop uses it so rows do not call back into SetIsAllChecked while that loop is
        /// running.
        /// </summary>
        public void SetIsCheck(bool isChecked)
        {
            _isChecked = isChecked;
            RaisePropertyChanged(() => IsChecked);
        }

        /// <summary>
        /// Returns null when no entry is set. The beneficiary comes from the row's current
        /// selection rather than from the contract's original Beneficiary.
        /// </summary>
        public UpdateFamilyCoverageSelectionDataContract Convert()
        {
            if (UpdateFamilyCoverage == null)
                return null;
            UpdateFamilyCoverageSelectionDataContract updateFamilyCoverageSelection = new UpdateFamilyCoverageSelectionDataContract
            {
                PatientUniqueId = UpdateFamilyCoverage.PatientUniqueId,
                CardUniqueId = UpdateFamilyCoverage.CardUniqueId,
                FamilyPatientCardUniqueId = UpdateFamilyCoverage.FamilyPatientCardUniqueId,
                PatientCardUniqueId = UpdateFamilyCoverage.PatientCardUniqueId,
                Beneficiary = CurrentBeneficiary,
                FirstName = UpdateFamilyCoverage.FirstName,
                LastName = UpdateFamilyCoverage.LastName,
                BirthDate = UpdateFamilyCoverage.BirthDate,
                Gender = UpdateFamilyCoverage.Gender
            };
            return updateFamilyCoverageSelection;
        }
    }
}
