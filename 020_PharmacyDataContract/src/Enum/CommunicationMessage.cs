using System;

namespace Pharmacy.DataContract.Enum
{
    /// <summary>
    /// The single member is zero and is the default.
    /// </summary>
    public enum CommunicationMessage { ProcessingFax, VigilanceFax }
}
