/*
 * Response to a clinical problems request, with no members beyond its undo-capable base.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisClinicalProblemsResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
