/*
 * Adds no members of its own to the individual contract it extends.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class PatientDataContract : IndividualDataContract
    {
    }
}
