using Infrastructure.DataContract.Attributes;
using Infrastructure.Common.Resources;

namespace Infrastructure.Common.Search
{
    /// <summary>
    /// Indicates the list of available search keywords.
    /// </summary>
    [EnumResource(typeof(Resources.SearchKeyword))]
    public enum SearchKeyword
    {
        /// <summary>
        /// Indicates the first name.
        /// </summary>
		FirstName,

        /// <summary>
        /// Indicates the last name.
        /// </summary>
		LastName,

        /// <summary>
        /// Indicates the birthday.
        /// </summary>
		BirthDate,

        /// <summary>
        /// Indicates the gender.
        /// </summary>
		Gender,

        /// <summary>
        /// Indicates the PHN.
        /// </summary>
		Phn,
		
		/// <summary>
        /// Indicates the telephone number.
        /// </summary>
        Telephone,

        /// <summary>
        /// Indicates the postal code.
        /// </summary>
		PostalCode,

        /// <summary>
        /// Indicates the email.
        /// </summary>
		Email,

        /// <summary>
        /// Indicates the rx number.
        /// </summary>
		RxNumber,

        /// <summary>
        /// Indicates the transaction number.
        /// </summary>
		TxNumber,

        /// <summary>
        /// Indicates the address.
        /// </summary>
		Address,

        /// <summary>
        /// Indicates the city.
        /// </summary>
		City,

        /// <summary>
        /// Indicates the state province.
        /// </summary>
		StateProvince,

        /// <summary>
        /// Indicates the country.
        /// </summary>
		Country,

        /// <summary>
        /// Indicates the mother's first name.
        /// </summary>
		MothersFirstName,

        /// <summary>
        /// Indicates the mother's last name.
        /// </summary>
		MothersLastName,

        /// <summary>
        /// Indicates the father's first name.
        /// </summary>
		FathersFirstName,

        /// <summary>
        /// Indicates the father's last name.
        /// </summary>
        FathersLastName,

        /// <summary>
        /// Indicates the middle name.
        /// </summary>
        MiddleName,
    }
}
