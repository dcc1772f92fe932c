/*
 * Numbers allergy categories 0–4 and gives each a System.ComponentModel Description string that
 * reflection can read. The attribute also ties the enum to its resource class.
 */
using System.ComponentModel;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AllergyCategory))]
    public enum AllergyCategory : int
    {
        [Description("")]
        None = 0,
        [Description("DA")]
        Drug = 1,
        [Description("FA")]
        Food = 2,
        [Description("EA")]
        Environmental = 3,
		[Description("MA")]
		Miscellaneous = 4
    }
}
