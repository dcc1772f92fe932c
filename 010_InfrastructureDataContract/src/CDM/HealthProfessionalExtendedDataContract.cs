using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents a <c>HealthProfessional</c> together with its professional services.
    /// </summary>
    public class HealthProfessionalExtendedDataContract : HealthProfessionalDataContract
    {
        public HealthProfessionalExtendedDataContract()
        {
        }

        /// <summary>
        /// A null source leaves every property at its default rather than throwing, so callers get
        /// an empty contract.
        /// </summary>
        public HealthProfessionalExtendedDataContract(HealthProfessionalDataContract data)
        {
            if (data != null)
            {
                // The base Clone fills the inherited fields into this instance;
                // ProfessionalServices stays null because the base type does not carry it.
                data.Clone(this);
            }
        }

        /// <summary>
        /// Gets or sets the health professional professional services.
        /// </summary>
        /// <value>The health professional professional services.</value>
        #region Datamembers  

        [DataMember]       
        public string ProfessionalServices { get; set; }
        #endregion

        #region Cloning

        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <param name="copy">The copy of this object</param>
        public void Clone(HealthProfessionalExtendedDataContract copy)
        {
            // Set before the base copy so the derived field is filled even if the base Clone only
            // copies inherited members.
            copy.ProfessionalServices = this.ProfessionalServices;
            base.Clone(copy);
        }

        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <returns>Copy of the object</returns> 
       public object Clone()
        {
            // The new instance starts empty, so every field it ends up with comes from the Clone
            // overload.
            var obj = new HealthProfessionalExtendedDataContract();
            Clone(obj);
            return obj;
        }


        #endregion
    }
}
