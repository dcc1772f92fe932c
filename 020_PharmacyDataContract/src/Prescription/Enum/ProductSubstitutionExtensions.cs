namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Groups the product substitution values.
    /// </summary>
    public static class ProductSubstitutionExtensions
    {
        /// <summary>
        /// True for the values that forbid substituting the product; false when no value is set.
        /// </summary>
        public static bool IsNotSubstitute(this ProductSubstitution? productSubstitution)
        {
            switch (productSubstitution)
            {
                case ProductSubstitution.DoNotSubstitute:
                case ProductSubstitution.DoNotSubstituteDocumentedAllergy:
                case ProductSubstitution.DoNotSubstituteDocumentedIntolerance:
                case ProductSubstitution.DoNotSubstitutePharmaceuticalFormEssential:
                case ProductSubstitution.DoNotSubstituteMustGoToInfusionCenter:
                    return true;
                default:
                    return false;
            }
        }
    }
}
