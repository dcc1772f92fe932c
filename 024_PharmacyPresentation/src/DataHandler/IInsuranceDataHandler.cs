using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using System;

namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// Insurance data handler interface
    /// </summary>
    public interface IInsuranceDataHandler
    {
        /// <summary>
        /// Read all with cards.
        /// </summary>
        /// <returns>
        /// An array of InsuranceDataContract.
        /// </returns>
        InsuranceDataContract[] ReadAllWithCards();

        /// <summary>
        /// Reads the insurance card.
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns>A CardDataContract.</returns>
        CardDataContract ReadInsuranceCard(DataContractBase card);

        /// <summary>
        /// Reads the provincial insurance card.
        /// </summary>
        /// <param name="province">The province.</param>
        /// <returns>A CardDataContract.</returns>
        CardDataContract ReadProvincialInsuranceCard(Guid province);

        /// <summary>
        /// Read RAMQ.
        /// </summary>
        /// <returns>An InsuranceDataContract.</returns>
        InsuranceDataContract ReadRamq();

        /// <summary>
        /// Reads the ramq card.
        /// </summary>
        /// <returns>A CardDataContract.</returns>
        CardDataContract ReadRamqCard();

        /// <summary>
        /// Determines whether [is ramq card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is ramq card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsRamqCard(DataContractBase card);

        /// <summary>
        /// Determines whether [is veterans affairs card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is veterans affairs card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsVeteransAffairsCard(PatientCardDataContract card);

        /// <summary>
        /// Determines whether [is rcmp card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is rcmp card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsRcmpCard(PatientCardDataContract card);

        /// <summary>
        /// Determines whether [is national defence card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is national defence card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsNationalDefenceCard(PatientCardDataContract card);

        /// <summary>
        /// Determines whether [is refugees card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is refugees card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsRefugeesCard(PatientCardDataContract card);

        /// <summary>
        /// Determines whether [is odb card] [the specified card].
        /// </summary>
        /// <param name="card">The card.</param>
        /// <returns><c>true</c> if [is odb card] [the specified card]; otherwise, <c>false</c>.</returns>
        bool IsOdbCard(PatientCardDataContract card);
    }
}
