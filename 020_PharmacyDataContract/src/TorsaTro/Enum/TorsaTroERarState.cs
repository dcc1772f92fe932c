using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    /// <summary>
    /// État des eRARs
    /// </summary>
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroERarState))]
    public enum TorsaTroERarState : short
    {
        // from 0 to 1: creation
        /// <summary>
        /// New eRAR
        /// </summary>
        Created,
        // from 1 to 2: Send to another organization
        /// <summary>
        /// Sent to another organization
        /// </summary>
        Sent,
        // from 2 to 4: answer received from another organization
        /// <summary>
        /// Replied by another organization
        /// </summary>
        Replied,
        /// <summary>
        /// Declined is 3 and Closed is 4. The numeric ranges in the comments above rely on this
        /// member order.
        /// </summary>
        Declined,
        Closed,
        // put aside by the pharmacy before sending
        Deferred,
        // the answer could not be delivered
        Failure,
        // the prescription was signed
        Signed
    }
}
