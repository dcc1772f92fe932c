/*
 * Detail response with no members beyond DisPrescriptionResponseDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.DIS
{
    public class DisPrescriptionDetailResponseDataContract : DisPrescriptionResponseDataContract
    {
    }
}
