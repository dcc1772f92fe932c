/*
 * Holds a consent form's import fields and supports copying: Clone creates a new instance and
 * passes it to CopyTo, which fills the target with this form's values, cloning the two
 * StringDataContract fields and assigning the rest directly.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped here for simplicity.")]
    public class ConsentFormDataContract : CdmDataContractBase, System.ICloneable
    {
        #region Properties

        [DataMember]
        [StandardImportField]
        public StringDataContract Name { get; set; }

        [DataMember]
        [StandardImportField]
        public string Type { get; set; }

        [DataMember]
        [StandardImportField]
        public StringDataContract Text { get; set; }

        [DataMember]
        [StandardImportField]
        public short Version { get; set; }

        [DataMember]
        [StandardImportField]
        public ConsentFormState AllowedStates { get; set; }

        [DataMember]
        [StandardImportField]
        public bool AllowOnBehalf { get; set; }

        /// <summary>
        /// Nullable; CopyTo passes a null through unchanged.
        /// </summary>
        [DataMember]
        [StandardImportField]
        public short? Duration { get; set; }

        [DataMember]
        [StandardImportField]
        public byte Category { get; set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Because it is virtual, a derived type can override it; the result is typed as object, as
        /// ICloneable requires, so callers must cast it back.
        /// </summary>
        public virtual object Clone()
        {
            ConsentFormDataContract consentFormDataContract = new ConsentFormDataContract();
            this.CopyTo(consentFormDataContract);

            return consentFormDataContract;
        }

        /// <summary>
        /// Assigns only the eight properties declared in this class; members inherited from
        /// CdmDataContractBase keep whatever value the target already had, and a null target throws
        /// NullReferenceException.
        /// </summary>
        public void CopyTo(ConsentFormDataContract consentForm)
        {
            // Name and Text are cloned so the copy does not share those objects with the source; a
            // null source value stays null rather than throwing.
            consentForm.Name = (StringDataContract)(this.Name == null ? null : this.Name.Clone());
            consentForm.Type = this.Type;
            consentForm.Text = (StringDataContract)(this.Text == null ? null : this.Text.Clone());
            consentForm.Version = this.Version;
            consentForm.AllowedStates = this.AllowedStates;
            consentForm.AllowOnBehalf = this.AllowOnBehalf;
            consentForm.Duration = this.Duration;
            consentForm.Category = this.Category;
        }
        #endregion
    }
}
