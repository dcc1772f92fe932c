/*
 * Holds one category row for special-consideration grouping: the group type and current group, the
 * category's name and unique id, and flags for manual input and all-selection.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class GroupedCategoryThirdParty
    {
        public SpecialConsiderationType GroupType
        {
            get;
            set;
        }

        public string CurrentGroup
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }

        public Guid CategoryUniqueId { get; set; }

        public bool IsManualInput { get; set; }

        public bool IsAll { get; set; }
    }
}
