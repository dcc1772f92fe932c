/*
 * Groups the Professionnel, Bureau, Patient and Produit objects for one exchange. The constructor
 * sets these four, and SignatureKey and OnError are set later through their properties. The
 * message inspector reads SignatureKey when it signs a request and OnError when a reply reports
 * issues. The Niu values of Professionnel and Patient choose the subfolders for the request and
 * response logs.
 */
using Syrafen.Shared.DSQ.BusinessObjects;

namespace Syrafen.Shared.DSQ
{
    public class DsqContext
    {
        public DsqProfessionnel Professionnel { get; set; }
        public DsqBureau Bureau { get; set; }
        public DsqPatient Patient { get; set; }
        public DsqProduit Produit { get; set; }
        public string SignatureKey { get; set; }
        public DsqContext(DsqProfessionnel professionnel, DsqBureau bureau, DsqPatient patient, DsqProduit produit)
        {
            Init(professionnel, bureau, patient, produit);
        }
        private void Init(DsqProfessionnel professionnel, DsqBureau bureau, DsqPatient patient, DsqProduit produit)
        {
            Professionnel = professionnel;
            Bureau = bureau;
            Patient = patient;
            Produit = produit;
        }
        public OnErrorDelegate OnError { get; set; }
    }
}
