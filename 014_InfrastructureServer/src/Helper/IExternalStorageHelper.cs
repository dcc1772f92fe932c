/*
 * Stores, reads and deletes images per tenant under Guid keys, with a configurable URL and a flag
 * for a tripped circuit.
 */
using System;
using System.IO;

namespace Infrastructure.Server.Helper
{

    public interface IExternalStorageHelper
    {
        Guid SendImage(short tenantId, MemoryStream image, Guid? keyId = null);
        MemoryStream ReadImage(short tenantId, Guid storageKey);
        bool DeleteImage(short tenantId, Guid storageKey);
        void SetConfigurations(string url);
        bool IsCircuitTriped { get; }
    }
}
