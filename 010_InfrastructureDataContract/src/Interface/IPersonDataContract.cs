namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Common interface to any data contracts dealing with a Person
    /// </summary>
    public interface IPersonDataContract
    {
        /// <summary>
        /// First name of the user
        /// </summary>
        string FirstName { get; }
        /// <summary>
        /// Alternate first name of the person
        /// </summary>
        string AlternateFirstName { get; }
        /// <summary>
        /// Last name of the person
        /// </summary>
        string LastName { get; }
        /// <summary>
        /// Alternate last name of the person
        /// </summary>
        string AlternateLastName { get; }
    }

    /// <summary>
    /// Common interface to any data contracts dealing with a Person having a provider license number. e.g: Pharmacists
    /// </summary>
    public interface IPersonWithProfessionalLicenseDataContract : IPersonDataContract
    {
        /// <summary>
        /// The provider license number. This is logically used for pharmacists.
        /// </summary>
        string ProfessionalLicense { get; }
    }
}
