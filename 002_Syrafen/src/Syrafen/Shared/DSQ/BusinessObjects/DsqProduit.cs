/*
 * Holds a product Root with short and long application names.
 */
namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqProduit
    {
        public string Root { get; set; }
        public string NomApplicationCourt { get; set; }
        public string NomApplicationLong { get; set; }
    }
}
