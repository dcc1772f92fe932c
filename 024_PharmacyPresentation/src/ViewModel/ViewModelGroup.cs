namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Names of the sections (ViewModelPropertyAttribute.Section) of a tab that a view model property is shown in.
    /// </summary>
    public static class ViewModelGroup
    {
        #region Constants

        public const string ADMINISTEREDSERVDEPRESCRIBING = "ADMINISTEREDSERVDEPRESCRIBING";

        public const string ADMINISTEREDSERVPATIENTSUPPORSPROGRAM = "ADMINISTEREDSERVPATIENTSUPPORSPROGRAM";

        public const string ADMINISTEREDSERVTRAINING = "ADMINISTEREDSERVTRAINING";

        public const string ADMINISTEREDSERVVACCINE = "ADMINISTEREDSERVVACCINE";

        public const string DISPENSINGOPTIONS = "DISPENSINGOPTIONS";

        public const string DISSUMMARY = "DISSUMMARY";

        public const string DOSAGE = "DOSAGE";

        public const string ERAR = "ERAR";

        public const string IDENTIFICATION = "IDENTIFICATION";

        public const string INFORMATION = "INFORMATION";

        public const string NONE = "NONE";

        public const string ORIGINALRX = "ORIGINALRX";

        public const string ORIGINALRXINFORMATION = "ORIGINALRXINFORMATION";

        public const string PRESCRIBER = "PRESCRIBER";

        public const string PRICING = "PRICING";

        public const string PRICINGDETAILS = "PRICINGDETAILS";

        public const string PRODUCT = "PRODUCT";

        public const string QUANTITIES = "QUANTITIES";

        public const string SPECIALCONSIDERATIONS = "SPECIALCONSIDERATIONS";

        public const string STAKEHOLDERS = "STAKEHOLDERS";

        public const string TRANSFERIN = "TRANSFERIN";

        public const string TRANSFEROUT = "TRANSFEROUT";

        #endregion
    }
}
