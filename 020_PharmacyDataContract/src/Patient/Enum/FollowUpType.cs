/*
 * Follow-up categories linked to a resource type through EnumResource; values follow declaration
 * order, so Unassigned is 0 and is the default of an unset field.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(global::Pharmacy.DataContract.Ressource.Patient.Enum.FollowUpType))]
    public enum FollowUpType
    {
        Unassigned,
        Other,
        TherapeuticEfficiency,
        SecondaryEffect,
        Observance,
        PrescriberCall,
        AuthorizationValidity,
        ClinicalService
    }
}
