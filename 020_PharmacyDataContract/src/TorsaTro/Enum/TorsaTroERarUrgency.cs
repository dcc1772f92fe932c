/*
 * Urgency as short values, Normal 0 and Urgent 1; an unset value reads as Normal.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroERarUrgency))]
    public enum TorsaTroERarUrgency : short
    {
        Normal,
        Urgent
    }
}
