/*
 * String keys for Ok, Yes, No and Cancel. As const fields, their values compile into each caller.
 */
namespace Infrastructure.DataContract.Helper
{
    public static class KeyMessageHelper
    {
        public const string KeyOk = "Ok";
        public const string KeyYes = "Yes";
        public const string KeyNo = "No";
        public const string KeyCancel = "Cancel";
    }
}
