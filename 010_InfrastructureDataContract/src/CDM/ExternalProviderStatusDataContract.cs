using System;
using System.Linq;

using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Extarnal provider datacontract
    /// </summary>
    public class ExtarnalProviderDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets NameEn
        /// </summary>
        [DataMember]
        public string NameEn { get; set; }

        /// <summary>
        /// Gets or sets NameFr
        /// </summary>
        [DataMember]
        public string NameFr { get; set; }

        /// <summary>
        /// Gets the Name according to the current culture
        /// </summary>
        public string Name
        {
            get 
            { 
                // Only the exact culture name "fr-CA" picks NameFr. Every other culture, including
                // "fr-FR", gets NameEn.
                return System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "fr-CA" ? NameFr : NameEn; 
            }
        }
    }

    /// <summary>
    /// External provider status datacontract
    /// </summary>
    public class ExternalProviderStatusDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets external provider unique Id
        /// </summary>
        [DataMember]
        public Guid ExternalProviderUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the external provider
        /// </summary>
        [DataMember]
        public ExtarnalProviderDataContract ExternalProvider { get; set; }

        /// <summary>
        /// Gets or sets external provider status
        /// </summary>
        [DataMember]
        public ServerStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the status datetime
        /// </summary>
        [DataMember]
        public DateTime StatusDateTime { get; set; }

        /// <summary>
        /// Gets or sets the status change user unique id
        /// </summary>
        [DataMember]
        public Guid? StatusUserId { get; set; }

        /// <summary>
        /// Gets or sets the user who changed for the last time the external provider status
        /// </summary>
        [DataMember]
        public ApplicationUserDataContract StatusChangeUser { get; set; }

        /// <summary>
        /// Gets or sets the expected recovery date time
        /// </summary>
        [DataMember]
        public DateTime? ExpectedRecoveryDateTime { get; set; }

        /// <summary>
        /// Gets a value indicating if it's a windows service
        /// </summary>
        public bool IsWindowsService
        {
            get 
            { 
                // Membership in the ExternalProviderWindowsServices set decides this. An id that
                // is not in the set, including Guid.Empty, is treated as an external provider.
                return Common.ConstantUniqueIds.ExternalProviderWindowsServices.Contains(ExternalProviderUniqueId);
            }
        }

        /// <summary>
        /// Gets a value indicating if it's an external provider
        /// </summary>
        public bool IsExternalProvider
        {
            get
            {
                // Always the opposite of IsWindowsService, so every status falls into exactly one
                // of the two groups.
                return !IsWindowsService;
            }
        }
    }
}
