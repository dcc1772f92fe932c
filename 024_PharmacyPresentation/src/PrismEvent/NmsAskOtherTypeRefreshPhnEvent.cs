/*
 * Event on the key-identifier base type from Infrastructure.WPF.PrismEvent, adding no members of
 * its own.
 */
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.PrismEvent
{
    public class NmsAskOtherTypeRefreshPhnEvent : CompositePresentationKeyIdentifierEvent<NmsAskOtherTypeRefreshPhnEvent>
	{
	}
}
