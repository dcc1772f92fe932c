/*
 * Describes how a prescription is to be taken: the sig and its decoded forms, indication, PRN
 * flag, administration calendar and route, per-product sigs and ingestion records. Rules come only
 * from attributes, which take effect when a validator runs on the instance. Sig and Indication use
 * NullStringLengthValidator with 200 as the first argument but differ in the second, and
 * SigDecoded must not be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;






namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxDosage
    {
        /// <summary>
        /// Sig is also tagged with PrintingMetaData, which marks it as the Sig item to the printing
        /// code.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(200, false, true, MessageTemplate = "NullStringLengthValidator")]
        [PrintingMetaData(PrintingMetaDataItem.Sig)]
        public string Sig { get; set; }

        /// <summary>
        /// Validation fails when SigDecoded is null; SigDecodedNonLatin and IndicationDecoded have
        /// no such check.
        /// </summary>
        [DataMember]
        [NotNullValidator(MessageTemplate = "NotNullValidator")]
        public string SigDecoded { get; set; }

        [DataMember]
        public string SigDecodedNonLatin { get; set; }


        [DataMember]
        [NullStringLengthValidator(200, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string Indication { get; set; }



        [DataMember]
        public string IndicationDecoded
        {
            get; set;
        }

        /// <summary>
        /// Non-nullable, so an omitted value reads as false.
        /// </summary>
        [DataMember]
        public bool IsPrn
        {
            get; set;
        }

        [DataMember]
        public HoaCalendarDataContract HoaCalendar
        {
            get; set;
        }

        /// <summary>
        /// A plain Guid with no validator, so a dosage without a route carries Guid.Empty here;
        /// AdministrationRouteName alone carries the ViewModelProperty marking.
        /// </summary>
        [DataMember]
        public Guid AdministrationRouteUniqueId
        {
            get; set;
        }

        [DataMember]
        [ViewModelProperty(CanBeMandatory = true)]
        public string AdministrationRouteName
        {
            get; set;
        }

        [DataMember]
        public ProductSigDataContract[] ProductSigs
        {
            get; set;
        }

        [DataMember]
        public PrescriptionServiceIngestionDataContract[] PrescriptionServiceIngestions
        {
            get;
            set;
        }
    }
}
