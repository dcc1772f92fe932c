/*
 * A byte-backed list of agreements numbered 0–18 without gaps, tied to its resource class. Cpha is
 * 0, so the default value is Cpha rather than None, which is 18.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdjudicatorAgreementType))]
    public enum AdjudicatorAgreementType : byte
    {
        Cpha = 0,
        Ramq = 1,
        /// <summary>
        /// The PfssAqpp members sit at 2–5 and 7, split by Odb at 6.
        /// </summary>
        PfssAqppVeteransAffairs = 2,
        PfssAqppNihb = 3,
        PfssAqppRcmp = 4,
        PfssAqppNationalDefence = 5,
        Odb = 6,
        PfssAqppRefugees = 7,

        FedReciprocity = 8,

        NUPGP = 9,

        PAT = 10,

        Private = 11,

        Acadie = 12,

        Restigouche = 13,

        Maritimes = 14,

        RestigoucheNationalDefence = 15,

        Refugees = 16,
        PharmaNetComm = 17,
        /// <summary>
        /// No adjudicator agreement (no patient card).
        /// </summary>
        None = 18
    }
}
