/*
 * Patient identity, insurance number, consent and address fields.
 */
using System;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqPatient
    {
        public string Niu { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Sexe { get; set; }
        public DateTime? DateNaissance { get; set; }
        public DateTime? DateDeces { get; set; }
        public string NoAssuranceMaladie { get; set; }
        public DsqPatientConcentement Consentement { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public string Province { get; set; }
        public string Pays { get; set; }
        public string CodePostal { get; set; }

        public override string ToString()
        {
            // Formats as "Prenom Nom (Niu)", with null parts left empty. For example, "Ana", "Roy"
            // and "42" give "Ana Roy (42)".
            return Prenom + " " + Nom + " (" + Niu + ")";
        }
    }
}
