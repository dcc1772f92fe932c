/*
 * Bit-flag logon modes; each member is a distinct bit, so modes can be combined.
 */
using System;

namespace Pharmacy.Presentation.ViewModel
{
    [Flags]
    public enum LogonMode
    {
        Authentication = 1,
        SelectResponsiblePharmacist = 2,
        Lock = 4,
        CreateUser = 8,
        ResetPassword = 16,
    }
}
