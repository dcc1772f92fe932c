/*
 * Kinds of contact relationship, numbered 0 to 15 and linked through EnumResourceAttribute to the
 * resource type of the same name. Personal is the default, and Partner, Policyholder and
 * Prescriber follow Other at 13 to 15.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    [EnumResourceAttribute(typeof(Ressource.Common.ContactTypeContactInfo))]
    public enum ContactTypeContactInfo
    {
        Personal = 0,
        Mother = 1,
        Father = 2,
        Tutor = 3,
        Son = 4,
        Daughter = 5,
        Friend = 6,
        Neighbour = 7,
        School = 8,
        Daycare = 9,
        Nurse = 10,
        SocialWorker = 11,
        Other = 12,
        Partner = 13,
        Policyholder = 14,
        Prescriber = 15
    }
}
