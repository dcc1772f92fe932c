/*
 * Result of a print options popup: the chosen copy count and the page range as a string.
 */
namespace Pharmacy.Presentation.Model
{
    public class PrintWithOptionsResponse
    {
        public int NumberOfCopies { get; set; }
        public string PageRange { get; set; }
    }
}
