/*
 * Extends the special-program contract with substance administration settings and an OID. It adds
 * a clone, a code-based equality test and an extension that detects the auto-select
 * authorization-code type. Clone rebuilds a new instance member by member. The static Equals
 * compares Code alone, so two programs with different ids but the same code count as equal.
 */
#region

using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

#endregion

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisSpecialProgramDataContract : SpecialProgramDataContract, ICloneable
    {
        #region Properties

        [DataMember]
        public SubstanceAdministrationType SubstanceAdministrationType { get; set; }

        [DataMember]
        public SubstanceAdministrationReasonType? SubstanceAdministrationReasonType { get; set; }

        [DataMember]
        public SubstanceAdministrationReason? SubstanceAdministrationReason { get; set; }

        [DataMember]
        public string OID { get; set; }

        #endregion //Properties

        /// <summary>
        /// Description, program type and third party are copied through their own Clone, so the
        /// copy does not share those objects; the ?. operator keeps a null in any of them null. All
        /// other members are copied by assignment.
        /// </summary>
        public object Clone()
        {
            return new DisSpecialProgramDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Code = Code,
                Description = (StringDataContract)Description?.Clone(),
                SpecialProgramType = (SpecialProgramTypeDataContract)SpecialProgramType?.Clone(),
                ThirdParty = (ThirdPartyDataContract)ThirdParty?.Clone(),
                StandardSpecialProgram = StandardSpecialProgram,
                SubstanceAdministrationType = SubstanceAdministrationType,
                SubstanceAdministrationReasonType = SubstanceAdministrationReasonType,
                SubstanceAdministrationReason = SubstanceAdministrationReason,
                OID = OID
            };
        }

        #region static functions

        /// <summary>
        /// Two nulls are equal and a null against an instance is not; otherwise only Code decides.
        /// For example, codes "A1" and "A1" match even when Id differs.
        /// </summary>
        public static bool Equals(DisSpecialProgramDataContract disSpecialProgram1,
            DisSpecialProgramDataContract disSpecialProgram2)
        {
            if (disSpecialProgram1 == null && disSpecialProgram2 == null) return true;

            return disSpecialProgram1 != null && disSpecialProgram2 != null
                                              && disSpecialProgram1.Code == disSpecialProgram2.Code;
        }

        #endregion static functions
    }

    public static class DisSpecialProgramDataContractExtensions
    {
        public static bool IsAuthorizationCode(this DisSpecialProgramDataContract datacontract)
        {
            // Returns false for a null contract instead of throwing, so it can be called on an
            // unset program.
            return datacontract != null ? datacontract.SubstanceAdministrationType == SubstanceAdministrationType.AutoSelectAuthorizationCode: false;
        }
    }
}
