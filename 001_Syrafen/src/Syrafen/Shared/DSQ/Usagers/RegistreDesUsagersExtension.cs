/*
 * Maps a FindCandidates response onto a DsqPatient. ToDsqPatient requires exactly one subject and
 * hands it to a chain of ReadTo overloads. Each overload walks one level of the message (subject,
 * identifiers, person, names, addresses) and writes matching values into the same DsqPatient
 * instance. Every overload does nothing on a null input, so missing parts leave the matching
 * properties untouched.
 */
using System.Linq;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.BusinessObjects;
using Syrafen.Shared.DSQ.Usagers.WebServices.FindCandidates;

namespace Syrafen.Shared.DSQ.Usagers
{
    public static class RegistreDesUsagersExtension
    {
        /// <summary>
        /// Returns null when the response has no controlActEvent. Throws when subject is null or
        /// empty (no match) or holds two or more entries, so a patient is produced only for a
        /// single candidate.
        /// </summary>
        public static DsqPatient ToDsqPatient(this PRPA_IN101104CA prpa)
        {
            if (prpa.controlActEvent != null)
            {
                if (prpa.controlActEvent.subject == null || prpa.controlActEvent.subject.Length == 0)
                {
                    throw new DsqException(Messages.patient_inexistant_dans_dsq);
                }

                if (prpa.controlActEvent.subject.Length > 1)
                {
                    throw new DsqException(Messages.plus_un_resultat_trouves);
                }

                // A fresh DsqPatient is filled, so any property the response lacks keeps its
                // default value rather than a value from the request context.
                DsqPatient dsqPatient = new DsqPatient();
                prpa.controlActEvent.subject[0].ReadTo(dsqPatient);
                return dsqPatient;
            }

            return null;
        }

        public static void ReadTo(this PRPA_IN101104CAMFMI_MT700746CASubject2 subject, DsqPatient dsqPatient)
        {
            // If any link from subject to identifiedEntity is null, nothing is read and the
            // patient stays empty. The id array and identifiedPerson are passed on even when null,
            // because their own overloads check for that.
            if (subject?.registrationEvent?.subject?.identifiedEntity != null)
            {
                subject.registrationEvent.subject.identifiedEntity.id.ReadTo(dsqPatient);
                subject.registrationEvent.subject.identifiedEntity.identifiedPerson.ReadTo(dsqPatient);
            }
        }

        public static void ReadTo(this PRPA_MT101104CAPerson person, DsqPatient dsqPatient)
        {
            if (person != null)
            {
                if (person.administrativeGenderCode != null)
                {
                    dsqPatient.Sexe = person.administrativeGenderCode.code;
                }

                if (person.birthTime?.value != null)
                {
                    // Birth and death values both go through DsqDateParser with the same false
                    // flag. A null value skips the assignment and leaves that date unset.
                    dsqPatient.DateNaissance = DsqDateParser.Parse(person.birthTime.value, false);
                }

                if (person.deceasedTime?.value != null)
                {
                    dsqPatient.DateDeces = DsqDateParser.Parse(person.deceasedTime.value, false);
                }

                person.name.ReadTo(dsqPatient);
                person.addr.ReadTo(dsqPatient);
            }
        }

        /// <summary>
        /// Each identifier is matched by its root. The root that GetParameterList uses for
        /// NoAssuranceMaladie sets NoAssuranceMaladie, and the Niu root sets Niu. Other roots are
        /// ignored, and when a root repeats, the last entry wins.
        /// </summary>
        public static void ReadTo(this II[] ids, DsqPatient dsqPatient)
        {
            if (ids != null)
            {
                foreach (II id in ids)
                {
                    if (id.root == "2.16.124.10.101.1.60.100")
                    {
                        // The value is stored in the form RAMQNumber.Formatted returns, not as
                        // received.
                        dsqPatient.NoAssuranceMaladie = new RAMQNumber(id.extension).Formatted;
                    }

                    if (id.root == "2.16.840.1.113883.4.56")
                    {
                        dsqPatient.Niu = id.extension;
                    }
                }
            }
        }

        /// <summary>
        /// Every name and every part is visited, so with several names the last family and given
        /// parts seen overwrite the earlier ones. Multiple text segments are joined with a space,
        /// so ["X", "Y"] becomes "X Y".
        /// </summary>
        public static void ReadTo(this PN[] names, DsqPatient dsqPatient)
        {
            if (names != null)
            {
                foreach (PN name in names)
                {
                    if (name.Items != null)
                    {
                        foreach (ENXP enXp in name.Items)
                        {
                            if (enXp is enfamily)
                            {
                                if (enXp.Text != null)
                                {
                                    dsqPatient.Nom = enXp.Text.Join(" ");
                                }
                            }

                            if (enXp is engiven)
                            {
                                if (enXp.Text != null)
                                {
                                    dsqPatient.Prenom = enXp.Text.Join(" ");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names follow the same last-wins rule. Each street, city, state, country and postal part
        /// overwrites its field on every match. With several addresses, the final address's parts
        /// prevail, while parts it lacks keep earlier values.
        /// </summary>
        public static void ReadTo(this AD[] addresses, DsqPatient dsqPatient)
        {
            if (addresses != null)
            {
                foreach (AD address in addresses)
                {
                    if (address.Items != null)
                    {
                        foreach (ADXP item in address.Items)
                        {
                            if (item is ADStreetAddressLine)
                            {
                                if (item.Text != null)
                                {
                                    dsqPatient.Adresse = item.Text.Join(" ");
                                }
                            }

                            if (item is ADCity)
                            {
                                if (item.Text != null)
                                {
                                    dsqPatient.Ville = item.Text.Join(" ");
                                }
                            }

                            if (item is ADState)
                            {
                                if (item.Text != null)
                                {
                                    dsqPatient.Province = item.Text.Join(" ");
                                }
                            }

                            if (item is ADCountry)
                            {
                                if (item.Text != null)
                                {
                                    dsqPatient.Pays = item.Text.Join(" ");
                                }
                            }

                            if (item is ADPostalCode)
                            {
                                if (item.Text != null)
                                {
                                    // The postal code is joined with spaces and then passed
                                    // through CodePostal.Formatted. The other address parts are
                                    // stored exactly as joined.
                                    dsqPatient.CodePostal = new CodePostal(item.Text.Join(" ")).Formatted;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
