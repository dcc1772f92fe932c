/*
 * Foreign-key error: the insert/update message is the first argument with the table name put in
 * its {0} slot, and the delete message passes through unchanged.
 */
namespace Infrastructure.Server.Data
{
    public class ErrorMessageForForeignKey : ErrorMessageForDatabaseConstraint
    {
        public ErrorMessageForForeignKey(string invalidReferenceOnTableMessage, string tableNameForGenericUpdateMessage, string messageForDelete)
            : base(string.Format(invalidReferenceOnTableMessage, tableNameForGenericUpdateMessage), messageForDelete)
        {
        }
    }
}
