using Infrastructure.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// DIS preferences of a user. The constructor creates every nested member, so a new instance
    /// holds no null parts.
    /// </summary>
    [DataContract]
    public class DisUserPreferenceDataContract : DataContractBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisUserPreferenceDataContract"/> class.
        /// </summary>
        public DisUserPreferenceDataContract()
        {
            // These start empty rather than null because Clone reads them without null checks.
            ContraindicationPreferences = new List<DisUserPreferenceContraindicationDataContract>();
            MiscellaneousPreferences = new DisUserPreferenceMiscellaneousDataContract();
            BroadcastMessage = new DisBroadcastMessageDataContract();
        }

        /// <summary>
        /// Gets or sets the value to indicate if there are error for User Preference
        /// </summary>
        [DataMember]
        public bool UserPreferenceErrorVisibility { get; set; }

        /// <summary>
        /// Get or sets the value for contraindication preferences
        /// </summary>
        [DataMember]
        public List<DisUserPreferenceContraindicationDataContract> ContraindicationPreferences { get; set; }

        /// <summary>
        /// Get or sets the value for Miscellaneous preferences
        /// </summary>
        [DataMember]
        public DisUserPreferenceMiscellaneousDataContract MiscellaneousPreferences { get; set; }

        /// <summary>
        /// Gets or sets the value for broadcast message
        /// </summary>
        [DataMember]
        public DisBroadcastMessageDataContract BroadcastMessage { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>DisUserPreferenceDataContract.</returns>
        public DisUserPreferenceDataContract Clone()
        {
            // Deep copy: each contraindication preference and both nested objects are cloned, so
            // editing the copy leaves this instance unchanged.
            var userPreference = new DisUserPreferenceDataContract();
            userPreference.UserPreferenceErrorVisibility = UserPreferenceErrorVisibility;
            userPreference.ContraindicationPreferences = new List<DisUserPreferenceContraindicationDataContract>();

            // If ContraindicationPreferences was set to null after construction, this loop throws.
            foreach (var item in this.ContraindicationPreferences)
            {
                userPreference.ContraindicationPreferences.Add(item.Clone());
            }

            // Throws if either nested member was set to null after construction.
            userPreference.MiscellaneousPreferences = this.MiscellaneousPreferences.Clone();
            userPreference.BroadcastMessage = this.BroadcastMessage.Clone();
            return userPreference;
        }
    }
}
