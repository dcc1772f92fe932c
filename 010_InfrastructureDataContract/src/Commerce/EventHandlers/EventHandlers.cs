/*
 * Declares three event handler delegates for a deleted, a new and an updated data contract. Each
 * delegate takes the DataContractBase and an EventArgs and returns nothing.
 */
using System;

namespace Infrastructure.DataContract.Commerce.EventHandlers
{
    public delegate void DeletedDataContractEventHandler(DataContractBase dc, EventArgs e);
    public delegate void NewDataContractEventHandler(DataContractBase dc, EventArgs e);
    public delegate void UpdatedDataContractEventHandler(DataContractBase dc, EventArgs e);
}
