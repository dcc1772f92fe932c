/*
 * A full laboratory test report with prescriber, status and attached documents. IsCompleted and
 * StatutRequeteSelonLangue read Code and StatutRequete with the same rules, so each case in one
 * matches a case in the other.
 */
using System;
using System.Collections.Generic;
using Syrafen.Shared.Common;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestReport
    {
        public string IdRequete { get; set; }
        public string Code { get; set; }
        public DateTime EffectiveTime { get; set; }
        public string Description { get; set; }
        public string LaboratoryName { get; set; }
        public DateTime? DateHeurePrelevement { get; set; }
        public string StatutRequete { get; set; }
        public string PrescriptorLastName { get; set; }
        public string PrescriptorFirstName { get; set; }
        public List<DsqLaboratoryTestReportDocument> Documents { get; set; }
        /// <summary>
        /// Code "SURGP" (exact match) and unrecognised statuses give null. "COMPLETED" gives true
        /// and "ACTIVE" gives false, after TrimAndNullToUpper. Each result lines up with the s_o,
        /// final and partiel branches of StatutRequeteSelonLangue, so a change to either property
        /// must be made in both.
        /// </summary>
        public bool? IsCompleted
        {
            get
            {
                if (Code == "SURGP")
                {
                    return null;
                }
                else if (StatutRequete.TrimAndNullToUpper() == "COMPLETED")
                {
                    return true;
                }
                else if (StatutRequete.TrimAndNullToUpper() == "ACTIVE")
                {
                    return false;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same mapping as DsqLaboratoryTestList.StatutRequeteSelonLangue, returning the localized
        /// s_o, final or partiel message.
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
