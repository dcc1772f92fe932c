/*
 * A professional's identity and licence number, with a licence number type that falls back to a
 * constant.
 */
namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqProfessionnel
    {
        public const string DefaultTypeNumeroPermis = "2.16.840.1.113883.4.288";
        private string _typeNumeroPermis;

        public string Niu { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string NoPermis { get; set; }
        public string TypeNumeroPermis
        {
            // A null or empty backing value returns DefaultTypeNumeroPermis, so assigning null or
            // "" restores the default.
            get { return !string.IsNullOrEmpty(_typeNumeroPermis) ? _typeNumeroPermis : DefaultTypeNumeroPermis; }
            set { _typeNumeroPermis = value; }
        }
    }
}
