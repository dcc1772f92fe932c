/*
 * Describes who reported patient information: the report date, reporter type, name, identifier,
 * relation and professional type, with length and enum validators on the user-entered fields.
 * Clone returns a new instance with independent copies of the two nested objects.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "Informant")]
    public class InformantDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "ReportedDate")]
        public DateTime? ReportedDate { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Type")]
        public ReporterType Type { get; set; }

        [DataMember]
        [NullStringLengthValidator(50)]
        [UssIncluded(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember]
        [NullStringLengthValidator(50)]
        [UssIncluded(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember]
        [NullStringLengthValidator(50)]
        [UssIncluded(Name = "Identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// ObjectValidator makes validation descend into the nested Relation object instead of
        /// checking only this level.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "Relation")]
        public DataContractBase Relation { get; set; }

        /// <summary>
        /// Gets or sets the name of the relation.
        /// No validation is done because relation name is present in order to be used in DIS.
        /// </summary>
        /// <value>
        /// The name of the relation.
        /// </value>
        [DataMember]
        public StringDataContract RelationName { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "ProfessionalType")]
        public StandardProfessionalType? ProfessionalType { get; set; }

        /// <summary>
        /// Copies the informant fields but assigns no Id or UniqueId, so the copy holds whatever a
        /// newly constructed instance has there. Relation is rebuilt through the DataContractBase
        /// copy constructor and RelationName through its own Clone, so neither nested object is
        /// shared. A null stays null in both cases.
        /// </summary>
        public object Clone()
        {
	        return new InformantDataContract
	        {
		        ReportedDate = ReportedDate,
		        Type = Type,
		        FirstName = FirstName,
		        LastName = LastName,
		        Identifier = Identifier,
		        ProfessionalType = ProfessionalType,
		        Relation = Relation == null ? null : new DataContractBase(Relation),
		        RelationName = RelationName == null ? null : (StringDataContract)RelationName.Clone()
	        };
        }
    }
}
