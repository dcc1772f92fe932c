/*
 * Record category; Normal, value 0, is the default, followed by Private and Ehr.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum Category
    {
        Normal = 0,
        Private = 1,
        Ehr = 2
    }
}
