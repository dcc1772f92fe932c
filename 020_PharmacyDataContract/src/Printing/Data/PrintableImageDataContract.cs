namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Objet contenant les données pour impression des images
    /// </summary>
    public class PrintableImageDataContract
    {
        /// <summary>
        /// Largeur
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Hauteur
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Image encodé en base 64
        /// </summary>
        public string Base64Image { get; set; }
    }
}
