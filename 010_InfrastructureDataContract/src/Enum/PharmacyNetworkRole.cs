namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// It used to have the constant value of the attribute below with Africa's Wombat project, which made it a DataContract and moved it here.
    /// </summary>
    public enum PharmacyNetworkRole
    {
        /// <summary>
        /// The values are fixed explicitly because other systems exchange them.
        /// </summary>
        Pharmacist = 0,
        Doctor = 1,
        PharmacyTechnician = 2,
        StaffOffice = 3,
        StudentLevel1 = 4,
        StudentLevel2 = 5,
        Administrator = 6,
    }
}
