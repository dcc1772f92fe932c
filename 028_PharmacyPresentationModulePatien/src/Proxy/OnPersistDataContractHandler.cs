/*
 * Declares a void callback type whose handlers must assign all three out values (a string key, an
 * object and a dirty-flag collection) before returning.
 */
using Pharmacy.DataContract.Common;
using System;
namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public delegate void OnPersistDataContractHandler(Object sender, out string key, out Object contextToPersist,
        out DirtyFlagCollectionDataContract dirtyFlagCollection);
}
