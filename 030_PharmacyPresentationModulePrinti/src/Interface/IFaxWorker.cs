using Infrastructure.Image;

namespace Pharmacy.Presentation.Module.Printing.Interface
{
    /// <summary>
    /// Provide methodes to print or fax a medical document
    /// </summary>
    public interface IFaxWorker
    {
        /// <summary>
        /// Upload a medical document to a file
        /// </summary>
        /// <param name="canvasXmlCode">The xml code of the canvas</param>
        /// <returns>Uploaded file information</returns>
        Upload PrintToFileService(string canvasXmlCode);

        /// <summary>
        /// Renders the canvas layout to an image for faxing instead of uploading it as a file.
        /// </summary>
        System.Drawing.Image GetImage(string canvasXmlCode);
    }
}
