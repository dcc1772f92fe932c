/*
 * Validate returns without reading the message, so every message passes.
 */
namespace Pharmacy.Dispensing.SynMed
{
    public class SynMedMessageValidator : ISynMedMessageValidator
    {
        public void Validate(string message)
        {
        }
    }
}
