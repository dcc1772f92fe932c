/*
 * Wraps one group for display in a list, passing number and name straight through and building
 * address and phone texts from its long-term-care block; the contract is held as given and handed
 * back by GetGroupDataContract.
 */
using Infrastructure.DataContract.Formatter;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class GroupItemViewModel : NotificationObject
    {
        private readonly GroupDataContract _groupDataContract;

        public GroupItemViewModel(GroupDataContract group)
        {
            _groupDataContract = group;
        }

        public string Number
        {
            get { return _groupDataContract.Number; }
        }

        public string Name
        {
            get { return _groupDataContract.Name; }
        }

        public string Address
        {
            get
            {
                // Address, city and postal code are joined with single spaces; a null part adds
                // nothing but its spaces remain, and a group with no block gives an empty string.
                return _groupDataContract.LongTermCare == null
                    ? string.Empty
                    : _groupDataContract.LongTermCare.Address + " " + _groupDataContract.LongTermCare.City + " " + _groupDataContract.LongTermCare.PostalCode;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return _groupDataContract.LongTermCare == null
                    ? string.Empty
                    : PhoneNumberFormatter.GetFormattedPhoneNumber(_groupDataContract.LongTermCare.PhoneNumber, true);
            }
        }

        public string FaxNumber
        {
            get
            {
                return _groupDataContract.LongTermCare == null
                    ? string.Empty
                    : PhoneNumberFormatter.GetFormattedPhoneNumber(_groupDataContract.LongTermCare.FaxNumber, true);
            }
        }

        /// <summary>
        /// Returns the same instance passed to the constructor, so changes made through it show up
        /// in these getters on their next read.
        /// </summary>
        public GroupDataContract GetGroupDataContract()
        {
            return _groupDataContract;
        }
    }
}
