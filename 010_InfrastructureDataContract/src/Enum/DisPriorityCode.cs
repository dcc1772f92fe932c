namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Priority of a given event related to DIS Context
    /// </summary>
    public enum DisPriorityCode : int
    {
        ///<summary>
        ///Low priority, normal case
        ///</summary>
        Low = 0,

        ///<summary>
        ///Medium priority, special handling or check required
        ///</summary>
        Medium = 1,

        ///<summary>
        ///High priority, high level of risks to the client's health
        ///</summary>
        High = 2,
        None = 3
    }
}
