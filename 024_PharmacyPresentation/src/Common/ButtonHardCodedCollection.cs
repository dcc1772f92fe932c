namespace Pharmacy.Presentation.Common
{
    public partial class ButtonHardCodedCollection
    {
        /// <summary>
        /// Pack URI into the shell module assembly; breaks if that assembly is renamed.
        /// </summary>
        public const string DefaultImagePath = "/Pharmacy.Presentation.Module.Shell;component/Views/Resources/Images/Ribbon_Empty_Lg.png";

        /// <summary>
        /// Readonly stops reassignment only; elements can still change.
        /// </summary>
        public readonly ButtonCommandDataContract[] ButtonArray;
    }
}
