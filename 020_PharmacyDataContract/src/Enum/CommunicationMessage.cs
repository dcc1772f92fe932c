using System;

namespace Pharmacy.DataContract.Enum
{
    /// <summary>
    /// ProcessingFax is zero and is the default.
    /// </summary>
    public enum CommunicationMessage { ProcessingFax, VigilanceFax, ServiceStarting }
}
