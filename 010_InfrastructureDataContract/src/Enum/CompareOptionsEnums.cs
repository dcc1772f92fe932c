namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Options à comparer dans l'actualisation des données du patient
    /// </summary>
    public enum CompareOptions
    {
        /// <summary>
        /// Members are numbered implicitly from 0 in declaration order, so new options go at the
        /// end.
        /// </summary>
        FirstName,

        LastName,

        AlterFirstName,

        AlterLastName,

        MiddleName,

        Gender,

        Phn,

        BirthDate,

        AddressCity,

        AddressPostalCode,

        AddressProvince,

        AddressStreetName,

        AddressStreetNumber,

        AddressUnitSuiteApt,

        AddressCountry,

        ContactHomePhone,

        ContactWorkPhone,

        ContactCellPhone,

        ContactEmailAddress,

        ContactPagerPhone,

        MotherLastName,

        MotherFirstName,

        FatherLastName,

        FatherFirstName,
        PhoneFax = 24
    }

    /// <summary>
    /// Choix de la sélection dans la fenetre de comparaison des patients
    /// </summary>
    public enum CompareSelectionChoice
    {
        /// <summary>
        /// None is 0, the default, and means neither side was selected.
        /// </summary>
        None,
        Local,
        Remote
    }
}
