namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Converts a claim message between its CPhA form and the RAMQ (MCIP) text of the communication preview. No file
    /// of this code gives the MCIP layout, so this plain stand-in converts nothing: it hands the text on as it is and
    /// reports that no conversion was done.
    /// </summary>
    public class McipHelper
    {
        /// <summary>
        /// Gives the message in the other form (the CPhA message when toCpha, else the RAMQ text); false when it could
        /// not be converted, the message then being given unchanged.
        /// </summary>
        public bool TryParse(string message, out string result, bool toCpha)
        {
            result = message;
            return false;
        }
    }
}
