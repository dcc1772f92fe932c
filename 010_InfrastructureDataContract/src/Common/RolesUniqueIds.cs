/*
 * Fixed Guid identifiers for user roles, plus arrays that group them; a role check is a membership
 * test against one of these arrays.
 */
using System;
using System.Linq;

namespace Infrastructure.DataContract.Common
{
    public static class RolesUniqueIds
    {
        /// <summary>
        /// Each id is parsed once when the class initializes; new Guid(string) and Guid.Parse
        /// accept the same hyphenated form, so the two styles below are interchangeable.
        /// </summary>
        public static readonly Guid PharmacistAdministrator = new Guid("5F9889C4-36B9-4161-989F-2280B43E4EEC");
        public static readonly Guid Clinician = new Guid("EA3F1953-761C-4CF2-824E-2DE4DF044855");
        public static readonly Guid StaffPharmacist = new Guid("3F103307-3601-495D-996D-5E12212924D9");
        public static readonly Guid StaffTechnician = new Guid("748768C2-68C2-4BBA-BBBD-A884F9F87FFB");
        public static readonly Guid TechnicianAdministrator = new Guid("41D18DD8-4F72-4F1A-9BCD-BF61C5DF1056");
        public static readonly Guid SyrafenSystemAdministrator = new Guid("A21E3A86-C299-4D0A-99F9-F60BBECD20EC");
        public static readonly Guid SyrafenSuperUser = new Guid("07FDCD0B-D920-4F39-8F3A-79F00D8BA30B");
        public static readonly Guid Service = Guid.Parse("99C469EE-BCBF-4C52-9604-A416D4CABAC8");
        public static readonly Guid Api = Guid.Parse("641D73B7-9DDE-4950-8178-6BE4B2BCC500");
        public static readonly Guid Conversion = Guid.Parse("B3221A07-32F4-47DE-BBEA-02FCF4243265");
        public static readonly Guid TrainingLessonsAdministrator = Guid.Parse("52D3B94D-EF31-43D6-B598-E8141C6B9EF3");
        public static readonly Guid ComputerTechnicianSubcontractor = Guid.Parse("D7F1815C-9DAF-4252-8AA1-C83C0FBA3C92");

        /// <summary>
        /// Static field initializers run in textual order, so these arrays must stay below the ids
        /// they list; moved above them, they would capture Guid.Empty.
        /// </summary>
        public static readonly Guid[] SyrafenUsers =
        {
            SyrafenSystemAdministrator, SyrafenSuperUser
        };

        public static readonly Guid[] NonHumanUsers =
        {
            Api, Service
        };

        /// <summary>
        /// Lists each of the twelve ids declared above; a new role id has to be added here by hand.
        /// </summary>
        public static readonly Guid[] AllRoles = {
            PharmacistAdministrator,
            Clinician,
            StaffPharmacist,
            StaffTechnician,
            TechnicianAdministrator,
            SyrafenSystemAdministrator,
            SyrafenSuperUser,
            Service,
            Api,
            Conversion,
            TrainingLessonsAdministrator,
            ComputerTechnicianSubcontractor
        };

        /// <summary>
        /// Returns true only for ids in SyrafenUsers; any other id, including an unknown one or
        /// Guid.Empty, returns false.
        /// </summary>
        public static bool RoleSupportTwoFactorAuth(Guid roleUniqueId)
        {
            // Linear LINQ search over the two-entry array, using Guid value equality.
            return SyrafenUsers.Contains(roleUniqueId);
        }
    }
}
