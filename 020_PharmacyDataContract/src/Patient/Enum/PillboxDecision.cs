using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Décision prise par le professionnel
    /// </summary>
    [EnumResource(typeof(PillboxDecisionRes))]
    public enum PillboxDecision
    {
        /// <summary>
        /// Le patient est toujours concerné par le traitement et conditions inchangées depuis la date du consentement
        /// </summary>
        ContinueConditionsNotChanged,

        /// <summary>
        /// Le patient est toujours concerné par le traitement mais des conditions ont changé depuis la date du consentement
        /// </summary>
        ContinueConditionsChanged,

        /// <summary>
        /// Le patient n'est plus concerné par le traitement
        /// </summary>
        Stop
    }
}
