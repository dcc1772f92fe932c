/*
 * Operation on a prescription service; Update, value 0, is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum PrescriptionServiceOperation
    {
        Update = 0,
        Delete = 1,
        Invoice = 2
    }
}
