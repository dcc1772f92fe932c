namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Names of the tabs (ViewModelPropertyAttribute.Tab) that a view model property is shown in.
    /// </summary>
    public static class ViewModelLayout
    {
        #region Constants

        public const string DETAIL = "DETAIL";

        public const string DISDETAIL = "DISDETAIL";

        public const string EXTCOMMUNICATIONMODULE = "EXTCOMMUNICATIONMODULE";

        public const string EXTERNALMODULE = "EXTERNALMODULE";

        public const string OTHER = "OTHER";

        public const string TRANSFER = "TRANSFER";

        #endregion
    }
}
