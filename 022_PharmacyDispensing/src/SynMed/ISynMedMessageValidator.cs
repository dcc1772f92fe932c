/*
 * Validates a SynMed message given as a string; there is no XmlDocument overload.
 */
namespace Pharmacy.Dispensing.SynMed
{
    /// <summary>
    /// ISynMedMessageValidator.
    /// </summary>
    public interface ISynMedMessageValidator
    {
        void Validate(string message);
    }
}
