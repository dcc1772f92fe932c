/*
 * Holds the Niu and Nom strings of a bureau record.
 */
namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqBureau
    {
        public string Niu { get; set; }
        public string Nom { get; set; }
    }
}
