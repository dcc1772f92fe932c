using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Destinataire d'un conseil
    /// </summary>
    [EnumResource(typeof(Resources.Enum.AdviceRecipient))]
    public enum AdviceRecipient
    {
        /// <summary>
        /// Zero is Undefined, so an unset recipient reads as unknown.
        /// </summary>
        Undefined = 0,	//Inconnu
        Patient = 1,
        Spouse = 2,			//Conjoint
        Parent = 3,
        Child = 4,
        Stakeholder = 5,  //Partie prenante
        Other = 6        //Autre
    }
}
