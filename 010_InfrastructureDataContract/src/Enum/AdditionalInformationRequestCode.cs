namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The additional information that a third party asks for with a claim.
    /// </summary>
    public enum AdditionalInformationRequestCode
    {
        PatientPayAmountCode = 0
    }
}
