using Pharmacy.DataContract.File;
using System.IO;
using System.Windows.Media.Imaging;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// Turns a file read response into an image, either as a WPF bitmap or as a raw stream.
    /// </summary>
    public interface IFileImageHelper
    {
        /// <summary>
        /// Loads the image detail.
        /// </summary>
        /// <param name="readFileDataMessageContractResponse">The read file data message contract response object.</param>
        BitmapImage LoadImageDetail(ReadFileDataMessageContractResponse readFileDataMessageContractResponse);

        /// <summary>
        /// Loads the image detail stream.
        /// </summary>
        /// <param name="readFileDataMessageContractResponse">The read file data message contract response object.</param>
        Stream LoadImageDetailStream(ReadFileDataMessageContractResponse readFileDataMessageContractResponse);
    }
}
