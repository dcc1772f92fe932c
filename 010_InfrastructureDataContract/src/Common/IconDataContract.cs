/*
 * Plain holder pairing an image path with an ImageSize; it has no serialization attributes.
 */
namespace Infrastructure.DataContract.Common
{
    public class IconDataContract
    {
        public string ImagePath { get; set; }
        public ImageSize Size { get; set; }
    }
}
