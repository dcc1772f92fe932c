/*
 * Serializable medication description with codes, names, form, strength, container details and an
 * ingredient array. Clone gives the copy its own nested text contracts and its own ingredient
 * objects, so editing them in one instance does not touch the other.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    [DataContract]
    public class DisMedication : ICloneable
    {
        #region Properties

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string FormCode { get; set; }

        [DataMember]
        public StringDataContract FormCodeStr { get; set; }

        [DataMember]
        public StringDataContract FormCodeDescription { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public float? ContainerQty { get; set; }

        [DataMember]
        public ObservationUnit ContainerQtyUnit { get; set; }

        [DataMember]
        public string ContainerType { get; set; }

        [DataMember]
        public StringDataContract ContainerTypeDescription { get; set; }

        /// <summary>
        /// May be null. When it is set, Clone expects every element to be non-null.
        /// </summary>
        [DataMember]
        public DisIngredient[] Ingredients { get; set; }

        #endregion

        /// <summary>
        /// Strings and the quantity values are assigned directly, and ContainerQtyUnit is carried
        /// over as-is. Each StringDataContract member is cloned and cast with as; a null member
        /// stays null. Ingredients becomes a new array built by cloning each element, so a null
        /// element makes i.Clone() throw NullReferenceException. For example, three ingredients
        /// yield a new three-element array of fresh copies.
        /// </summary>
        public object Clone()
        {
            return new DisMedication()
            {
                Type = Type,
                Code = Code,
                Name = Name,
                Description = Description,
                FormCode = FormCode,
                FormCodeStr = FormCodeStr != null ? FormCodeStr.Clone() as StringDataContract : null,
                FormCodeDescription = FormCodeDescription != null ? FormCodeDescription.Clone() as StringDataContract : null,
                Strength = Strength,
                ContainerQty = ContainerQty,
                ContainerQtyUnit = ContainerQtyUnit,
                ContainerType = ContainerType,
                ContainerTypeDescription = ContainerTypeDescription != null ? ContainerTypeDescription.Clone() as StringDataContract : null,
                Ingredients = Ingredients != null ? Ingredients.Select(i => i.Clone() as DisIngredient).ToArray() : null
            };
        }
    }
}
