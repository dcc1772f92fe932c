/*
 * Declares a serializable data contract class that has no members.
 */
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxAdminServTraining
    {
        #region Properties

        #endregion Properties
    }
}
