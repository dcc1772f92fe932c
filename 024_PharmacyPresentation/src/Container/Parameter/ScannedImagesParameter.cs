/*
 * String keys for parameters given to scanned image view models; unlike GroupParameter, each value
 * drops the Parameter prefix from the constant's name.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    public class ScannedImagesParameter
    {
        public const string ParameterSelectionChanged = "SelectionChanged";

        public const string ParameterKeepAllImage = "KeepAllImage";

        public const string ParameterBindingGeneratedGuid = "BindingGeneratedGuid";

        public const string ParameterTopMost = "TopMost";

        public const string ParameterCanModifyImage = "CanModifyImage";
    }
}
