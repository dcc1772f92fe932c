/*
 * Pregnancy status, with optional last menstrual, estimated due and delivery dates and a bool
 * Regular flag. It does not derive from DataContractBase, so it has no Id or UniqueId. Clone
 * copies all five values, and since they are enums, bools and nullable dates, the copy is fully
 * independent.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Note;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "Pregnancy")]
    public class PregnancyDataContract : ICloneable
    {
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Pregnant")]
        public PregnantType Pregnant { get; set; }

        /// <summary>
        /// Nullable, so an unknown date stays null and is not given a default DateTime.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "LastMenstrualDate")]
        public DateTime? LastMenstrualDate { get; set; }
        
        [DataMember]
        [UssIncluded(Name = "EstimatedDueDate")]
        public DateTime? EstimatedDueDate { get; set; }

        /// <summary>
        /// A plain bool, so an unset value reads false after construction.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Regular")]
        public bool Regular { get; set; }

        [DataMember]
        [UssIncluded(Name = "DeliveryDate")]
        public DateTime? DeliveryDate { get; set; }

        public object Clone()
        {
            return new PregnancyDataContract
            {
                DeliveryDate = this.DeliveryDate,
                EstimatedDueDate = this.EstimatedDueDate,
                LastMenstrualDate = this.LastMenstrualDate,
                Pregnant = this.Pregnant,
                Regular = this.Regular
            };
        }
    }
}
