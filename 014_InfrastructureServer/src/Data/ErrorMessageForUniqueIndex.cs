/*
 * Unique-index error: the delete message is an empty string, and the given validation tag is
 * stored as its int value.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Data
{
    public class ErrorMessageForUniqueIndex : ErrorMessageForDatabaseConstraint
    {
        public ErrorMessageForUniqueIndex(string messageForInsertOrUpdate, ValidationTag tag = ValidationTag.None)
            : base(messageForInsertOrUpdate, string.Empty, (int)tag)
        {
        }
    }
}
