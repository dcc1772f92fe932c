/*
 * String constants that identifier SystemType values are matched against, ignoring case, in
 * patient identifier lookups.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    public class SystemTypeConst
    {
        public const string SystemTypePhn = "PHN";
        public const string SystemTypeCyvivex = "Cyvivex";
        public const string SystemTypePss = "PSS";
        public const string SystemTypeKinlogix = "Kinlogix";
    }
}
