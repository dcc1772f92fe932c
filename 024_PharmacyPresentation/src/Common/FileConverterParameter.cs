/*
 * Three conversion settings, defaulting to 0.7 height, 0.9 width and FullPage off; callers may
 * overwrite any of them.
 */
namespace Pharmacy.Presentation.Common
{
    public class FileConverterParameter
    {
        public FileConverterParameter()
        {
            PercentageHeight = 0.7f;
            PercentageWidth = 0.9f;
            FullPage = false;
        }
        public float PercentageHeight { get; set; }

        public float PercentageWidth { get; set; }

        public bool FullPage { get; set;}
    }
}
