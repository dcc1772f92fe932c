namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Code systems of the CDM codesets, sent by name (ReadCodesetFromReferenceDataContract.CodeSystem,
    /// CodesetLookupDataContract.CodeSystem).
    /// </summary>
    public enum CodeSystemType
    {
        OtherIndicationCodeSystem,
        AdministrationRouteToListItem
    }
}
