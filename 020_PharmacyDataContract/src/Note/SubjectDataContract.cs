/*
 * Note subject whose name must be 1 to 150 characters; equality compares unique ids, and Clone
 * copies the id, unique id and name.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Note
{
    [DataContract]
    public class SubjectDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [StringLengthValidator(1, 150)]
        public string Name { get; set; }

        /// <summary>
        /// Any DataContractBase with the same UniqueId counts as equal, even one of another type;
        /// null or a non-contract object gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is DataContractBase)
            {
                return UniqueId.Equals(((DataContractBase)obj).UniqueId);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return new SubjectDataContract  { Id = Id, UniqueId = UniqueId, Name = Name };
        }
    }
}
