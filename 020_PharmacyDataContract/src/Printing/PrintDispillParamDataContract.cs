/*
 * Print request for a Dispill compliance pack. It builds on the patient and prescription-services
 * base and adds the pack's start date, day count, pack type, copy count and preview choice.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintDispillParamDataContract : PrintingParamDataContractBase
    {
        [DataMember]
        public DateTime DispillStartDate { get; set; }

        /// <summary>
        /// Stored as a short, so a day count above 32767 cannot be carried.
        /// </summary>
        [DataMember]
        public short DispillDaysCount { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }

        [DataMember]
        public CompliancePackType Type { get; set; }
    }
}
