/*
 * Holds one shared order for fourteen ContactTypeContactInfo values, starting with Personal and
 * ending with Other; a value's position in the list gives its rank.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.Common
{
    public static class ContactTypeContactInfoExtensions
    {
        /// <summary>
        /// The field is readonly but the list is not, so any caller can add, remove or reorder
        /// entries and change the order every reader sees.
        /// </summary>
        public static readonly List<ContactTypeContactInfo> OrderedList = new List<ContactTypeContactInfo>()
        {
            ContactTypeContactInfo.Personal,
            ContactTypeContactInfo.Partner,
            ContactTypeContactInfo.Mother,
            ContactTypeContactInfo.Father,
            ContactTypeContactInfo.Tutor,
            ContactTypeContactInfo.Son,
            ContactTypeContactInfo.Daughter,
            ContactTypeContactInfo.Friend,
            ContactTypeContactInfo.Neighbour,
            ContactTypeContactInfo.School,
            ContactTypeContactInfo.Daycare,
            ContactTypeContactInfo.Nurse,
            ContactTypeContactInfo.SocialWorker,
            ContactTypeContactInfo.Other
        };

    }

}
