/*
 * Validates a Pacmed message given either as raw text or as a parsed XmlDocument.
 */
using System.Xml;

namespace Pharmacy.Dispensing.Pacmed
{
    /// <summary>
    /// IPacmedMessageValidator.
    /// </summary>
    public interface IPacmedMessageValidator
    {
        void Validate(string message);

        void Validate(XmlDocument xmlDocument);
    }
}
