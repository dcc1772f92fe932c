/*
 * Association sources with a single member, Patient = 0, which is also the default.
 */
namespace Infrastructure.DataContract.Tag {
    public enum AssociationSourceType {
        Patient
    }
}
