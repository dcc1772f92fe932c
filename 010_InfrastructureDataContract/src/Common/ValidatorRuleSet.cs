namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// Class that contains all the validators' ruleset for DataContractBase and children.
    /// </summary>
    public static class ValidatorRuleSet
    {
        /// <summary>
        /// RuleSet used when reading, updating or deleting DCs Validations.
        /// </summary>
        public const string READ_UPDATE_DELETE = "ReadUpdateDelete";
    }
}
