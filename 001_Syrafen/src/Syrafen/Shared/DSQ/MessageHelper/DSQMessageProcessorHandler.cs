using System.Xml;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    /// <summary>
    /// Délégué appelé avec le contenu du Body d'une requête, avant sa signature; il peut le modifier
    /// </summary>
    /// <param name="bodyPayload">Contenu du Body de la requête</param>
    public delegate void DSQMessageProcessorHandler(XmlDocument bodyPayload);
}
