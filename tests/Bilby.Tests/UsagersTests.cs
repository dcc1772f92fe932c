using System;
using System.IO;
using System.Xml.Serialization;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.Usagers;
using Syrafen.Shared.DSQ.Usagers.WebServices.FindCandidates;
using Consent = Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The patient registry reply and the consent (refusal) directive, read into the business objects.
    /// </summary>
    public class UsagersTests
    {
        private static PRPA_IN101104CA ReadPatientReply(string subjects)
        {
            var xml = "<PRPA_IN101104CA xmlns='urn:hl7-org:v3'><controlActEvent>" + subjects + "</controlActEvent></PRPA_IN101104CA>";
            using (var reader = new StringReader(xml))
            {
                return (PRPA_IN101104CA)new XmlSerializer(typeof(PRPA_IN101104CA)).Deserialize(reader);
            }
        }

        private const string Subject =
            "<subject><registrationEvent><subject><identifiedEntity>" +
            "<id root='2.16.840.1.113883.4.56' extension='3000000003'/><id root='2.16.124.10.101.1.60.100' extension='ROYA65622512'/>" +
            "<identifiedPerson><name><family>Roy</family><given>Anne</given></name><administrativeGenderCode code='F'/><birthTime value='19651225'/>" +
            "<addr><streetAddressLine>1 rue Principale</streetAddressLine><city>Québec</city><state>QC</state><postalCode>g1r-4p5</postalCode><country>CA</country></addr>" +
            "</identifiedPerson></identifiedEntity></subject></registrationEvent></subject>";

        [Fact]
        public void PatientReply_IsReadIntoTheDsqPatient()
        {
            var patient = ReadPatientReply(Subject).ToDsqPatient();

            Assert.Equal("3000000003", patient.Niu);
            Assert.Equal("ROYA 6562 2512", patient.NoAssuranceMaladie);
            Assert.Equal("Roy", patient.Nom);
            Assert.Equal("Anne", patient.Prenom);
            Assert.Equal("F", patient.Sexe);
            Assert.Equal(new DateTime(1965, 12, 25), patient.DateNaissance);
            Assert.Null(patient.DateDeces);
            Assert.Equal("1 rue Principale", patient.Adresse);
            Assert.Equal("Québec", patient.Ville);
            Assert.Equal("QC", patient.Province);
            Assert.Equal("CA", patient.Pays);
            Assert.Equal("G1R 4P5", patient.CodePostal);
        }

        [Fact]
        public void PatientReply_WithoutOrWithSeveralPatients_IsRefused()
        {
            Assert.Equal("Patient inexistant dans le dossier Santé Québec",
                Assert.Throws<DsqException>(() => ReadPatientReply("").ToDsqPatient()).Message);
            Assert.Equal("plus d'un resultat trouves",
                Assert.Throws<DsqException>(() => ReadPatientReply(Subject + Subject).ToDsqPatient()).Message);
        }

        private static Consent.COCT_MT470002CAQC_V01ConsentEvent ConsentEvent(params (Consent.ItemsChoiceType3 Name, string Value)[] bounds)
        {
            return new Consent.COCT_MT470002CAQC_V01ConsentEvent
            {
                effectiveTime = new Consent.IVL_TS
                {
                    ItemsElementName = Array.ConvertAll(bounds, b => b.Name),
                    Items = Array.ConvertAll(bounds, b => (Consent.QTY)new Consent.IVXB_TS { value = b.Value })
                }
            };
        }

        [Fact]
        public void ConsentDirective_KeepsItsDatesAsLocalTime_AndIgnoresStartsBefore2007()
        {
            var refusal = ConsentEvent((Consent.ItemsChoiceType3.low, "20240301150000"), (Consent.ItemsChoiceType3.high, "20250301150000")).ToDsqPatientRefus();

            Assert.Equal(new DateTime(2024, 3, 1, 15, 0, 0, DateTimeKind.Utc).ToLocalTime(), refusal.DateDebut);
            Assert.Equal(new DateTime(2025, 3, 1, 15, 0, 0, DateTimeKind.Utc).ToLocalTime(), refusal.DateFin);
            Assert.Contains("20240301150000", refusal.Xml);

            var old = ConsentEvent((Consent.ItemsChoiceType3.low, "20061231150000")).ToDsqPatientRefus();
            Assert.Null(old.DateDebut);
            Assert.Null(old.DateFin);
        }

        [Fact]
        public void ConsentDirective_WithAnEffectiveTimeWithoutBounds_LeavesBothDatesUnset()
        {
            var refusal = new Consent.COCT_MT470002CAQC_V01ConsentEvent { effectiveTime = new Consent.IVL_TS() }.ToDsqPatientRefus();

            Assert.Null(refusal.DateDebut);
            Assert.Null(refusal.DateFin);
        }
    }
}
