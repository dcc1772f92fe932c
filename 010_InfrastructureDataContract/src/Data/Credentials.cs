using System;

namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Contains credential information for authenticating via the proxy.
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the workstation uid.
        /// </summary>
        /// <value>The workstation uid.</value>
        public Guid WorkstationUid { get; set; }

        /// <summary>
        /// Has no summary, unlike its neighbours; carries the unique id of the establishment.
        /// </summary>
        public Guid EstablishmentUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the UID of the current responsible pharmacist.
        /// </summary>
        /// <value>The user uid.</value>
        public Guid PharmacistUid { get; set; }

        /// <summary>
        /// Gets or sets the id of the tenant.
        /// </summary>
        /// <value>A number</value>
        public short TenantId { get; set; }

        /// <summary>
        /// Gets or sets the Unique id of the tenant.
        /// </summary>
        /// <value>A Guid</value>
        public Guid TenantUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Name of the tenant.
        /// </summary>
        /// <value>The Tenant name.</value>
        public string TenantName { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the owner of these credentials (e.g. the device agent).
        /// </summary>
        /// <value>A Guid</value>
        public Guid OwnerUid { get; set; }
    }
}
