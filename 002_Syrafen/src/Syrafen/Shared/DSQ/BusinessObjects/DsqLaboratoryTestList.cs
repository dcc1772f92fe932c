/*
 * One row of a laboratory test list, with request identifiers, timing, status, abnormal-result
 * flag and prescriber names.
 */
using System;
using Syrafen.Shared.Common;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestList
    {
        public string IdRequete { get; set; }
        public DateTime EffectiveTime { get; set; }
        public string RootIdRequete { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string MotsClesDocumentClinique { get; set; }
        public DateTime? DateHeurePrelevement { get; set; }
        public bool? IndicateurAnormalite { get; set; }
        public string StatutRequete { get; set; }
        public string PrescriptorLastName { get; set; }
        public string PrescriptorFirstName { get; set; }

        /// <summary>
        /// Code "SURGP" is checked first with an exact, case-sensitive match and always yields s_o,
        /// whatever the status. Otherwise the status passes through TrimAndNullToUpper and is
        /// compared to "COMPLETED" (final) and "ACTIVE" (partiel), and any other status yields s_o.
        /// </summary>
        public string StatutRequeteSelonLangue
        {
            get
            {
                if (Code == "SURGP")
                {
                    return Messages.s_o;
                }
                else if (StatutRequete.TrimAndNullToUpper() == "COMPLETED")
                {
                    return Messages.final;
                }
                else if (StatutRequete.TrimAndNullToUpper() == "ACTIVE")
                {
                    return Messages.partiel;
                }
                else
                {
                    return Messages.s_o;
                }
            }
        }
    }
}
